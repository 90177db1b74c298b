/*
 * Game type for registry entries of the Legacy install type. It can be edited and deleted but not
 * added, and its rating, version and user scope stay fixed. LoadDetailInfo fills in details from
 * the task store, the registry and the box-art store, and Update writes edited values back to the
 * same places. Subclasses adjust behaviour through RefreshTime and the two registry hooks.
 */
using GameManager.Model.BoxArt;
using GameManager.Model.Exception;
using GameManager.Model.Registry;
using GameManager.Model.Task;

namespace GameManager.Model {
    /// <summary>
    /// 前一版本遗留的游戏，2007、2008年度计划的游戏。
    /// 需要提供升级方法。
    /// </summary>
    public class LegacyGame : Game {
        public LegacyGame() {
            CanModify = true;
            CanDelete = true;

            CanModifyPerformanceRating = false;
            CanModifyRatingInfo = false;
            CanModifyVersion = false;
            CanModifyUserScope = false;
        }

        /// <summary>
        /// Written into both refresh-time registry values on every Update. This class returns the
        /// file time of DateTime.MaxValue.
        /// </summary>
        protected virtual long RefreshTime {
            get { return s_timeToRefreshData; }
        }

        public override void Add() {
            // Adding is refused for every legacy game; this type never creates a registry entry.
            throw new UnsupportedException();
        }

        public override void Update() {
            // 验证
            Validate();

            // 更新注册表内容
            GameRegistryEntry entry = Registry.GameRegistryDepotFactory.Product.Open(InstallID, ForAllUsers);

            entry.Name = Name;
            entry.ApplicationPath = DirectoryPath;
            entry.AppExePath = ExecutablePath;

            entry.DeveloperName = Developer.Name;
            entry.DeveloperUrl = Developer.Website;
            entry.PublisherName = Publisher.Name;
            entry.PublisherUrl = Publisher.Website;
            entry.Genre = Genre;
            entry.Description = Description;
            entry.ReleaseDate = ReleaseDate;

            // GameDepot compares this same pair against OldVersionGame.TimeToRefreshData, so the
            // value written here decides which class the entry becomes on the next scan.
            entry.TimeToRefreshBasicData = RefreshTime;
            entry.TimeToRefreshBoxArt = RefreshTime;
            OnUpdateRegistryInfo(entry);

            // 更新封面内容
            if (string.Compare(GameBoxArtDepotFactory.Product.GetBoxArtPath(InstallID, ForAllUsers), BoxArtPath, true) != 0) {
                // Runs only when the stored path differs from BoxArtPath, ignoring case.
                // BoxArtPath is then re-read from the store, and entry.BoxArt is filled only if it
                // was empty.
                GameBoxArtDepotFactory.Product.SetBoxArt(InstallID, ForAllUsers, BoxArtPath);
                BoxArtPath = GameBoxArtDepotFactory.Product.GetBoxArtPath(InstallID, ForAllUsers);

                if (string.IsNullOrEmpty(entry.BoxArt)) {
                    entry.BoxArt = BoxArtPath;
                }
            }

            entry.Close();

            // 设置主任务
            TaskHelper.SetPrimaryTask(this);
        }

        // 删除游戏的登记信息以及封面，但是保留快捷方式、注册卸载程序菜单以及备份信息
        public override void Delete() {
            GameExplorer.Remove(InstallID);

            // When ForAllUsers is false, only GameExplorer.Remove runs.
            if (ForAllUsers) {
                GameBoxArtDepotFactory.Product.SetBoxArt(InstallID, ForAllUsers, string.Empty);

                // 删除游戏任务
                GameManager.Model.Task.GameTaskDepotFactory.Product.Delete(InstallID, ForAllUsers);
            }
        }

        public override void LoadDetailInfo() {
            // HasLoadDetailInfo is set only at the end, so a call that throws part-way leaves it
            // false and the next call reads everything again.
            if (HasLoadDetailInfo) {
                return;
            }

            // 读取任务列表
            GameManager.Model.Task.GameTaskEntry taskEntry = Task.GameTaskDepotFactory.Product.Open(InstallID, ForAllUsers);
            GameManager.Model.Task.TaskInfo taskInfo = taskEntry.GetPrimaryPlayTask();
            ExecutablePath = taskInfo.ExecutablePath;
            WorkingDirPath = taskInfo.WorkingDirectory;
            Arguments = taskInfo.Arguments;

            // 读取注册表登记信息
            GameRegistryEntry regEntry = GameRegistryDepotFactory.Product.Open(InstallID, ForAllUsers);
            Developer.Name = regEntry.DeveloperName;
            Developer.Website = regEntry.DeveloperUrl;
            Publisher.Name = regEntry.PublisherName;
            Publisher.Website = regEntry.PublisherUrl;

            Genre = regEntry.Genre;
            ReleaseDate = regEntry.ReleaseDate;

            // Subclass hook. It sees the open entry after the common fields are read; the entry is
            // closed even when the hook throws.
            try {
                OnLoadRegistryInfo(regEntry);
            } finally {
                regEntry.Close();
            }

            // 读取封面路径
            BoxArtPath = GameBoxArtDepotFactory.Product.GetBoxArtPath(InstallID, ForAllUsers);

            HasLoadDetailInfo = true;
        }

        protected virtual void OnUpdateRegistryInfo(GameRegistryEntry regEntry) {

        }

        protected virtual void OnLoadRegistryInfo(GameRegistryEntry regEntry) {

        }

        static LegacyGame() {
            s_timeToRefreshData = System.DateTime.MaxValue.ToFileTime();
        }

        private static readonly long s_timeToRefreshData;
    }
}
