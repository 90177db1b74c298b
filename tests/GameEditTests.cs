// GameManager.Tests
// GameEditTests.cs
// 任务2～5与11：查看、添加、修改、删除游戏，设置与重设游戏图片

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using GameManager.Controller;
using GameManager.Model;
using GameManager.Model.Backup;
using GameManager.Model.BoxArt;
using GameManager.Model.Task;
using GameManager.View;

namespace GameManager.Tests
{
    /// <summary>
    /// These tests check outcomes where they are stored, such as the registry entry, the GDF file,
    /// the play task, the box art and the backup depot, not only the returned OperationResult.
    /// </summary>
    public class GameEditTests
    {
        [Fact]
        public void AddedGameIsWrittenRegisteredAndBackedUp()
        {
            Game game = TestGames.AddGame("新游戏");

            // A custom game's GDF is expected as a DLL named by its install ID inside the game
            // folder.
            Assert.True(File.Exists(Path.Combine(game.DirectoryPath, game.InstallID + ".dll")));
            using (RegistryKey key = TestGames.OpenEntry(game.InstallID, false))
            {
                // The two flags are read back boxed as int, so they compare equal to the literal 1
                // only if they were stored as numbers, not as text.
                Assert.Equal("新游戏", key.GetValue("Title"));
                Assert.Equal(1, key.GetValue("IsSigned"));
                Assert.Equal(1, key.GetValue("IsCustom"));
            }
            // The test sets no arguments, so "-full" comes from TestGames.AddGame and must be kept
            // in the primary play task along with the executable path.
            TaskInfo task = GameTaskDepotFactory.Product.Open(game.InstallID, false).GetPrimaryPlayTask();
            Assert.Equal(game.ExecutablePath, task.ExecutablePath);
            Assert.Equal("-full", task.Arguments);
            // A backup exists right after the add, with no separate backup step.
            Assert.NotNull(GameBackupDepotFactory.Product.Find(game.InstallID));
        }

        [Fact]
        public void AddRefusesAGameThatFailsValidation()
        {
            Game game = TestGames.NewGame("缺可执行文件");
            game.ExecutablePath = Path.Combine(game.DirectoryPath, "missing.exe");

            OperationResult result = TestGames.Controller.AddGame(game);

            Assert.False(result.IsSuccess);
            Assert.Equal("游戏信息验证错误。字段：可执行文件路径。原因：文件不存在。", result.Message);
            // Validation fails before anything is registered, so no entry for the install ID may
            // exist.
            Assert.Null(TestGames.OpenEntry(game.InstallID, false));
        }

        [Fact]
        public void CustomGameDetailsComeBackFromItsGdf()
        {
            Game game = TestGames.NewGame("详细信息");
            game.BoxArtPath = TestGames.MakeImage(game.DirectoryPath);
            // The & and < in the description check that the stored form keeps characters a markup
            // format treats specially.
            game.Description = "说明 & <注释>";
            game.Genre = "动作";
            game.ReleaseDate = new DateTime(2009, 10, 22);
            game.Version.Number = new GameManager.Model.Version(1, 2, 3, 4);
            // Both scores must compare exactly as doubles after the round trip, so their stored
            // form has to give back the same values.
            game.PerformanceRating.Minimum = 3.5;
            game.PerformanceRating.Recommended = 5.1;
            game.Developer.Name = "开发商";
            game.Developer.Website = "http://dev.example/";
            game.Publisher.Name = "发行商";
            game.Rating.Level = RatingSystem.Teen;
            // The descriptor is looked up by ID; the loaded game must hold exactly that one, read
            // back with its text.
            game.Rating.Descriptors.Add(RatingSystem.FindDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}"));
            Assert.True(TestGames.Controller.AddGame(game).IsSuccess);

            Game loaded = TestGames.Load(game.InstallID);

            Assert.Equal("说明 & <注释>", loaded.Description);
            Assert.Equal("动作", loaded.Genre);
            Assert.Equal(new DateTime(2009, 10, 22), loaded.ReleaseDate);
            Assert.Equal("1.2.3.4", loaded.Version.Number.ToString());
            Assert.Equal(3.5, loaded.PerformanceRating.Minimum);
            Assert.Equal(5.1, loaded.PerformanceRating.Recommended);
            Assert.Equal("http://dev.example/", loaded.Developer.Website);
            Assert.Equal("发行商", loaded.Publisher.Name);
            // Assert.Same requires the loaded level to be the shared RatingSystem.Teen object, not
            // an equal copy.
            Assert.Same(RatingSystem.Teen, loaded.Rating.Level);
            Assert.Equal("暴力", Assert.Single(loaded.Rating.Descriptors).Text);
            Assert.Equal(game.ExecutablePath, loaded.ExecutablePath);
            // Contents are compared, not paths, so the loaded box art may sit elsewhere as long as
            // it holds the same bytes as cover.png.
            Assert.Equal(File.ReadAllBytes(Path.Combine(game.DirectoryPath, "cover.png")), File.ReadAllBytes(loaded.BoxArtPath));
        }

        [Fact]
        public void LegacyGameDetailsComeFromItsEntryTaskAndBoxArt()
        {
            string installID = TestGames.RegisterLegacy("遗留详情", false);
            string image = TestGames.MakeImage(TestGames.MakeGameFolder());
            // The box art is set straight in the depot, outside the controller, before the game is
            // loaded.
            GameBoxArtDepotFactory.Product.SetBoxArt(installID, false, image);

            Game game = TestGames.Load(installID);

            // The test sets no developer, so "老开发商" comes from what TestGames.RegisterLegacy
            // stored.
            Assert.Equal("老开发商", game.Developer.Name);
            Assert.Equal(Path.Combine(game.DirectoryPath, "game.exe"), game.ExecutablePath);
            // After SetBoxArt the legacy game's image is named by its install ID with a .png
            // extension.
            Assert.Equal(installID + ".png", Path.GetFileName(game.BoxArtPath));
            // 图片框经由URI读取图片
            Assert.True(File.Exists(new Uri(game.BoxArtPath).LocalPath));
        }

        [Fact]
        public void AbandonedGameDetailsComeFromItsGdf()
        {
            Game game = TestGames.NewGame("丢失详情");
            game.Genre = "策略";
            Assert.True(TestGames.Controller.AddGame(game).IsSuccess);
            TestGames.Unregister(game);

            // After Unregister, Load gives an AbandonGame that still reads its genre from the GDF.
            Game abandoned = TestGames.Load(game.InstallID);

            Assert.IsType<AbandonGame>(abandoned);
            Assert.Equal("策略", abandoned.Genre);
        }

        [Fact]
        public void BrokenGdfIsReportedAsAFailure()
        {
            Game game = TestGames.AddGame("坏的GDF");
            // Plain text in place of the GDF must come back as a failed OperationResult naming the
            // path, not as an exception.
            File.WriteAllText(game.GDFPath, "not a gdf");

            OperationResult result = TestGames.Controller.LoadGameInfo(TestGames.Find(game.InstallID));

            Assert.False(result.IsSuccess);
            Assert.Equal(string.Format("DLL格式错误。文件路径：{0}。", game.GDFPath), result.Message);
        }

        [Fact]
        public void ModifiedCustomGameIsRewrittenInPlace()
        {
            Game game = TestGames.Load(TestGames.AddGame("改前").InstallID);
            game.Name = "改后";
            game.Genre = "角色扮演";

            // The install ID stays the same, since the game is loaded again by that ID afterwards.
            Assert.True(TestGames.Controller.UpdateGame(game).IsSuccess);

            Game loaded = TestGames.Load(game.InstallID);
            Assert.Equal("改后", loaded.Name);
            Assert.Equal("角色扮演", loaded.Genre);
        }

        [Fact]
        public void CustomGameMovedToAnotherScopeIsAddedAgainUnderNewIDs()
        {
            Game game = TestGames.AddGame("换范围");
            string oldID = game.InstallID;
            // Only the scope changes; UpdateGame then gives this same Game object a new install ID
            // and removes the old entry and backup.
            game.ForAllUsers = true;

            Assert.True(TestGames.Controller.UpdateGame(game).IsSuccess);

            Assert.NotEqual(oldID, game.InstallID);
            Assert.Null(TestGames.OpenEntry(oldID, false));
            Assert.Null(GameBackupDepotFactory.Product.Find(oldID));
            Assert.True(TestGames.Load(game.InstallID).ForAllUsers);
        }

        [Fact]
        public void ModifiedLegacyGameRewritesItsEntryTaskAndBoxArt()
        {
            string installID = TestGames.RegisterLegacy("遗留修改", false);
            Game game = TestGames.Load(installID);
            game.Name = "遗留已改";
            game.Developer.Name = "新开发商";
            game.Arguments = "-window";
            game.BoxArtPath = TestGames.MakeImage(game.DirectoryPath);

            Assert.True(TestGames.Controller.UpdateGame(game).IsSuccess);

            Game loaded = TestGames.Load(installID);
            // Editing must not change the kind of game: it is still loaded as LegacyGame.
            Assert.IsType<LegacyGame>(loaded);
            Assert.Equal("遗留已改", loaded.Name);
            Assert.Equal("新开发商", loaded.Developer.Name);
            Assert.Equal("-window", loaded.Arguments);
            // The chosen image is stored under the install ID rather than kept at the path it was
            // picked from.
            Assert.Equal(installID + ".png", Path.GetFileName(loaded.BoxArtPath));
            // 以已保存的图片再设置一次，图片仍在
            GameBoxArtDepotFactory.Product.SetBoxArt(installID, false, loaded.BoxArtPath);
            Assert.True(File.Exists(loaded.BoxArtPath));
        }

        [Fact]
        public void ModifiedAbandonedGameRewritesItsGdf()
        {
            Game game = TestGames.AddGame("丢失修改");
            TestGames.Unregister(game);
            Game abandoned = TestGames.Load(game.InstallID);
            abandoned.Genre = "模拟";

            // UpdateGame accepts an AbandonGame and writes the new genre back to its GDF.
            Assert.True(TestGames.Controller.UpdateGame(abandoned).IsSuccess);

            Assert.Equal("模拟", TestGames.Load(game.InstallID).Genre);
            // 残留的启动项从游戏自己的用户范围中删除
            Assert.Equal(string.Empty, GameTaskDepotFactory.Product.Open(game.InstallID, false).GetPrimaryPlayTask().ExecutablePath);
        }

        [Fact]
        public void ResetBoxArtLeavesTheGameWithout()
        {
            Game game = TestGames.NewGame("重设图片");
            game.BoxArtPath = TestGames.MakeImage(game.DirectoryPath);
            Assert.True(TestGames.Controller.AddGame(game).IsSuccess);
            BoxArtImage box = new BoxArtImage();
            PictureBox picture = box.Controls.OfType<PictureBox>().Single();
            box.ImageLocation = TestGames.Load(game.InstallID).BoxArtPath;
            // The wait ends once the PictureBox shows something other than its InitialImage, since
            // an image set through a location may load in the background.
            TestGames.WaitUntil(() => picture.Image != picture.InitialImage);
            Assert.NotNull(picture.Image);

            // The reset menu handler is raised directly; afterwards the control's ImageLocation is
            // copied into the game as its box art path.
            ViewTests.Raise(box, "mnuResetImage_Click", EventArgs.Empty);
            game.BoxArtPath = box.ImageLocation;

            Assert.Null(picture.Image);
            Assert.True(TestGames.Controller.UpdateGame(game).IsSuccess);
            // After the update the game reads back with an empty path, not null, meaning no box
            // art.
            Assert.Equal(string.Empty, TestGames.Load(game.InstallID).BoxArtPath);
        }

        [Fact]
        public void DeletedCustomGameLeavesNothingBehind()
        {
            Game game = TestGames.AddGame("删除自定义");

            Assert.True(TestGames.Controller.DeleteGame(game).IsSuccess);

            // Deleting removes the entry and the GDF, and TestGames.Find no longer returns the
            // game.
            Assert.Null(TestGames.OpenEntry(game.InstallID, false));
            Assert.False(File.Exists(game.GDFPath));
            Assert.Null(TestGames.Find(game.InstallID));
        }

        [Fact]
        public void DeletedLegacyGameForAllUsersLosesBoxArtAndTasks()
        {
            string installID = TestGames.RegisterLegacy("删除遗留", true);
            GameBoxArtDepotFactory.Product.SetBoxArt(installID, true, TestGames.MakeImage(TestGames.MakeGameFolder()));
            Game game = TestGames.Load(installID);

            Assert.True(TestGames.Controller.DeleteGame(game).IsSuccess);

            // The all-users flag is passed to each lookup because the game was registered for all
            // users; empty strings, not null, mean nothing is left.
            Assert.Null(TestGames.OpenEntry(installID, true));
            Assert.Equal(string.Empty, GameBoxArtDepotFactory.Product.GetBoxArtPath(installID, true));
            Assert.Equal(string.Empty, GameTaskDepotFactory.Product.Open(installID, true).GetPrimaryPlayTask().ExecutablePath);
        }

        [Fact]
        public void DeletedAbandonedGameLosesTasksGdfAndBackup()
        {
            Game game = TestGames.AddGame("删除丢失");
            TestGames.Unregister(game);
            Game abandoned = TestGames.Find(game.InstallID);

            Assert.True(TestGames.Controller.DeleteGame(abandoned).IsSuccess);

            // Deleting an abandoned game removes its GDF file and clears its play task.
            Assert.False(File.Exists(game.GDFPath));
            Assert.Equal(string.Empty, GameTaskDepotFactory.Product.Open(game.InstallID, false).GetPrimaryPlayTask().ExecutablePath);
            Assert.Null(TestGames.Find(game.InstallID));
        }

        [Fact]
        public void ReadOnlyEntriesRefuseChanges()
        {
            string thirdParty = TestGames.RegisterEntry("第三方只读", false, 1, 0, Guid.NewGuid().ToString("B"));
            string unknown = TestGames.RegisterEntry("未知只读", false, 9, 0, Guid.NewGuid().ToString("B"));

            // Both entries are refused with the same message for update and for delete; only the
            // message is checked, not that the entries remain.
            Assert.Equal("不支持该操作。", TestGames.Controller.UpdateGame(TestGames.Find(thirdParty)).Message);
            Assert.Equal("不支持该操作。", TestGames.Controller.DeleteGame(TestGames.Find(unknown)).Message);
        }
    }
}
