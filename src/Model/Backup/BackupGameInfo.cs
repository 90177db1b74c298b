/*
 * A plain data holder for one game entry in the backup list: eight auto-properties with no checks,
 * defaults or behaviour, so each value, null included, is stored and returned exactly as set.
 */
namespace GameManager.Model.Backup {
    /// <summary>
    /// 备份列表中的一个游戏条目
    /// </summary>
    public class BackupGameInfo {
        public string InstallID {
            get;
            set;
        }

        /// <summary>
        /// The only member that is not a string; it reads false until it is set.
        /// </summary>
        public bool ForAllUsers {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public string GDFPath {
            get;
            set;
        }

        public string DirectoryPath {
            get;
            set;
        }

        public string ExecutablePath {
            get;
            set;
        }

        public string WorkingDir {
            get;
            set;
        }

        public string Arguments {
            get;
            set;
        }
    }
}
