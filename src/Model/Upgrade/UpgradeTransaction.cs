/*
 * Turns one OldVersionGame into a new CustomGame. Set Target, call Execute, then read Result,
 * which stays null until Execute finishes. Execute loads the old game's details first, copies each
 * field across, and points Version.FilePath at the executable.
 */
namespace GameManager.Model.Upgrade {
    /// <summary>
    /// 游戏升级事务
    /// </summary>
    public class UpgradeTransaction {
        public OldVersionGame Target {
            set { m_target = value; }
        }

        public CustomGame Result {
            get { return m_result; }
        }

        public void Execute() {
            m_target.LoadDetailInfo();

            CustomGame newGame = new CustomGame();
            newGame.Name = m_target.Name;
            newGame.ForAllUsers = m_target.ForAllUsers;
            newGame.Developer = m_target.Developer;
            newGame.Genre = m_target.Genre;
            newGame.Publisher = m_target.Publisher;
            newGame.ReleaseDate = m_target.ReleaseDate;
            newGame.Rating = m_target.Rating;
            newGame.Description = m_target.Description;
            newGame.DirectoryPath = m_target.DirectoryPath;
            newGame.ExecutablePath = m_target.ExecutablePath;
            newGame.WorkingDirPath = m_target.WorkingDirPath;
            newGame.Arguments = m_target.Arguments;
            newGame.BoxArtPath = m_target.BoxArtPath;
            newGame.Version.FilePath = m_target.ExecutablePath;

            // The new game is added before the old one is deleted. If Add throws, the old entry
            // remains and Result is not set.
            newGame.Add();
            m_target.Delete();

            m_result = newGame;
        }

        private CustomGame m_result;
        private OldVersionGame m_target;
    }
}
