/*
 * Implements a user-defined game that can be added, updated, deleted and loaded. Add validates the
 * game, writes a description file, registers the game with GameExplorer, marks its registry entry
 * signed and custom, sets the primary launch task and backs the game up. Update finds the scope
 * that holds the registry entry. If the scope and path are unchanged, it rewrites the description
 * file and refreshes the explorer entry and task; otherwise it deletes the game and adds it again
 * under new IDs. The box art is copied to a per-game temp file, whose path is fixed at
 * construction, and the finalizer deletes that file.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GameManager.Model.GDF;
using GameManager.Model.Registry;

namespace GameManager.Model
{
    /// <summary>
    /// 自定义游戏类型，用于存储类型信息.
    /// </summary>
    public class CustomGame : Game
    {
        /// <summary>
        /// 游戏图片在临时目录中的副本路径
        /// </summary>
        private string m_tempImagePath;

        public CustomGame()
            :
            base()
        {
            CanModify = true;
            CanDelete = true;
            CanModifyPerformanceRating = true;
            CanModifyRatingInfo = true;
            CanModifyVersion = true;
            CanModifyUserScope = true;

            m_tempImagePath = Path.Combine(Config.Instance.TempPath, InstallID + ".img");
        }

        public override void Add()
        {
            // 首先验证游戏内容的正确性
            Validate();

            string gdfPath = CreateGDFPath();
            GameDefinitionFile gdf = new GameDefinitionFile(gdfPath);
            // The image is copied before Make so the description file refers to the temp copy
            // rather than to a file that a later update may delete. GDFPath is assigned only after
            // Make returns.
            MakeBoxArtCopy();
            gdf.Make(this, BoxArtPath);
            GDFPath = gdfPath;

            // 添加资源管理器信息
            GameExplorer.Add(InstallID, DirectoryPath, gdfPath, ForAllUsers);

            // 修改签名项
            GameRegistryEntry entry = GameRegistryDepotFactory.Product.Open(InstallID, ForAllUsers);
            // Open returns null when no key exists, so this step relies on GameExplorer.Add having
            // created the entry in the ForAllUsers scope.
            entry.IsSigned = true;
            entry.IsCustom = true;
            entry.Close();

            // 添加启动任务
            Task.TaskHelper.SetPrimaryTask(this);

            // 游戏备份
            Backup.GameBackupDepotFactory.Product.AddOrUpdate(this);

            HasLoadDetailInfo = true;
        }

        public override void Update()
        {
            Validate();

            // The current-user scope is tried first and then the all-users scope, so forAllUsers
            // ends up naming the scope where the entry was found. Finding it in neither scope
            // means the game is not registered.
            bool forAllUsers = false;
            // 获取游戏各项信息需要用到的游戏登记项
            GameRegistryEntry registry = GameRegistryDepotFactory.Product.Open(InstallID, forAllUsers);
            if (registry == null)
            {
                forAllUsers = true;
                registry = GameRegistryDepotFactory.Product.Open(InstallID, forAllUsers);
                if (registry == null)
                {
                    throw new Exception.OperationFailedException();
                }
            }

            // 获取游戏原来的可执行文件路径
            string oldPath = registry.ApplicationPath;
            // The entry is closed before branching. The unchanged case compares oldPath with
            // DirectoryPath ignoring case, so C:\Games and c:\games count as the same location.
            // Any change of scope or path goes to ReAdd.
            registry.Close();

            // 游戏主程序位置和用户范围都没有改变
            if (forAllUsers == this.ForAllUsers && String.Compare(oldPath, DirectoryPath, true) == 0)
            {
                // 制作游戏描述文件,并保存到指定目录.
                MakeGDF();

                // 修改资源管理器信息
                GameExplorer.Update(InstallID);

                // 修改启动项
                Task.TaskHelper.SetPrimaryTask(this);
            }
            else
            {
                // 用户范围或游戏位置改变,则需要重添加.
                ReAdd();
            }

            // Both branches end here, including the ReAdd branch, whose Add has already taken one
            // backup under the new InstallID.
            Backup.GameBackupDepotFactory.Product.AddOrUpdate(this);
        }

        public override void Delete()
        {
            // 删除游戏信息
            GameExplorer.Remove(InstallID);

            // 清理游戏信息
            CleanupGameInfo();
        }

        public override void LoadDetailInfo()
        {
            if (HasLoadDetailInfo)
            {
                return;
            }

            // 读取启动项目
            Task.TaskHelper.LoadTaskInfo(this);

            // 读取游戏描述类型
            LoadGDF();

            HasLoadDetailInfo = true;
        }

        /// <summary>
        /// 重添加该游戏，主要是重新生成游戏安装ID和游戏ID
        /// </summary>
        private void ReAdd()
        {
            // Delete removes the explorer entry, description file and backup under the old
            // InstallID. Fresh GUIDs are then assigned, and Add registers everything again with
            // the current ForAllUsers and DirectoryPath.
            Delete();
            InstallID = CreateNewGuid();
            GameID = CreateNewGuid();
            Add();
        }

        /// <summary>
        /// 制作图片文件的拷贝
        /// </summary>
        private void MakeBoxArtCopy()
        {
            // Skips an empty path, and also a path that already is the temp copy, as on a second
            // update, which would otherwise copy the file onto itself.
            if (!String.IsNullOrEmpty(BoxArtPath) && String.Compare(BoxArtPath, m_tempImagePath, true) != 0)
            {
                // 将游戏图片拷贝到临时仓库,防止之后更新游戏时原图片被删除.
                File.Copy(BoxArtPath, m_tempImagePath, true);

                // 更换图片存取路径
                BoxArtPath = m_tempImagePath;
            }
        }

        /// <summary>
        /// 自定义游戏对象的析构函数,用于清理因为制作图片副本而产生的图片文件.
        /// </summary>
        ~CustomGame()
        {
            // File.Delete does not throw when the temp copy was never made.
            File.Delete(m_tempImagePath);
        }

        /// <summary>
        /// 生成描述游戏的gdf文件
        /// </summary>
        protected void MakeGDF()
        {
            // 制作游戏描述文件,并保存到指定目录.

            string gdfPath = CreateGDFPath();
            GameDefinitionFile gdf = new GameDefinitionFile(gdfPath);

            MakeBoxArtCopy();

            gdf.Make(this, BoxArtPath);

            GDFPath = gdfPath;
        }

        /// <summary>
        /// 清理游戏信息，用于删除游戏时
        /// </summary>
        protected void CleanupGameInfo()
        {
            // 删除游戏描述文件
            if (String.Compare(Path.GetFileNameWithoutExtension(GDFPath), InstallID, true) == 0)
            {
                // The description file is deleted only when its file name equals this InstallID,
                // ignoring case. A GDFPath with any other name is left on disk.
                File.Delete(GDFPath);
            }

            // 删除备份信息
            Backup.GameBackupDepotFactory.Product.Delete(InstallID);
        }

        /// <summary>
        /// 读取gdf文件
        /// </summary>
        protected void LoadGDF()
        {
            GameDefinitionFile gdf = new GameDefinitionFile(GDFPath);
            // BreakDown fills this game from the file and receives the temp path. If an image file
            // exists there afterwards, BoxArtPath points to it; otherwise the current path is
            // kept.
            gdf.BreakDown(this, m_tempImagePath);

            if (File.Exists(m_tempImagePath))
            {
                // 如果缓存目录没有则保持原来的路径不变
                // 修改游戏图片的路径
                BoxArtPath = m_tempImagePath;
            }
        }
    }
}
