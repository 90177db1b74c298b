/*
 * Drives a wizard over a set of games. The first page picks recovery or upgrade, and Next then
 * builds the matching guide process and shows its current page. Later Next and Previous presses
 * step that process, and stepping back past its first page returns to the choice page and resets
 * the title. Finish and Cancel only set the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GameManager.Model;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 批量操作向导窗口,用于批量恢复和批量升级游戏的操作.
    /// </summary>
    public class BatchGuideForm : GuideForm
    {
        public BatchGuideForm(IEnumerable<Game> games)
        {
            InitializeComponent();

            // The games are kept as given and handed to whichever process is created later.
            m_games = games;
        }

        #region 窗体加载和关闭响应方法
        private void BatchGuideForm_Load(object sender, EventArgs e)
        {
            // A new choice page is built on each load and kept, so Previous and Next can tell when
            // the wizard is back at its start.
            m_branchPage = new BranchPage();
            Page = m_branchPage;
        }

        private void BatchGuideForm_Cancel(object sender, GuideEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BatchGuideForm_Finish(object sender, GuideEventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        #endregion // 窗体加载和关闭响应方法

        #region 箭头响应方法
        /// <summary>
        /// 后退箭头响应函数.
        /// </summary>
        /// <param name="sender">响应对象.</param>
        /// <param name="e">响应对象的附加信息.</param>
        private void BatchGuideForm_Previous(object sender, GuideEventArgs e)
        {
            if (Page == m_branchPage)
            {
                // 在第一页,不做任何处理.
                return;
            }

            // StepBackward returns false when the process has no earlier page, for example on its
            // first page, and that sends the user back to the choice page.
            bool hasPrevious = m_guideProcess.StepBackward();
            if (hasPrevious)
            {
                // 切换到之前的向导页
                Page = m_guideProcess.CurrentPage;
            }
            else
            {
                Page = m_branchPage;

                // The title is reset because choosing an operation replaced it.
                labTitle.Text = "向导";
            }
        }

        /// <summary>
        /// 前进箭头响应函数.
        /// </summary>
        /// <param name="sender">响应对象.</param>
        /// <param name="e">响应对象的附加信息.</param>
        private void BatchGuideForm_Next(object sender, GuideEventArgs e)
        {
            // Leaving the choice page builds a new process every time, so going back and then
            // forward again restarts the chosen operation with the games given to the constructor.
            if (Page == m_branchPage)
            {
                // 在第一页,需要初始化向导窗口
                switch(m_branchPage.Choice)
                {
                case BranchPage.Operation.Recovery:
                    m_guideProcess = new RecoveryProcess(m_games);
                    labTitle.Text = "批量恢复游戏";
                    break;
                case BranchPage.Operation.Upgrade:
                    m_guideProcess = new UpgradeProcess(m_games);
                    labTitle.Text = "批量升级游戏";
                    break;
                default:
                    m_guideProcess = null;
                    break;
                }
                
                Page = m_guideProcess.CurrentPage;
                return;
            }

            // When StepForward returns false, the current page stays on screen.
            bool hasNext = m_guideProcess.StepForward();
            if (hasNext)
            {
                // 切换到下一向导页
                Page = m_guideProcess.CurrentPage;
            }
        }
        #endregion // 箭头响应方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchGuideForm));
            this.panel = new System.Windows.Forms.Panel();
            this.title = new System.Windows.Forms.Panel();
            this.labTitle = new System.Windows.Forms.Label();
            this.title.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Location = new System.Drawing.Point(0, 48);
            this.pagePanel.Size = new System.Drawing.Size(494, 323);
            // 
            // panel
            // 
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 48);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(494, 323);
            this.panel.TabIndex = 0;
            // 
            // title
            // 
            this.title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.title.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("title.BackgroundImage")));
            this.title.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.title.Controls.Add(this.labTitle);
            this.title.Dock = System.Windows.Forms.DockStyle.Top;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(494, 48);
            this.title.TabIndex = 0;
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.Location = new System.Drawing.Point(47, 20);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(31, 12);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "向导";
            // 
            // BatchGuideForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 422);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchGuideForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Next += new System.EventHandler<GameManager.View.Guide.GuideEventArgs>(this.BatchGuideForm_Next);
            this.Previous += new System.EventHandler<GameManager.View.Guide.GuideEventArgs>(this.BatchGuideForm_Previous);
            this.Finish += new System.EventHandler<GameManager.View.Guide.GuideEventArgs>(this.BatchGuideForm_Finish);
            this.Cancel += new System.EventHandler<GameManager.View.Guide.GuideEventArgs>(this.BatchGuideForm_Cancel);
            this.Load += new System.EventHandler(this.BatchGuideForm_Load);
            this.Controls.SetChildIndex(this.title, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.pagePanel, 0);
            this.title.ResumeLayout(false);
            this.title.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel title;
        private System.Windows.Forms.Label labTitle;
        #endregion // 控件初始化

        #region 私有成员
        /// <summary>
        /// 需要批量操作的游戏
        /// </summary>
        private IEnumerable<Game> m_games;

        /// <summary>
        /// 选择批量操作类型的分支页
        /// </summary>
        private BranchPage m_branchPage;

        /// <summary>
        /// 当前进行的向导过程
        /// </summary>
        private GuideProcess m_guideProcess;
        #endregion // 私有成员
    }
}
