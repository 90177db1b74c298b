// GameManager
// GuideForm.cs
// 向导窗口

using System;
using System.Windows.Forms;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 向导窗口的基类,在页面区显示当前向导页,在底部提供“上一步”“下一步”“完成”“取消”按钮.
    /// </summary>
    /// <remarks>
    /// 按钮只触发相应的事件,翻页和关闭窗口由子类在事件响应方法中完成.
    /// </remarks>
    public class GuideForm : Form
    {
        /// <summary>
        /// pagePanel is created and added here, before a derived form's InitializeComponent
        /// places it.
        /// </summary>
        public GuideForm()
        {
            InitializeComponent();
        }

        #region 公开事件
        /// <summary>
        /// 点击“上一步”按钮时触发
        /// </summary>
        public event EventHandler<GuideEventArgs> Previous;

        /// <summary>
        /// 点击“下一步”按钮时触发
        /// </summary>
        public event EventHandler<GuideEventArgs> Next;

        /// <summary>
        /// 点击“完成”按钮时触发
        /// </summary>
        public event EventHandler<GuideEventArgs> Finish;

        /// <summary>
        /// 点击“取消”按钮且当前页允许取消时触发
        /// </summary>
        public event EventHandler<GuideEventArgs> Cancel;
        #endregion // 公开事件

        #region 公开方法
        /// <summary>
        /// 获取或设置当前显示的向导页
        /// </summary>
        public GuidePage Page
        {
            get { return m_page; }
            set
            {
                // The old page is only taken out, not disposed, since a process may show it again.
                pagePanel.Controls.Clear();

                // A null page empties the panel but leaves the buttons in their last state,
                // because RefreshView returns early when there is no page.
                m_page = value;
                if (m_page != null)
                {
                    // The page receives this form before it is shown.
                    m_page.Form = this;
                    // Fill stretches the page over pagePanel, whatever size a derived form gives
                    // that panel.
                    m_page.Dock = DockStyle.Fill;
                    pagePanel.Controls.Add(m_page);
                }

                // Buttons are refreshed only here and in explicit RefreshView calls, so a page
                // whose settings change later must have RefreshView called again.
                RefreshView();
            }
        }

        /// <summary>
        /// 按当前向导页的设置刷新各按钮的显示和可用状态.
        /// </summary>
        public void RefreshView()
        {
            if (m_page == null)
            {
                return;
            }

            // Previous, Next and Finish take their visibility from the page, and Next, Finish and
            // Cancel take their enabled state; nothing in this class disables Previous or hides
            // Cancel, so those two keep their defaults.
            btnPrevious.Visible = m_page.HasPreviousButton;
            btnNext.Visible = m_page.HasNextButton;
            btnFinish.Visible = m_page.HasFinishButton;

            btnNext.Enabled = m_page.EnableNextButton;
            btnFinish.Enabled = m_page.EnableFinishButton;
            btnCancel.Enabled = m_page.EnableCancelButton;
        }
        #endregion // 公开方法

        #region 控件事件响应方法
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            OnGuideEvent(Previous);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            OnGuideEvent(Next);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            OnGuideEvent(Finish);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A page may refuse, e.g. while a batch is still running.
            if (m_page != null && !m_page.OnCancel())
            {
                // Returning here keeps the form open and leaves the Cancel event unraised.
                return;
            }

            OnGuideEvent(Cancel);
        }

        /// <summary>
        /// 通过窗口关闭(标题栏按钮、Alt+F4、Close())视同点击“取消”:“取消”可用而当前页拒绝时,窗口保持打开.
        /// </summary>
        /// <remarks>
        /// Under Mono every close carries CloseReason.UserClosing, also the one after the Finish or
        /// Cancel handler set DialogResult, so the page is asked then too; a page that refuses 取消
        /// never reaches those handlers while 取消 is enabled.
        /// </remarks>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closes caused by Application.Exit or a Windows shutdown carry other reasons and are
            // not put to the page; while 取消 is disabled, no close is stopped here.
            if (e.CloseReason == CloseReason.UserClosing && btnCancel.Enabled && m_page != null && !m_page.OnCancel())
            {
                // A close stopped or allowed here never raises the Cancel event; only the button
                // raises it.
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
        #endregion // 控件事件响应方法

        #region 私有方法
        /// <summary>
        /// 以当前向导页触发事件
        /// </summary>
        /// <param name="handler">需要触发的事件</param>
        private void OnGuideEvent(EventHandler<GuideEventArgs> handler)
        {
            // With no subscriber the click does nothing, since this base class neither turns pages
            // nor closes the form.
            if (handler != null)
            {
                GuideEventArgs args = new GuideEventArgs();
                // The page current at click time, which is null if no page has been set.
                args.Page = m_page;
                // Handlers run synchronously; if one sets Page, args still holds the page that was
                // current at the click.
                handler(this, args);
            }
        }
        #endregion // 私有方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            // components is private and never assigned in this class, so it stays null and only
            // base.Dispose releases the controls.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 494 by 422 client area: pagePanel takes the top 371 pixels and buttonPanel
        /// docks to the bottom 51. The four buttons are anchored top-right, so they move with the
        /// right edge when the form widens.
        /// </summary>
        private void InitializeComponent()
        {
            this.pagePanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Location = new System.Drawing.Point(0, 0);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(494, 371);
            this.pagePanel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.btnPrevious);
            this.buttonPanel.Controls.Add(this.btnNext);
            this.buttonPanel.Controls.Add(this.btnFinish);
            this.buttonPanel.Controls.Add(this.btnCancel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 371);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(494, 51);
            this.buttonPanel.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.Location = new System.Drawing.Point(152, 14);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "上一步";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Location = new System.Drawing.Point(233, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFinish.Location = new System.Drawing.Point(320, 14);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 2;
            this.btnFinish.Text = "完成";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(407, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GuideForm
            // 
            // No AutoScaleMode here: the derived form sets it, and setting it in both would
            // scale these controls twice under Mono.
            this.ClientSize = new System.Drawing.Size(494, 422);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "GuideForm";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 显示当前向导页的区域,由子类确定位置和大小
        /// </summary>
        protected System.Windows.Forms.Panel pagePanel;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
        #endregion // 控件初始化

        #region 私有成员
        /// <summary>
        /// 当前显示的向导页
        /// </summary>
        private GuidePage m_page;
        #endregion // 私有成员
    }
}
