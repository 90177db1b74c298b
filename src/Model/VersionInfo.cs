/*
 * Holds a program version number and a file path. A new instance starts at version 0.0 with an
 * empty path instead of nulls.
 */
using System;

namespace GameManager.Model
{
    /// <summary>
    /// 程序版本信息类型,包含程序的版本号和下载路径.
    /// </summary>
    public class VersionInfo
    {
        public VersionInfo()
        {
            Number = new Version();
            FilePath = String.Empty;
        }

        /// <summary>
        /// 获取或设置程序版本号.
        /// </summary>
        public Version Number
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置文件路径.
        /// </summary>
        public string FilePath
        {
            get;
            set;
        }
    }
}
