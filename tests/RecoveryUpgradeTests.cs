// GameManager.Tests
// RecoveryUpgradeTests.cs
// 任务6～8：恢复丢失的游戏、升级旧版本游戏，以及批量恢复与批量升级

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using GameManager.Controller;
using GameManager.Model;
using GameManager.Model.Backup;
using GameManager.View.Guide;

namespace GameManager.Tests
{
    /// <summary>
    /// Recovery of abandoned games, upgrade of old-version games, the batch transactions that run
    /// them, and cancelling a batch from the wizard.
    /// </summary>
    public class RecoveryUpgradeTests
    {
        /// <summary>
        /// The publisher is set so the recovery test can check that data survives unregistering.
        /// The cast throws if the game comes back listed as any kind other than abandoned.
        /// </summary>
        private static AbandonGame MakeAbandoned(string name)
        {
            Game game = TestGames.NewGame(name);
            game.Publisher.Name = "发行商";
            Assert.True(TestGames.Controller.AddGame(game).IsSuccess);
            TestGames.Unregister(game);
            return (AbandonGame)TestGames.Find(game.InstallID);
        }

        [Fact]
        public void RecoveredGameIsRegisteredAndTheAbandonedOneCleanedUp()
        {
            AbandonGame abandoned = MakeAbandoned("恢复");
            // The GDF path is kept before recovery because the test then checks that this file has
            // been deleted.
            string oldGdf = abandoned.GDFPath;

            CustomGame result;
            OperationResult op = TestGames.Controller.RecoveryGame(abandoned, out result);

            Assert.True(op.IsSuccess, op.Message);
            Assert.False(File.Exists(oldGdf));
            Assert.Null(GameBackupDepotFactory.Product.Find(abandoned.InstallID));
            // Load re-reads the game from the stored data through LoadGameInfo, so name and
            // publisher are checked there and not on the returned object.
            Game recovered = TestGames.Load(result.InstallID);
            Assert.IsType<CustomGame>(recovered);
            Assert.Equal("恢复", recovered.Name);
            Assert.Equal("发行商", recovered.Publisher.Name);
        }

        [Fact]
        public void UpgradedGameTakesItsRatingFromTheTableAndReplacesTheOldEntry()
        {
            string installID = TestGames.RegisterOldVersion("升级");
            OldVersionGame old = (OldVersionGame)TestGames.Find(installID);

            CustomGame result;
            OperationResult op = TestGames.Controller.UpgradeGame(old, out result);

            Assert.True(op.IsSuccess, op.Message);
            // OpenEntry returning null shows the old registry entry was removed and not left
            // beside the new one.
            Assert.Null(TestGames.OpenEntry(installID, false));
            Game upgraded = TestGames.Load(result.InstallID);
            Assert.IsType<CustomGame>(upgraded);
            // The level and the two descriptors, in this order, come from the rating table for the
            // fixed GameID that RegisterOldVersion writes. The developer name comes from the
            // registry's DeveloperName value.
            Assert.Same(RatingSystem.EveryOne, upgraded.Rating.Level);
            Assert.Equal(new[] { "恶作剧", "轻度暴力" }, upgraded.Rating.Descriptors.Select(d => d.Text));
            Assert.Equal("老开发商", upgraded.Developer.Name);
        }

        /// <summary>
        /// 如ExecutionPage那样在界面线程上运行批量事务，收集每一项的结果；start不为null时由它开始事务
        /// </summary>
        private static List<BatchEventArgs<T, CustomGame>> Run<T>(BatchTransaction<T, CustomGame> transaction, IEnumerable<T> games, Action start = null)
            where T : Game
        {
            // A WindowsFormsSynchronizationContext is installed so the transaction runs under the
            // same kind of context as on the UI thread. The previous context is put back
            // afterwards.
            SynchronizationContext oldContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var results = new List<BatchEventArgs<T, CustomGame>>();
            bool finished = false;
            // Handlers are attached before TargetGames is set and before the start, so no event
            // raised during the run is missed.
            transaction.FinishSingle += (sender, e) => results.Add(e);
            transaction.FinishAll += (sender, e) => finished = true;
            transaction.TargetGames = games;
            (start ?? transaction.Execute)();
            // WaitUntil pumps messages, so callbacks posted to this thread can run and set
            // finished. It fails after about a minute.
            TestGames.WaitUntil(() => finished);
            SynchronizationContext.SetSynchronizationContext(oldContext);
            return results;
        }

        [Fact]
        public void BatchRecoveryReportsEachGame()
        {
            var games = new[] { MakeAbandoned("批量一"), MakeAbandoned("批量二") };

            var results = Run(new BatchRecoveryTransaction(), games);

            // Results must arrive one per game and in the same order as the input.
            Assert.Equal(games, results.Select(r => r.Target));
            Assert.All(results, r => Assert.True(r.IsSuccess, r.Message));
            Assert.All(results, r => Assert.IsType<CustomGame>(TestGames.Find(r.Result.InstallID)));
        }

        [Fact]
        public void BatchUpgradeReportsAFailureAndGoesOn()
        {
            var games = new[] { (OldVersionGame)TestGames.Find(TestGames.RegisterOldVersion("批量升级坏")),
                                (OldVersionGame)TestGames.Find(TestGames.RegisterOldVersion("批量升级好")) };
            // Deleting the first game's folder makes its validation fail. The failure must be
            // reported with a null Result, its registry entry must be kept, and the second game
            // must still be upgraded.
            Directory.Delete(games[0].DirectoryPath, true);

            var results = Run(new BatchUpgradeTransaction(), games);

            Assert.Equal(2, results.Count);
            Assert.False(results[0].IsSuccess);
            Assert.StartsWith("游戏信息验证错误。", results[0].Message);
            Assert.Null(results[0].Result);
            Assert.NotNull(TestGames.OpenEntry(games[0].InstallID, false));
            Assert.True(results[1].IsSuccess, results[1].Message);
        }

        [Fact]
        public void ClosingTheWizardDuringABatchStopsAfterTheCurrentGame()
        {
            // Eight games keep the batch running long enough for the close request to arrive
            // before it ends.
            var games = Enumerable.Range(1, 8).Select(i => MakeAbandoned("取消" + i)).ToArray();
            var transaction = new BatchRecoveryTransaction();
            var page = new ExecutionPage<AbandonGame, CustomGame>();
            page.Games = games;
            page.Transaction = transaction;
            using (GuideForm wizard = new GuideForm())
            {
                wizard.Page = page;
                // 执行页载入时开始批量恢复，随即关闭窗口，如同点击“取消”
                page.Load += (sender, e) => wizard.Close();

                // Showing the wizard loads the execution page, which starts the batch, and the
                // Load handler then asks the window to close.
                var results = Run(transaction, games, wizard.Show);

                // The first close request must not hide the window while the batch runs. Fewer
                // results than games shows it stopped early, and every game after the last
                // reported one must still be abandoned.
                Assert.True(wizard.Visible);
                Assert.True(results.Count < games.Length);
                Assert.All(games.Skip(results.Count), g => Assert.IsType<AbandonGame>(TestGames.Find(g.InstallID)));
                // Once the batch has stopped, a second Close does hide the window.
                wizard.Close();
                Assert.False(wizard.Visible);
            }
        }
    }
}
