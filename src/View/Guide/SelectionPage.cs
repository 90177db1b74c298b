// GameManager
// SelectionPage.cs
// 选择游戏页

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GameManager.Model;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 选择游戏页,列出指定类型的游戏供用户勾选需要批量操作的游戏.
    /// </summary>
    /// <typeparam name="T">可以选择的游戏类型</typeparam>
    public class SelectionPage<T> : GuidePage where T : Game
    {
        /// <summary>
        /// InitializeComponent sets HasFinishButton to false, so this page offers Previous, Next
        /// and Cancel; it also wires lstGames_ItemCheck and the Load handler.
        /// </summary>
        public SelectionPage()
        {
            InitializeComponent();
        }

        #region 公开方法
        /// <summary>
        /// 获取或设置当前进行的操作类型的说明文字
        /// </summary>
        public string OperationText
        {
            // Only SelectionPage_Load reads this, so it has to be set before the page first loads;
            // later changes don't reach the label.
            get;
            set;
        }

        /// <summary>
        /// 设置可供选择的游戏,只列出其中类型为T的游戏,全部勾选.
        /// </summary>
        public IEnumerable<Game> Games
        {
            // Unlike lstGames_ItemCheck, this setter doesn't call Form.RefreshView, so the new
            // EnableNextButton shows only once the wizard next refreshes.
            set
            {
                // Clearing first makes each assignment replace the list instead of adding to it;
                // an empty sequence leaves the list empty and Next off.
                lstGames.Items.Clear();
                foreach (Game game in value)
                {
                    // Games of a class derived from T pass this test too.
                    if (game is T)
                    {
                        // The list shows Game.ToString(), which is the display name.
                        lstGames.Items.Add(game, true);
                    }
                }

                // The execution page needs at least one game, so with none listed Next is off.
                EnableNextButton = lstGames.CheckedItems.Count > 0;
            }
        }

        /// <summary>
        /// 获取勾选的游戏,按列表中的顺序.
        /// </summary>
        public IEnumerable<T> SelectedGames
        {
            get
            {
                List<T> games = new List<T>();
                // The cast to T can't fail because only T items are ever added; the result is a
                // new list, so later check changes don't alter it.
                foreach (T game in lstGames.CheckedItems)
                {
                    games.Add(game);
                }
                return games;
            }
        }
        #endregion // 公开方法

        #region 控件事件响应方法
        private void SelectionPage_Load(object sender, EventArgs e)
        {
            // With OperationText set to X the label reads 请选择需要X的游戏：; a null OperationText is
            // formatted as empty text.
            labRemark.Text = String.Format("请选择需要{0}的游戏：", OperationText);
        }

        /// <summary>
        /// 勾选变化时的响应函数,至少勾选一个游戏时“下一步”才可用.
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void lstGames_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the change, so CheckedItems still has the old state.
            int checkedCount = lstGames.CheckedItems.Count;
            // Example: with two games checked and one being unchecked, 2 - 1 = 1, so Next stays
            // on; unchecking the last one gives 1 - 1 = 0 and turns Next off.
            if (e.CurrentValue == CheckState.Checked)
            {
                --checkedCount;
            }
            if (e.NewValue == CheckState.Checked)
            {
                ++checkedCount;
            }

            EnableNextButton = checkedCount > 0;
            // Form stays null until GuideForm sets it, and until then only the flag changes.
            if (Form != null)
            {
                Form.RefreshView();
            }
        }
        #endregion // 控件事件响应方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labRemark = new System.Windows.Forms.Label();
            this.lstGames = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(18, 20);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(125, 12);
            this.labRemark.TabIndex = 0;
            this.labRemark.Text = "请选择需要操作的游戏：";
            // 
            // lstGames
            // 
            this.lstGames.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstGames.CheckOnClick = true;
            this.lstGames.FormattingEnabled = true;
            this.lstGames.IntegralHeight = false;
            this.lstGames.Location = new System.Drawing.Point(20, 35);
            this.lstGames.Name = "lstGames";
            this.lstGames.Size = new System.Drawing.Size(454, 278);
            this.lstGames.TabIndex = 1;
            this.lstGames.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstGames_ItemCheck);
            // 
            // SelectionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstGames);
            this.Controls.Add(this.labRemark);
            this.HasFinishButton = false;
            this.Name = "SelectionPage";
            this.Padding = new System.Windows.Forms.Padding(15, 20, 10, 10);
            this.Size = new System.Drawing.Size(494, 323);
            this.Load += new System.EventHandler(this.SelectionPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.CheckedListBox lstGames;
        #endregion // 控件初始化
    }
}
