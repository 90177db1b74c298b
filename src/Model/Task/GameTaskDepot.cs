/*
 * Locates launch task folders inside an all-users root and a current-user root, with one folder
 * per game named by its install ID. The constructor creates both roots. Open builds an entry for a
 * game's folder without checking that the folder exists, and Delete removes every matching folder
 * together with its contents.
 */
using System.IO;

namespace GameManager.Model.Task
{
    /// <summary>
    /// 游戏启动任务仓库,用于管理游戏启动任务.可以操作游戏启动任务.
    /// </summary>
    public class GameTaskDepot
    {
        /// <summary>
        /// 初始化一个游戏启动任务仓库.
        /// </summary>
        /// <param name="allUserDir">所有用户的启动任务仓库位置</param>
        /// <param name="curUserDir">当前用户的启动任务仓库位置</param>
        public GameTaskDepot(string allUserDir, string curUserDir)
        {
            // DirectoryInfo.Create does nothing when the folder already exists, so building the
            // depot again keeps existing tasks.
            m_allUsersDir = new DirectoryInfo(allUserDir);
            m_allUsersDir.Create();

            m_curUserDir = new DirectoryInfo(curUserDir);
            m_curUserDir.Create();
        }

        /// <summary>
        /// 打开一个游戏启动任务项.
        /// </summary>
        /// <param name="installID">游戏安装ID</param>
        /// <param name="forAllUsers">该游戏启动任务是否对所有用户有效.</param>
        /// <returns>游戏启动任务项</returns>
        public GameTaskEntry Open(string installID, bool forAllUsers)
        {
            DirectoryInfo taskDir = GetTaskDir(forAllUsers);
            // There is no existence check: for ID X under root R, the entry wraps R\X whether or
            // not that folder exists yet.
            DirectoryInfo gameTaskDir = new DirectoryInfo(Path.Combine(taskDir.FullName, installID));

            return new GameTaskEntry(gameTaskDir);
        }

        /// <summary>
        /// 删除一个游戏启动任务项.
        /// </summary>
        /// <param name="installID">游戏安装ID</param>
        /// <param name="forAllUsers">该游戏启动任务是否对所有用户有效.</param>
        public void Delete(string installID, bool forAllUsers)
        {
            DirectoryInfo taskDir = GetTaskDir(forAllUsers);
            // The install ID is used as a search pattern at the top level only. With no match the
            // array is empty and nothing is deleted.
            DirectoryInfo[] gameTaskDirs = taskDir.GetDirectories(installID, SearchOption.TopDirectoryOnly);
            foreach (DirectoryInfo gameTaskDir in gameTaskDirs)
            {
                // Passing true deletes the folder with all its files and subfolders.
                gameTaskDir.Delete(true);
            }
        }

        #region 私有成员

        /// <summary>
        /// 获取指定范围的启动任务存储目录
        /// </summary>
        /// <param name="forAllUsers">指定是获取所有用户还是当前用户的启动任务存储位置</param>
        /// <returns>启动任务存储位置</returns>
        private DirectoryInfo GetTaskDir(bool forAllUsers)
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
        /// 所有用户的启动任务仓库位置
        /// </summary>
        private DirectoryInfo m_allUsersDir;

        /// <summary>
        /// 当前用户的启动任务仓库位置
        /// </summary>
        private DirectoryInfo m_curUserDir;

        #endregion // 私有成员
    }
}
