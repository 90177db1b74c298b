/*
 * Base type for a game entry. It holds identity, descriptive and path properties, plus capability
 * flags that only subclasses can set, and it leaves Add, Update, Delete and LoadDetailInfo to
 * subclasses. The constructor gives InstallID and GameID fresh uppercase braced GUIDs, sets every
 * string to empty and creates a new instance of each info object. A fresh entry therefore passes
 * the GUID checks in Validate but fails on Name. Validate checks fields in a fixed order and
 * throws a ValidateException for the first failure. ToString and GetDisplayName fall back to
 * Description when Name is empty.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using GameManager.Model.Exception;

namespace GameManager.Model
{
    /// <summary>
    ///     实际的游戏条目类型，只能通过子类来使用
    /// </summary>
    /// <remarks>
    ///     本类为公开类型，主要是为了统一和规范接口。任何程序都不应该直接向本类型的构造方法传递数据，
    ///     而是应该创建子类的对象来使用。
    /// </remarks>
    public abstract class Game
    {
        /// <summary>
        ///     游戏条目是否可被修改（例如调整游戏信息设置、选择特效等）
        /// </summary>
        public bool CanModify
        {
            // None of the capability flags is set in the base constructor, so each stays false
            // unless a subclass sets it.
            get;
            protected set;
        }

        /// <summary>
        ///     游戏条目是否可被删除
        /// </summary>
        public bool CanDelete
        {
            get;
            protected set;
        }

        /// <summary>
        ///     游戏条目范围是否可被修改
        /// </summary>
        public bool CanModifyUserScope
        {
            get;
            protected set;
        }

        /// <summary>
        ///     游戏条目性能指标是否可被修改
        /// </summary>
        public bool CanModifyPerformanceRating
        {
            get;
            protected set;
        }

        /// <summary>
        ///     游戏条目的评级信息是否可被修改
        /// </summary>
        public bool CanModifyRatingInfo
        {
            get;
            protected set;
        }

        /// <summary>
        ///     游戏条目的版本号是否可被修改
        /// </summary>
        public bool CanModifyVersion
        {
            get;
            protected set;
        }

        /// <summary>
        ///     获取或设置游戏条目的安装Guid编号（在XP下主要用来作为“添加/删除程序”的唯一标识）
        /// </summary>
        public string InstallID
        {
            // Validate requires this to contain a braced GUID. CreateGDFPath also uses it as the
            // GDF file name.
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏条目的实际Guid编号
        /// </summary>
        public string GameID
        {
            // Given its own GUID in the constructor, separate from InstallID.
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏使用的图片文件路径，一般为绝对路径
        /// </summary>
        public string BoxArtPath
        {
            // Optional: Validate skips an empty value, but a non-empty value must name an existing
            // file.
            get;
            set;
        }

        /// <summary>
        ///     游戏条目名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏条目的版本号信息
        /// </summary>
        public VersionInfo Version
        {
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏的注释
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏的发行日期
        /// </summary>
        public DateTime ReleaseDate
        {
            // The constructor sets this to default(DateTime), which is DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        ///     游戏的类型
        /// </summary>
        public string Genre
        {
            get;
            set;
        }

        /// <summary>
        ///     获取游戏的性能指标
        /// </summary>
        public PerformanceRatingInfo PerformanceRating
        {
            get;
            set;
        }

        /// <summary>
        ///     获取游戏的其它评级数据
        /// </summary>
        public RatingInfo Rating
        {
            get;
            set;
        }

        /// <summary>
        ///     获取游戏的开发公司信息
        /// </summary>
        public CompanyInfo Developer
        {
            get;
            set;
        }

        /// <summary>
        ///     获取游戏的发行公司信息
        /// </summary>
        public CompanyInfo Publisher
        {
            get;
            set;
        }

        /// <summary>
        ///     游戏条目所在的文件夹路径，一般为绝对路径
        /// </summary>
        public string DirectoryPath
        {
            // Required by Validate and must be an existing directory. It is also the folder
            // CreateGDFPath combines with.
            get;
            set;
        }

        /// <summary>
        ///     游戏使用的可执行文件的路径，一般为绝对路径
        /// </summary>
        public string ExecutablePath
        {
            // Required by Validate and must name an existing file. Validate does not check that it
            // lies under DirectoryPath.
            get;
            set;
        }

        /// <summary>
        ///     游戏运行时使用的工作路径，一般为绝对路径
        /// </summary>
        public string WorkingDirPath
        {
            // Optional like BoxArtPath: an empty value is skipped, otherwise the directory must
            // exist.
            get;
            set;
        }

        /// <summary>
        ///     游戏的命令行参数
        /// </summary>
        public string Arguments
        {
            get;
            set;
        }

        /// <summary>
        ///     获取或设置本游戏相关的GDF文件的路径
        /// </summary>
        /// <remarks>
        ///     GDF（Game Definition File）为游戏定义文件
        /// </remarks>
        public string GDFPath
        {
            // Starts empty; CreateGDFPath computes a candidate value but does not assign it.
            get;
            set;
        }

        /// <summary>
        ///     获取或设置游戏是否对所有用户可见
        /// </summary>
        public bool ForAllUsers
        {
            get;
            set;
        }

        /// <summary>
        /// 生成一个新的Guid字符串
        /// </summary>
        /// <returns>以B标准返回的，大写的Guid字符串</returns>
        protected string CreateNewGuid()
        {
            // The "B" format wraps the 32 hex digits in braces with hyphens in the 8-4-4-4-12
            // grouping, and ToUpper makes the hex letters uppercase. That shape matches guidRegex
            // in Validate.
            return Guid.NewGuid().ToString("B").ToUpper();
        }

        /// <summary>
        /// 为GDFPath生成一个新值
        /// </summary>
        /// <returns>游戏条目所在文件夹下的以InstallID作为名称的.dll文件的路径</returns>
        protected string CreateGDFPath()
        {
            // For example, a DirectoryPath of D:\Game gives D:\Game\ followed by InstallID and
            // .dll. With an empty DirectoryPath the result is only the file name. Path.Combine
            // throws if DirectoryPath is null.
            return Path.Combine( DirectoryPath, InstallID + ".dll" );
        }

        /// <summary>
        /// Starts false in the constructor, and nothing in this class reads it, so its meaning is
        /// set by subclasses.
        /// </summary>
        protected bool HasLoadDetailInfo
        {
            get;
            set;
        }

        protected Game()
        {
            //设置布尔标记的值
            HasLoadDetailInfo = false;

            //创建新Guid
            InstallID = CreateNewGuid();
            GameID = CreateNewGuid();

            // Left empty, so Validate throws for Name until a subclass or caller sets a real name.
            Name = string.Empty;

            //添加相关信息
            Version = new VersionInfo();
            // All path strings start empty rather than null, so Validate reports NullOrEmptyString
            // for the required ones and skips the optional ones.
            DirectoryPath = string.Empty;
            ExecutablePath = string.Empty;
            WorkingDirPath = string.Empty;
            Arguments = string.Empty;
            Description = string.Empty;
            ReleaseDate = new DateTime();
            Genre = string.Empty;
            PerformanceRating = new PerformanceRatingInfo();
            Rating = new RatingInfo();
            Developer = new CompanyInfo();
            Publisher = new CompanyInfo();
            BoxArtPath = string.Empty;
            GDFPath = string.Empty;
            ForAllUsers = false;
        }

        /// <summary>
        ///     验证游戏条目的各属性是否合法
        /// </summary>
        /// <remarks>
        ///     主要验证内容：
        ///         InstallID与GameID必须为有效的Guid，Name不能为空，DirectoryPath与ExecutablePath必须存在，
        ///         BoxArtPath与WorkingDirPath若不为空则必须存在
        /// </remarks>
        /// <exception cref="GameManager.Model.Exception.ValidateException">数据不合法时抛出该异常</exception>
        public void Validate()
        {
            // The pattern has no ^ or $ anchors, so any string that contains a braced GUID passes.
            // IgnoreCase accepts lowercase hex as well.
            var guidRegex = new Regex(
                @"\{[A-F0-9]{8}(-[A-F0-9]{4}){3}-[A-F0-9]{12}\}",
                RegexOptions.IgnoreCase );

            //验证完全必须的数据
            if( string.IsNullOrEmpty( InstallID ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.InstallID,
                    ValidateException.ReasonCode.NullOrEmptyString );
            }
            else if( !guidRegex.IsMatch( InstallID ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.InstallID,
                    ValidateException.ReasonCode.InvalidGuidFormat );
            }

            if( string.IsNullOrEmpty( GameID ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.GameID,
                    ValidateException.ReasonCode.NullOrEmptyString );
            }
            else if( !guidRegex.IsMatch( GameID ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.GameID,
                    ValidateException.ReasonCode.InvalidGuidFormat );
            }

            //验证各类数据
            if( String.IsNullOrEmpty( Name ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.Name,
                    ValidateException.ReasonCode.NullOrEmptyString );
            }

            if( !String.IsNullOrEmpty( BoxArtPath ) &&
                !File.Exists( BoxArtPath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.BoxArtPath,
                    ValidateException.ReasonCode.FileNotFound );
            }

            if( String.IsNullOrEmpty( DirectoryPath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.DirectoryPath,
                    ValidateException.ReasonCode.NullOrEmptyString );
            }
            else if( !Directory.Exists( DirectoryPath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.DirectoryPath,
                    ValidateException.ReasonCode.DirectoryNotFound );
            }

            if( string.IsNullOrEmpty( ExecutablePath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.ExecutablePath,
                    ValidateException.ReasonCode.NullOrEmptyString );
            }
            else if( !File.Exists( ExecutablePath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.ExecutablePath,
                    ValidateException.ReasonCode.FileNotFound );
            }

            if( !String.IsNullOrEmpty( WorkingDirPath ) &&
                !Directory.Exists( WorkingDirPath ) )
            {
                throw new ValidateException(
                    ValidateException.FieldCode.WorkingDirPath,
                    ValidateException.ReasonCode.DirectoryNotFound );
            }
        }

        /// <summary>
        /// These persistence operations belong to subclasses; nothing here calls Validate before
        /// them.
        /// </summary>
        public abstract void Add();

        public abstract void Update();

        public abstract void Delete();

        public abstract void LoadDetailInfo();

        /// <returns>游戏名字或者注释（在名字为空的情况下）</returns>
        public override string ToString()
        {
            return GetDisplayName();
        }

        public string GetDisplayName()
        {
            if( string.IsNullOrEmpty( Name ) )
            {
                // Description may also be empty, which it is by default, so the display name can
                // be an empty string.
                return Description;
            }
            return Name;
        }
    }
}
