/*
 * Maps the named values of one open registry key for a registered game to typed properties.
 * Strings are read through GetString, DWORD values become bools, QWORD values become longs, and
 * the release date is converted to and from a yyyy-MM-dd string. Setters write straight to the
 * key, and Close is the only place the key is closed.
 */
using System;
using System.Globalization;

using Microsoft.Win32;

namespace GameManager.Model.Registry
{
    /// <summary>
    /// 游戏注册表项,封装GameRegistryDepot打开的一个游戏的注册表键.
    /// </summary>
    /// <remarks>
    /// 不存在的值读作空字符串、0、false或default(DateTime).
    /// </remarks>
    public class GameRegistryEntry
    {
        /// <summary>
        /// 游戏的安装类型,对应ConfigInstallType值
        /// </summary>
        public enum ConfigInstallType
        {
            /// <summary>
            /// 由GDF文件登记的游戏
            /// </summary>
            GDF = 1,
            /// <summary>
            /// 旧式登记的游戏
            /// </summary>
            Legacy = 2
        }

        /// <summary>
        /// The key is kept for the entry's whole life; the setters need it opened writable, because
        /// SetValue on a read-only key throws.
        /// </summary>
        public GameRegistryEntry(RegistryKey key)
        {
            m_key = key;
        }

        /// <summary>
        /// 关闭注册表项,写入修改过的值
        /// </summary>
        public void Close()
        {
            m_key.Close();
        }

        /// <summary>
        /// 游戏的安装ID,即注册表项的名称
        /// </summary>
        /// <remarks>
        /// Mono的注册表把键名都变成小写,而任务目录、图片文件和备份列表都使用Game.CreateNewGuid生成的大写形式,
        /// 因此这里统一返回大写.
        /// </remarks>
        public string InstallID
        {
            // Takes the text after the last backslash of the full key path, e.g. a key path ending
            // in \Games\{ab12} gives {AB12}; with no backslash LastIndexOf returns -1 and the
            // whole name is used.
            get { return m_key.Name.Substring(m_key.Name.LastIndexOf('\\') + 1).ToUpperInvariant(); }
        }

        public string GameID
        {
            get { return GetString("ApplicationId"); }
        }

        public string Name
        {
            get { return GetString("Title"); }
            // SetValue throws ArgumentNullException for a null value, so callers must pass empty
            // strings instead of null.
            set { m_key.SetValue("Title", value); }
        }

        public string Description
        {
            get { return GetString("Description"); }
            set { m_key.SetValue("Description", value); }
        }

        public string ApplicationPath
        {
            get { return GetString("ConfigApplicationPath"); }
            set { m_key.SetValue("ConfigApplicationPath", value); }
        }

        public string GDFPath
        {
            get { return GetString("ConfigGDFBinaryPath"); }
        }

        public string AppExePath
        {
            get { return GetString("AppExePath"); }
            set { m_key.SetValue("AppExePath", value); }
        }

        public ConfigInstallType InstallType
        {
            // A missing value reads as 0, which matches neither GDF nor Legacy, and any other
            // number is cast as is; a value that is not a DWORD makes the unboxing cast throw.
            get { return (ConfigInstallType)m_key.GetValue("ConfigInstallType", 0); }
        }

        public bool IsSigned
        {
            // Any nonzero DWORD counts as true, while the setter only writes 1 or 0.
            get { return (int)m_key.GetValue("IsSigned", 0) != 0; }
            set { m_key.SetValue("IsSigned", value ? 1 : 0, RegistryValueKind.DWord); }
        }

        public bool IsCustom
        {
            get { return (int)m_key.GetValue("IsCustom", 0) != 0; }
            set { m_key.SetValue("IsCustom", value ? 1 : 0, RegistryValueKind.DWord); }
        }

        public long TimeToRefreshBasicData
        {
            // The default is given as 0L so it boxes as a long and the unboxing cast matches; a
            // plain 0 would box as int, and the cast would throw when the value is missing.
            get { return (long)m_key.GetValue("TimeToRefreshBasicData", 0L); }
            set { m_key.SetValue("TimeToRefreshBasicData", value, RegistryValueKind.QWord); }
        }

        public long TimeToRefreshBoxArt
        {
            get { return (long)m_key.GetValue("TimeToRefreshBoxArt", 0L); }
            set { m_key.SetValue("TimeToRefreshBoxArt", value, RegistryValueKind.QWord); }
        }

        public string DeveloperName
        {
            get { return GetString("DeveloperName"); }
            set { m_key.SetValue("DeveloperName", value); }
        }

        public string DeveloperUrl
        {
            get { return GetString("DeveloperURL"); }
            set { m_key.SetValue("DeveloperURL", value); }
        }

        public string PublisherName
        {
            get { return GetString("PublisherName"); }
            set { m_key.SetValue("PublisherName", value); }
        }

        public string PublisherUrl
        {
            get { return GetString("PublisherURL"); }
            set { m_key.SetValue("PublisherURL", value); }
        }

        public string Genre
        {
            get { return GetString("Genre"); }
            set { m_key.SetValue("Genre", value); }
        }

        /// <summary>
        /// 以yyyy-MM-dd格式保存的发行日期
        /// </summary>
        public DateTime ReleaseDate
        {
            get
            {
                DateTime date;
                // The match must be exact: a string with a two-digit month and day parses, while a
                // one-digit month or the empty string from a missing value falls back to
                // default(DateTime).
                if (DateTime.TryParseExact(GetString("ReleaseDate"), s_dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return date;
                }
                return default(DateTime);
            }
            // The invariant culture keeps the digits and separators fixed in any user locale, so
            // the getter can parse what was written here.
            set { m_key.SetValue("ReleaseDate", value.ToString(s_dateFormat, CultureInfo.InvariantCulture)); }
        }

        public string BoxArt
        {
            get { return GetString("BoxArt"); }
            set { m_key.SetValue("BoxArt", value); }
        }

        /// <summary>
        /// 读取字符串值,不存在时返回空字符串
        /// </summary>
        private string GetString(string name)
        {
            // ToString turns any value kind into text, e.g. a DWORD stored under one of these
            // names reads back as its decimal digits.
            return m_key.GetValue(name, string.Empty).ToString();
        }

        /// <summary>
        /// Shared by the ReleaseDate getter and setter, so both use the same format.
        /// </summary>
        private static readonly string s_dateFormat = "yyyy-MM-dd";

        private RegistryKey m_key;
    }
}
