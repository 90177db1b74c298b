// GameManager.Tests
// ViewTests.cs
// 主窗口与其对话框、输入框：任务1、3、4、9、10、12与13在界面中的部分

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using GameManager.Model;
using GameManager.View;

namespace GameManager.Tests
{
    /// <summary>
    /// Drives the main window and dialogs the way a user would, by reading private fields and
    /// invoking private handlers through reflection.
    /// </summary>
    public class ViewTests
    {
        private static T Get<T>(object owner, string field)
        {
            // Reads a private instance field by its exact name. If the name does not match,
            // GetField returns null and the call throws.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// 如用户点击那样调用窗口的事件响应方法
        /// </summary>
        internal static object Raise(object owner, string handler, EventArgs e)
        {
            // DeclaredOnly requires the handler to be declared on the owner's own runtime type,
            // not inherited. The owner is passed as sender, so for OnKeyPress the override must be
            // declared on the text box class itself.
            return owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(owner, new object[] { owner, e });
        }

        /// <summary>
        /// 显示对话框，并在它显示后于界面线程上执行用户的操作；操作失败时关闭对话框，再抛出失败
        /// </summary>
        private static void ShowWith(Action show, Action action)
        {
            Exception failure = null;
            // This is a Forms timer, so Tick runs on this thread inside the message loop that show
            // starts. The action therefore runs while the dialog is open, about 100 ms after it is
            // shown.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // The timer is stopped first, so the action runs only once even if it takes longer
                // than the interval.
                timer.Stop();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // Closing the most recently opened form lets show return, so the failure is
                    // thrown here instead of the test waiting on an open dialog.
                    Application.OpenForms[Application.OpenForms.Count - 1].Close();
                }
            };
            timer.Start();
            show();
            if (failure != null)
            {
                throw failure;
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first: each control is yielded before its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        /// <summary>
        /// 在目录选择对话框中选中“Personal”（即HOME）并确定
        /// </summary>
        private static void ChooseHomeFolder()
        {
            // The folder dialog is taken to be the last form in OpenForms. The node is searched
            // among the first root node's children.
            Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
            TreeView tree = AllControls(dialog).OfType<TreeView>().Single();
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
            AllControls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void MainWindowListsGamesAndAddsOneFromTheForm()
        {
            Game listed = TestGames.AddGame("窗口中的游戏");
            string dir = TestGames.MakeGameFolder();
            using (MainForm form = new MainForm())
            {
                form.Show();
                GameTreeView tree = Get<GameTreeView>(form, "treGames");
                // The game is added before the form is created, so the tree loaded by Show must
                // already contain it.
                Assert.Contains(tree.GetGames(), g => g.InstallID == listed.InstallID);

                Raise(form, "btnAdd_Click", EventArgs.Empty);
                Get<TextBox>(form, "txtName").Text = "窗口添加";
                Get<TextBox>(form, "txtDirectory").Text = dir;
                Get<TextBox>(form, "txtExecutable").Text = Path.Combine(dir, "game.exe");
                // This enters add mode, fills only name, directory and executable, and confirms as
                // a user would. The tree then selects the new node, whose Tag is the Game.
                Raise(form, "btnOk_Click", EventArgs.Empty);

                Game added = (Game)tree.SelectedNode.Tag;
                Assert.Equal("窗口添加", added.Name);
                Assert.IsType<CustomGame>(TestGames.Find(added.InstallID));
            }
        }

        [Fact]
        public void ModifyingTheScopeMovesTheNodeToTheOtherFolder()
        {
            Game game = TestGames.AddGame("换目录");
            using (MainForm form = new MainForm())
            {
                form.Show();
                GameTreeView tree = Get<GameTreeView>(form, "treGames");
                // Top-level nodes are folders that group games, so the game's node is searched
                // among their children.
                TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>())
                                    .Single(n => ((Game)n.Tag).InstallID == game.InstallID);
                tree.SelectedNode = node;

                Raise(form, "btnModify_Click", EventArgs.Empty);
                Get<TextBox>(form, "txtName").Text = "已换目录";
                Get<CheckBox>(form, "chkForAllUsers").Checked = true;
                Raise(form, "btnOk_Click", EventArgs.Empty);

                Assert.Equal("已换目录", tree.SelectedNode.Text);
                // Switching to all users must move the node under the first top-level folder, and
                // the stored game must be all-users.
                Assert.Same(tree.Nodes[0], tree.SelectedNode.Parent);
                Assert.True(TestGames.Find(((Game)tree.SelectedNode.Tag).InstallID).ForAllUsers);
            }
        }

        [Fact]
        public void ChosenGameFolderIsTakenAndTheWorkingFolderFollowsWhileEqual()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            using (MainForm form = new MainForm())
            {
                form.Show();
                Raise(form, "btnAdd_Click", EventArgs.Empty);
                TextBox directory = Get<TextBox>(form, "txtDirectory");
                TextBox workDir = Get<TextBox>(form, "txtWorkDir");

                // On the first choice both fields are empty and equal, so the working folder
                // follows the chosen folder.
                ShowWith(() => Raise(form, "btnExpDirectory_Click", EventArgs.Empty), ChooseHomeFolder);
                Assert.Equal(home, directory.Text);
                Assert.Equal(home, workDir.Text);

                // Once the working folder differs from the game folder, choosing a folder again
                // must leave it alone.
                workDir.Text = "/tmp";
                ShowWith(() => Raise(form, "btnExpDirectory_Click", EventArgs.Empty), ChooseHomeFolder);
                Assert.Equal("/tmp", workDir.Text);
            }
        }

        [Fact]
        public void DescriptorDialogGivesTheCheckedDescriptorsAsANewList()
        {
            RatingDescriptor violence = RatingSystem.FindDescriptor("{BE562A5F-2A80-4c28-9752-74C696E2ABAF}");
            RatingDescriptor sexualThemes = RatingSystem.FindDescriptor("{67987CC4-6B79-4c6b-B3F0-3B6D8677BBEC}");
            List<RatingDescriptor> current = new List<RatingDescriptor> { violence };
            using (SelectRatingDescriptorDialog dlg = new SelectRatingDescriptorDialog(TestGames.Controller))
            {
                dlg.Descriptors = current;
                CheckedListBox list = Get<CheckedListBox>(dlg, "lstDescriptors");
                // The list shows one item for each descriptor in the rating system.
                Assert.Equal(RatingSystem.Descriptors.Count(), list.Items.Count);
                DialogResult result = DialogResult.None;
                ShowWith(() => result = dlg.ShowDialog(), () =>
                {
                    // The item is found by the descriptor object itself, so the list holds
                    // RatingDescriptor instances.
                    list.SetItemChecked(list.Items.IndexOf(sexualThemes), true);
                    Get<Button>(dlg, "btnOk").PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                // Clearing the list that was passed in must not change dlg.Descriptors, which
                // shows the dialog returns a new list. The expected order puts the newly checked
                // descriptor first.
                current.Clear();
                Assert.Equal(new[] { sexualThemes, violence }, dlg.Descriptors);
            }
        }

        [Fact]
        public void HelpWindowOpensAndCloses()
        {
            using (HelpForm form = new HelpForm())
            {
                ShowWith(() => form.ShowDialog(), () => Get<Button>(form, "btnClose").PerformClick());
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void VersionBoxReadsAndWritesTheFourParts()
        {
            VersionTextBox box = new VersionTextBox();
            box.SetValue(1, 2, 3, 4);
            Assert.Equal("1.2.3.4", box.Text);

            box.Text = "5.6.x";

            // In "5.6.x" the unreadable third part and the missing fourth part both read as 0.
            Assert.Equal(new ushort[] { 5, 6, 0, 0 }, new[] { box.Major, box.Minor, box.Revision, box.Build });
        }

        [Fact]
        public void ScoreBoxTakesDigitsAndOnePointClampsAndClears()
        {
            PerformanceRatingMarkTextBox box = new PerformanceRatingMarkTextBox();
            // A key counts as refused when the handler marks it Handled.
            Func<char, bool> refused = c =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                Raise(box, "OnKeyPress", e);
                return e.Handled;
            };

            Assert.True(refused('a'));
            Assert.False(refused('5'));
            Assert.False(refused('.'));
            // The first point is accepted but a second one is refused, so a value holds at most
            // one point.
            Assert.True(refused('.'));

            box.Value = 9.5;
            // 9.5 is above the allowed range and is clamped to 7.9, while 0 clears the text
            // instead of showing a number.
            Assert.Equal("7.9", box.Text);
            box.Value = 0;
            Assert.Equal(string.Empty, box.Text);
        }
    }
}
