using System;
using System.IO;

namespace GameManager.Model.BoxArt
{
    /// <summary>
    /// 游戏图片仓库,用于管理游戏启动图片.可以操作游戏图片.
    /// </summary>
    public class GameBoxArtDepot
    {
        /// <summary>
        /// 初始化一个游戏图片仓库.
        /// </summary>
        /// <param name="allUserDir">所有用户的启动图片仓库位置</param>
        /// <param name="curUserDir">当前用户的启动图片仓库位置</param>
        public GameBoxArtDepot(string allUserDir, string curUserDir)
        {
            // Both directories are created on construction, so the Exists checks below only matter
            // if a folder is removed later.
            m_allUsersDir = new DirectoryInfo(allUserDir);
            m_allUsersDir.Create();

            m_curUserDir = new DirectoryInfo(curUserDir);
            m_curUserDir.Create();
        }

        /// <summary>
        /// 获取当前用户或所有用户的游戏图片文件
        /// </summary>
        /// <param name="installID">要获取图片的游戏的安装ID</param>
        /// <param name="forAllUsers">该游戏启动任务是否对所有用户有效.</param>
        /// <returns>游戏图片文件的完整路径</returns>
        public string GetBoxArtPath(string installID, bool forAllUsers)
        {
            // Box art is stored as "<installID>.<ext>", so the extension is not known in advance
            // and the file has to be found by pattern.
            DirectoryInfo boxArtDir = GetBoxArtDir(forAllUsers);
            if (!boxArtDir.Exists)
            {
                // 不存在这个图片文件夹则直接返回空字符串
                return String.Empty;
            }

            // If several extensions exist for the same ID, only the first file returned is used,
            // and the order is set by the file system.
            FileInfo[] boxArts = boxArtDir.GetFiles(String.Format("{0}.*", installID));
            if (boxArts.Length == 0)
            {
                // 无匹配文件,返回空字符串
                return String.Empty;
            }
            else
            {
                // 返回查找到的第一个匹配游戏ID的文件的路径
                return boxArts[0].FullName;
            }
        }

        /// <summary>
        /// 设置游戏图片
        /// </summary>
        /// <param name="installID">游戏安装ID</param>
        /// <param name="forAllUsers">该游戏启动任务是否对所有用户有效</param>
        /// <param name="boxArtPath">要设置的游戏图片的路径,如果为空则删除图片</param>
        public void SetBoxArt(string installID, bool forAllUsers, string boxArtPath)
        {
            // Unless the new path is the stored image itself, any old image is removed before
            // anything else, so an empty or missing new path leaves the game with no box art.
            string oldPath = GetBoxArtPath(installID, forAllUsers);
            if (String.Compare(oldPath, boxArtPath, true) == 0)
            {
                // 新图片即已保存的图片,无需改动
                return;
            }
            if (!String.IsNullOrEmpty(oldPath))
            {
                // 删除原始数据
                File.Delete(oldPath);
            }

            if (!File.Exists(boxArtPath))
            {
                // 文件不存在直接返回
                return;
            }

            // A file without an extension could not be found again by the "<installID>.*" lookup,
            // so it is not stored.
            if (Path.GetExtension(boxArtPath) == String.Empty)
            {
                // 没有文件扩展名，直接返回
                return;
            }

            DirectoryInfo boxArtDir = GetBoxArtDir(forAllUsers);
            // 添加数据
            if (!boxArtDir.Exists)
            {
                boxArtDir.Create();
            }
            // Example: installID "{A}" and source "C:\x\cover.png" give "<boxArtDir>\{A}.png".
            string dstPath = Path.Combine(boxArtDir.FullName, installID + Path.GetExtension(boxArtPath));
            // 复制过去
            File.Copy(boxArtPath, dstPath, true);
        }

        #region 私有成员

        /// <summary>
        /// 获取指定范围的图片存储目录
        /// </summary>
        /// <param name="forAllUsers">指定是获取所有用户还是当前用户的图片存储位置</param>
        /// <returns>图片存储位置</returns>
        private DirectoryInfo GetBoxArtDir(bool forAllUsers)
        {
            if (forAllUsers)
            {
                return m_allUsersDir;
            }
            else
            {
                return m_curUserDir;
            }
        }

        /// <summary>
        /// 所有用户的启动图片仓库位置
        /// </summary>
        private DirectoryInfo m_allUsersDir;

        /// <summary>
        /// 当前用户的启动图片仓库位置
        /// </summary>
        private DirectoryInfo m_curUserDir;

        #endregion // 私有成员
    }
}
