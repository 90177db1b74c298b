/*
 * Represents a built-in game that is only listed, never changed. A fixed list of install IDs
 * decides which games count as system games, and every change operation throws
 * UnsupportedException. The constructor clears the modify and delete flags, and detail loading
 * does nothing because no extra details are stored.
 */
using System;
using System.Collections.Generic;

namespace GameManager.Model
{
    /// <summary>
    /// 系统游戏类型，用于存储类型信息.
    /// </summary>
    public class SystemGame : Game
    {
        /// <summary>
        /// 系统游戏ID列表
        /// </summary>
        private static List<string> s_systemGameInstallIDs = new List<string>()
                                                             {
                                                                 "{00D8862B-6453-4957-A821-3D98D74C76BE}",
                                                                 "{1FE520E6-95FE-48a6-9956-D7FBC347A472}",
                                                                 "{205286E5-F5F2-4306-BDB1-864245E33227}",
                                                                 "{3022722E-3A23-4839-AA85-348FC79C7686}",
                                                                 "{5FA410C1-1DD5-4238-833E-4DF9974FBC9C}",
                                                                 "{6C815596-821F-40b3-8A84-643B73A8EB16}",
                                                                 "{91CA4D38-EA2B-4f3c-94DE-36C1386182FC}",
                                                                 "{AF698A5B-24D6-4f78-AE95-204B09EDC7B6}",
                                                                 "{AFA7FF39-1DDF-4f70-A2D5-23FCFFF02E5F}",
                                                                 "{D1A7F7E0-D4E9-49e8-BF2C-CEAA01D2E670}",
                                                                 "{E91579C0-4EA9-4a2a-A9B2-04BEF1D6DC29}",
                                                                 "{FC96B68C-09EF-4251-A598-19E4BE1B76A9}"
                                                             };

        /// <summary>
        /// 判断某游戏是否为系统游戏
        /// </summary>
        /// <param name="installID">游戏安装ID</param>
        /// <returns>是否为系统游戏</returns>
        public static bool IsSystemGame(string installID)
        {
            // This is a linear search with a case-insensitive comparison, so upper and lower case
            // hex digits of the same ID both match. An unknown ID returns false.
            foreach (string systemInstallID in s_systemGameInstallIDs)
            {
                if (String.Compare(installID, systemInstallID, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public SystemGame()
            :
            base()
        {
            // Only these two flags are set here; the other Can flags keep the values the Game base
            // constructor gives them.
            CanModify = false;
            CanDelete = false;
        }

        /// <summary>
        /// Add, Update and Delete all throw, in line with CanModify and CanDelete being cleared.
        /// </summary>
        public override void Add()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Update()
        {
            throw new Exception.UnsupportedException();
        }

        public override void Delete()
        {
            throw new Exception.UnsupportedException();
        }

        public override void LoadDetailInfo()
        {
            // System game保存时无细节信息,载入时也无需补充.
        }
    }
}
