// IWshRuntimeLibrary.cs
// Windows Script Host 快捷方式对象（COM 互操作库 IWshRuntimeLibrary）的替身。
// 只提供 GameTaskEntry 用到的成员：快捷方式以本替身自己的纯文本格式（每行“名称=值”）保存，
// 不是 Windows 的 .lnk 格式。

using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// WSH 外壳对象的接口
    /// </summary>
    public interface IWshShell_Class
    {
        object CreateShortcut(string PathLink);
    }

    /// <summary>
    /// WSH 外壳对象
    /// </summary>
    public class IWshShell_ClassClass : IWshShell_Class
    {
        /// <summary>
        /// 创建快捷方式对象；文件已存在时从文件读入各项
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            // Any path is accepted here; the real WshShell.CreateShortcut raises an error unless
            // the path ends in .lnk or .url.
            return new IWshShortcut_Class(PathLink);
        }
    }

    /// <summary>
    /// 快捷方式对象
    /// </summary>
    public class IWshShortcut_Class
    {
        public IWshShortcut_Class(string fullName)
        {
            m_fullName = fullName;
            Description = string.Empty;
            TargetPath = string.Empty;
            IconLocation = string.Empty;
            WorkingDirectory = string.Empty;
            Arguments = string.Empty;

            if (!File.Exists(fullName))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(fullName))
            {
                int pos = line.IndexOf('=');
                if (pos < 0)
                {
                    continue;
                }
                string value = line.Substring(pos + 1);
                switch (line.Substring(0, pos))
                {
                    case "Description": Description = value; break;
                    case "TargetPath": TargetPath = value; break;
                    case "IconLocation": IconLocation = value; break;
                    case "WorkingDirectory": WorkingDirectory = value; break;
                    case "Arguments": Arguments = value; break;
                }
            }
        }

        public string Description { get; set; }

        public string TargetPath { get; set; }

        public string IconLocation { get; set; }

        public string WorkingDirectory { get; set; }

        public string Arguments { get; set; }

        /// <summary>
        /// 把各项写入快捷方式文件
        /// </summary>
        public void Save()
        {
            File.WriteAllLines(m_fullName, new string[] {
                "Description=" + Description,
                "TargetPath=" + TargetPath,
                "IconLocation=" + IconLocation,
                "WorkingDirectory=" + WorkingDirectory,
                "Arguments=" + Arguments });
        }

        private string m_fullName;
    }
}
