// GameManager.Tests
// GameListTests.cs
// 任务1：列出游戏

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Xunit;

using GameManager.Model;

namespace GameManager.Tests
{
    public class GameListTests
    {
        [Fact]
        public void ListsEveryKindOfEntrySortedWithoutSystemGames()
        {
            // The custom game goes through the controller. The other entries are written straight
            // into the registry with different ConfigInstallType values and refresh times, and
            // each one must come back as its own Game subclass.
            Game custom = TestGames.AddGame("乙 自定义");
            string legacy = TestGames.RegisterLegacy("甲 遗留", true);
            string oldVersion = TestGames.RegisterOldVersion("丙 旧版本");
            string thirdParty = TestGames.RegisterEntry("丁 第三方", false, 1, 0, Guid.NewGuid().ToString("B"));
            string unknown = TestGames.RegisterEntry("戊 未知", false, 7, 0, Guid.NewGuid().ToString("B"));
            // A fixed install ID is written with nothing but a Title. GetGames must leave it out,
            // and the check below compares IDs case-insensitively.
            string system = "{00D8862B-6453-4957-A821-3D98D74C76BE}";
            using (RegistryKey key = TestGames.GamesKey(false).CreateSubKey(system))
            {
                key.SetValue("Title", "系统游戏");
            }
            // The game is registered through the controller and then unregistered, so its GDF and
            // backup remain. It must then be listed as an AbandonGame.
            Game abandoned = TestGames.AddGame("己 丢失");
            TestGames.Unregister(abandoned);

            List<Game> games = TestGames.Controller.GetGames().ToList();

            Assert.IsType<CustomGame>(games.Single(g => g.InstallID == custom.InstallID));
            Game legacyGame = games.Single(g => g.InstallID == legacy);
            Assert.IsType<LegacyGame>(legacyGame);
            Assert.True(legacyGame.ForAllUsers);
            Assert.IsType<OldVersionGame>(games.Single(g => g.InstallID == oldVersion));
            Assert.IsType<ThirdPartyGame>(games.Single(g => g.InstallID == thirdParty));
            Assert.IsType<UnknownGame>(games.Single(g => g.InstallID == unknown));
            Assert.IsType<AbandonGame>(games.Single(g => g.InstallID == abandoned.InstallID));
            Assert.DoesNotContain(games, g => string.Compare(g.InstallID, system, true) == 0);

            List<string> names = games.Select(g => g.GetDisplayName()).ToList();
            // The names are compared with a current-culture, case-insensitive sorted copy of
            // themselves. This checks the order of every listed game, including any left in the
            // shared test registry by other tests.
            Assert.Equal(names.OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase), names);
        }

        [Fact]
        public void LegacyEntryIsOldVersionOnlyWhenBothRefreshTimesMatch()
        {
            string installID = TestGames.RegisterOldVersion("半旧游戏");
            using (RegistryKey key = TestGames.GamesKey(false).OpenSubKey(installID, true))
            {
                // RegisterOldVersion writes the same value into both refresh times. Overwriting
                // only the box-art time with 1 leaves one time matching, so the entry must fall
                // back to being a LegacyGame.
                key.SetValue("TimeToRefreshBoxArt", 1L, RegistryValueKind.QWord);
            }

            Assert.IsType<LegacyGame>(TestGames.Find(installID));
        }

        [Fact]
        public void BackupEntryOfARegisteredGameIsNotListedTwice()
        {
            Game game = TestGames.AddGame("只列一次");

            // A game added through the controller has both a registry entry and a backup, yet it
            // must appear exactly once in the list.
            Assert.Single(TestGames.Controller.GetGames(), g => g.InstallID == game.InstallID);
        }
    }
}
