// GameManager.Tests
// TestGames.cs
// 测试用的游戏目录、注册表项与查找方法

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using GameManager.Controller;
using GameManager.Model;
using GameManager.Model.Task;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameManager.Tests
{
    /// <summary>
    /// 各测试共用的帮助方法。注册表与HOME由.ci/run指向本次测试自己的临时目录。
    /// </summary>
    static class TestGames
    {
        /// <summary>
        /// Every call goes through the factory's Product, so all tests drive the same controller.
        /// </summary>
        public static GameManageController Controller
        {
            get { return GameManageControllerFactory.Product; }
        }

        /// <summary>
        /// 建立一个带可执行文件的游戏目录
        /// </summary>
        public static string MakeGameFolder()
        {
            // Each folder gets a new GUID name under a shared temp subfolder, so no two games
            // share a directory. game.exe is a small text file that only needs to exist.
            string dir = Path.Combine(Path.GetTempPath(), "gm-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "game.exe"), "exe");
            return dir;
        }

        /// <summary>
        /// 一个小的PNG图片文件
        /// </summary>
        public static string MakeImage(string dir)
        {
            string path = Path.Combine(dir, "cover.png");
            File.WriteAllBytes(path, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            return path;
        }

        /// <summary>
        /// 如“添加游戏”表单填好后那样创建一个自定义游戏
        /// </summary>
        public static Game NewGame(string name)
        {
            string dir = MakeGameFolder();
            // Nothing is stored until AddGame. ExecutablePath points at the game.exe that
            // MakeGameFolder created.
            Game game = Controller.CreateGame();
            game.Name = name;
            game.DirectoryPath = dir;
            game.ExecutablePath = Path.Combine(dir, "game.exe");
            game.WorkingDirPath = dir;
            game.Arguments = "-full";
            return game;
        }

        public static Game AddGame(string name)
        {
            Game game = NewGame(name);
            OperationResult result = Controller.AddGame(game);
            // The controller's message is passed along, so a failed add reports why.
            Assert.True(result.IsSuccess, result.Message);
            return game;
        }

        public static RegistryKey GamesKey(bool forAllUsers)
        {
            RegistryKey root = forAllUsers ? Registry.LocalMachine : Registry.CurrentUser;
            // CreateSubKey opens the key or creates it, so this also works on a fresh, empty test
            // registry.
            return root.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\GameUX\Games");
        }

        public static RegistryKey OpenEntry(string installID, bool forAllUsers)
        {
            // The key opens read-only, and the result is null when the entry is absent. Tests use
            // that null to check removal.
            return GamesKey(forAllUsers).OpenSubKey(installID);
        }

        /// <summary>
        /// 像其它安装程序那样登记一个游戏：注册表项加启动任务
        /// </summary>
        public static string RegisterEntry(string name, bool forAllUsers, int installType, long refreshTime, string gameID)
        {
            // The install ID is a new upper-case braced GUID. The GameID is passed separately and
            // stored as ApplicationId.
            string installID = Guid.NewGuid().ToString("B").ToUpper();
            string dir = MakeGameFolder();
            using (RegistryKey key = GamesKey(forAllUsers).CreateSubKey(installID))
            {
                key.SetValue("Title", name);
                key.SetValue("ApplicationId", gameID);
                key.SetValue("ConfigApplicationPath", dir);
                // The listing tests expect type 1 to give a third-party game and 7 an unknown one.
                // Type 2 gives an old-version game when both refresh times equal
                // OldVersionGame.TimeToRefreshData, and a legacy one otherwise.
                key.SetValue("ConfigInstallType", installType, RegistryValueKind.DWord);
                key.SetValue("DeveloperName", "老开发商");
                key.SetValue("TimeToRefreshBasicData", refreshTime, RegistryValueKind.QWord);
                key.SetValue("TimeToRefreshBoxArt", refreshTime, RegistryValueKind.QWord);
            }
            TaskInfo task = new TaskInfo();
            task.ExecutablePath = Path.Combine(dir, "game.exe");
            task.WorkingDirectory = dir;
            // The primary play task is stored through the task depot under the same install ID and
            // user scope as the registry entry.
            GameTaskDepotFactory.Product.Open(installID, forAllUsers).SetPrimaryPlayTask(task);
            return installID;
        }

        public static string RegisterLegacy(string name, bool forAllUsers)
        {
            // Type 2 with both refresh times 0 and a random GameID, which the listing test expects
            // to read back as a LegacyGame.
            return RegisterEntry(name, forAllUsers, 2, 0, Guid.NewGuid().ToString("B"));
        }

        /// <summary>
        /// 登记一个旧版本游戏，GameID取自固定的分级表（“所有人”一档）
        /// </summary>
        public static string RegisterOldVersion(string name)
        {
            // Only the current user's key is used, with both refresh times set to the value that
            // marks an old-version entry.
            return RegisterEntry(name, false, 2, OldVersionGame.TimeToRefreshData, "{00462F9A-98FB-4A7A-B7B4-EF2E70514E4F}");
        }

        /// <summary>
        /// 取消游戏登记而保留其GDF与备份，即“丢失的游戏”
        /// </summary>
        public static void Unregister(Game game)
        {
            GameExplorer.Remove(game.InstallID);
        }

        /// <summary>
        /// 像刷新游戏列表那样重新读取游戏并找出指定的一个，找不到时为null
        /// </summary>
        public static Game Find(string installID)
        {
            // Each call re-reads the whole list and matches the install ID exactly, with
            // case-sensitive ordinal equality.
            return Controller.GetGames().FirstOrDefault(g => g.InstallID == installID);
        }

        /// <summary>
        /// 处理界面消息，直到条件成立；一分钟内不成立则失败
        /// </summary>
        public static void WaitUntil(Func<bool> done)
        {
            // 6000 rounds of a 10 ms sleep come to about 60 seconds plus event handling. DoEvents
            // lets posted callbacks run on this thread in between.
            for (int i = 0; !done() && i < 6000; ++i)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The final check makes a timeout fail the test instead of returning quietly.
            Assert.True(done());
        }

        public static Game Load(string installID)
        {
            // Find must return a game before LoadGameInfo fills in its details.
            Game game = Find(installID);
            Assert.NotNull(game);
            OperationResult result = Controller.LoadGameInfo(game);
            Assert.True(result.IsSuccess, result.Message);
            return game;
        }
    }
}
