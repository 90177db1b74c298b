/*
 * Turns an abandoned game entry into a registered custom game. The caller sets Target, calls
 * Execute and then reads Result. Execute loads the target's details, copies them field by field
 * into a new CustomGame, adds that game, and only then deletes the target. Result stays null until
 * an Execute call completes.
 */
namespace GameManager.Model.Recovery {
    /// <summary>
    /// 游戏恢复事务
    /// </summary>
    public class RecoveryTransaction {
        /// <summary>
        /// Write-only; Execute dereferences it, so it must be set first.
        /// </summary>
        public AbandonGame Target {
            set { m_target = value; }
        }

        public CustomGame Result {
            get { return m_result; }
        }

        public void Execute() {
            // 读取游戏描述文件中的信息
            m_target.LoadDetailInfo();

            CustomGame newGame = new CustomGame();
            newGame.Name = m_target.Name;
            newGame.ForAllUsers = m_target.ForAllUsers;
            newGame.Version = m_target.Version;
            newGame.Developer = m_target.Developer;
            newGame.Genre = m_target.Genre;
            newGame.Publisher = m_target.Publisher;
            newGame.ReleaseDate = m_target.ReleaseDate;
            newGame.PerformanceRating = m_target.PerformanceRating;
            newGame.Rating = m_target.Rating;
            newGame.Description = m_target.Description;
            newGame.DirectoryPath = m_target.DirectoryPath;
            newGame.ExecutablePath = m_target.ExecutablePath;
            newGame.WorkingDirPath = m_target.WorkingDirPath;
            newGame.Arguments = m_target.Arguments;
            newGame.BoxArtPath = m_target.BoxArtPath;

            // 先添加新游戏再清理废弃条目,添加失败时废弃条目仍然保留.
            newGame.Add();
            m_target.Delete();

            // Assigned last, so if Add or Delete throws, Result keeps its earlier value.
            m_result = newGame;
        }

        private CustomGame m_result;
        private AbandonGame m_target;
    }
}
