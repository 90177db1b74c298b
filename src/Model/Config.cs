/*
 * Gives lazily created, single-instance access to application settings. Each property read queries
 * ConfigurationManager again rather than caching the value. Missing or unusable settings fall back
 * to fixed defaults.
 */
using System.IO;
using System.Configuration;

namespace GameManager.Model
{
    public class Config
    {
        public bool IsTesting
        {
            get
            {
                // bool.TryParse accepts "true" or "false" in any letter case; a missing key gives
                // null, which fails to parse and yields false.
                string test = ConfigurationManager.AppSettings["Test"];
                bool isTesting;
                if (bool.TryParse(test, out isTesting))
                {
                    return isTesting;
                }
                else
                {
                    return false;
                }
            }
        }

        public string TempPath
        {
            get
            {
                return Path.GetTempPath();
            }
        }

        public string BackupFileName
        {
            get
            {
                string backupFileName = ConfigurationManager.AppSettings["BackupFileName"];
                // Both a missing key and an empty value fall back to "GameList".
                if (string.IsNullOrEmpty(backupFileName))
                {
                    return "GameList";
                }
                else
                {
                    return backupFileName;
                }
            }
        }

        public static Config Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new Config();
                }
                return s_instance;
            }
        }

        private static Config s_instance = null;

        /// <summary>
        /// The private constructor forces every caller through Instance.
        /// </summary>
        private Config()
        {
        }
    }
}
