/*
 * Builds the game list from two sources. First come registry entries for all users and for the
 * current user, each turned into a Game subclass. Then come backup entries whose install ID is not
 * already present, turned into AbandonGame objects. The combined list is sorted with GameComparer
 * before it is returned.
 */
using System.Collections.Generic;

namespace GameManager.Model {

    /// <summary>
    /// 游戏管理
    /// </summary>
    public class GameDepot {
        public Game CreateNewGame() {
            return new CustomGame();
        }

        public IEnumerable<Game> GetGames() {
            // The flag given to OpenAll is the same one later stored in ForAllUsers: true for the
            // all-users entries.
            ICollection<Registry.GameRegistryEntry> globalEntries = Registry.GameRegistryDepotFactory.Product.OpenAll(true);
            ICollection<Registry.GameRegistryEntry> localEntries = Registry.GameRegistryDepotFactory.Product.OpenAll(false);

            List<Game> gameList = new List<Game>(globalEntries.Count + localEntries.Count);

            AddGamesToCollection(globalEntries, true, gameList);
            AddGamesToCollection(localEntries, false, gameList);

            ICollection<Backup.BackupGameInfo> backupGames = Backup.GameBackupDepotFactory.Product.GetAllGames();
            FindAbandonGames(backupGames, gameList);

            gameList.Sort(new GameComparer());

            return gameList;
        }

        private void AddGamesToCollection(IEnumerable<Registry.GameRegistryEntry> gameRegistries, bool forAllUsers, ICollection<Game> gameList) {
            foreach (Registry.GameRegistryEntry entry in gameRegistries) {
                Game game = CreateGameAccordingToRegistry(entry);
                // Each entry is closed as soon as its fields are copied. System games are still
                // built, then left out of the list.
                entry.Close();
                game.ForAllUsers = forAllUsers;
                if (!(game is SystemGame)) {
                    gameList.Add(game);
                }
            }
        }

        private Game CreateGameAccordingToRegistry(Registry.GameRegistryEntry registryEntry) {
            Game game = CreateGameInstance(registryEntry);

            game.InstallID = registryEntry.InstallID;
            game.GameID = registryEntry.GameID;
            game.DirectoryPath = registryEntry.ApplicationPath;
            game.GDFPath = registryEntry.GDFPath;
            game.Name = registryEntry.Name;
            game.Description = registryEntry.Description;

            return game;
        }

        /// <summary>
        /// The order of the tests decides the type. A custom entry becomes a CustomGame even if its
        /// ID is a system game's. A Legacy entry becomes an OldVersionGame only when both refresh
        /// times equal OldVersionGame.TimeToRefreshData, and a LegacyGame otherwise.
        /// </summary>
        private Game CreateGameInstance(Registry.GameRegistryEntry registryEntry) {
            if (registryEntry.IsCustom) {
                return new CustomGame();
            } else if (SystemGame.IsSystemGame(registryEntry.InstallID)) {
                return new SystemGame();
            } else if (registryEntry.InstallType == Registry.GameRegistryEntry.ConfigInstallType.GDF) {
                return new ThirdPartyGame();
            } else if (registryEntry.InstallType == Registry.GameRegistryEntry.ConfigInstallType.Legacy) {
                if (registryEntry.TimeToRefreshBasicData == OldVersionGame.TimeToRefreshData &&
                      registryEntry.TimeToRefreshBoxArt == OldVersionGame.TimeToRefreshData) {
                    return new OldVersionGame();
                } else {
                    return new LegacyGame();
                }
            } else {
                return new UnknownGame();
            }
        }

        /// <summary>
        /// Runs after both registry passes, so a backup entry is added only when no registry game
        /// has its install ID.
        /// </summary>
        private void FindAbandonGames(ICollection<Backup.BackupGameInfo> backupGames, List<Game> gameList) {
            foreach (Backup.BackupGameInfo bkGame in backupGames) {
                if (!Contains(gameList, bkGame.InstallID)) {
                    gameList.Add(BackupGameInfoToGame(bkGame));
                }
            }
        }

        private bool Contains(IList<Game> gameList, string installID) {
            foreach (Game game in gameList) {
                // The comparison ignores case, so an ID differing only in letter case counts as
                // present.
                if (string.Compare(game.InstallID, installID, true) == 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Abandoned games take their executable, working directory and arguments straight from the
        /// backup record, which registry games do not get at this stage.
        /// </summary>
        private Game BackupGameInfoToGame(Backup.BackupGameInfo gameInfo) {
            Game game = new AbandonGame();

            game.InstallID = gameInfo.InstallID;
            game.ForAllUsers = gameInfo.ForAllUsers;
            game.Name = gameInfo.Name;
            game.GDFPath = gameInfo.GDFPath;
            game.DirectoryPath = gameInfo.DirectoryPath;
            game.ExecutablePath = gameInfo.ExecutablePath;
            game.WorkingDirPath = gameInfo.WorkingDir;
            game.Arguments = gameInfo.Arguments;

            return game;
        }
    }
}
