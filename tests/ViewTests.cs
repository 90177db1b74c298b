// GameManager.Tests
// ViewTests.cs
// 主窗口与其对话框、输入框：任务1、3、4、9、10与13在界面中的部分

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
    public class ViewTests
    {
        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// 如用户点击那样调用窗口的事件响应方法
        /// </summary>
        private static object Raise(object owner, string handler, EventArgs e)
        {
            return owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(owner, new object[] { owner, e });
        }

        /// <summary>
        /// 对话框显示后在界面线程上执行用户的操作
        /// </summary>
        private static void WhenShown(Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) => { timer.Stop(); action(); };
            timer.Start();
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
                Assert.Contains(tree.GetGames(), g => g.InstallID == listed.InstallID);

                Raise(form, "btnAdd_Click", EventArgs.Empty);
                Get<TextBox>(form, "txtName").Text = "窗口添加";
                Get<TextBox>(form, "txtDirectory").Text = dir;
                Get<TextBox>(form, "txtExecutable").Text = Path.Combine(dir, "game.exe");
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
                TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>())
                                    .Single(n => ((Game)n.Tag).InstallID == game.InstallID);
                tree.SelectedNode = node;

                Raise(form, "btnModify_Click", EventArgs.Empty);
                Get<TextBox>(form, "txtName").Text = "已换目录";
                Get<CheckBox>(form, "chkForAllUsers").Checked = true;
                Raise(form, "btnOk_Click", EventArgs.Empty);

                Assert.Equal("已换目录", tree.SelectedNode.Text);
                Assert.Same(tree.Nodes[0], tree.SelectedNode.Parent);
                Assert.True(TestGames.Find(((Game)tree.SelectedNode.Tag).InstallID).ForAllUsers);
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
                Assert.Equal(RatingSystem.Descriptors.Count(), list.Items.Count);
                WhenShown(() =>
                {
                    list.SetItemChecked(list.Items.IndexOf(sexualThemes), true);
                    Get<Button>(dlg, "btnOk").PerformClick();
                });

                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                current.Clear();
                Assert.Equal(new[] { sexualThemes, violence }, dlg.Descriptors);
            }
        }

        [Fact]
        public void HelpWindowOpensAndCloses()
        {
            using (HelpForm form = new HelpForm())
            {
                WhenShown(() => Get<Button>(form, "btnClose").PerformClick());
                form.ShowDialog();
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

            Assert.Equal(new ushort[] { 5, 6, 0, 0 }, new[] { box.Major, box.Minor, box.Revision, box.Build });
        }

        [Fact]
        public void ScoreBoxTakesDigitsAndOnePointClampsAndClears()
        {
            PerformanceRatingMarkTextBox box = new PerformanceRatingMarkTextBox();
            Func<char, bool> refused = c =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                Raise(box, "OnKeyPress", e);
                return e.Handled;
            };

            Assert.True(refused('a'));
            Assert.False(refused('5'));
            Assert.False(refused('.'));
            Assert.True(refused('.'));

            box.Value = 9.5;
            Assert.Equal("7.9", box.Text);
            box.Value = 0;
            Assert.Equal(string.Empty, box.Text);
        }
    }
}
