// GameManager
// HelpForm.cs
// 帮助窗口

using System.Windows.Forms;

namespace GameManager.View
{
    /// <summary>
    /// 帮助窗口,说明工具栏各按钮的用途.
    /// </summary>
    public class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
        }

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnClose is both AcceptButton and CancelButton and returns DialogResult.Cancel, so
        /// Enter, Esc and the button all close the shown dialog the same way.
        /// </summary>
        private void InitializeComponent()
        {
            this.labHelp = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labHelp
            // 
            this.labHelp.Location = new System.Drawing.Point(12, 12);
            this.labHelp.Name = "labHelp";
            this.labHelp.Size = new System.Drawing.Size(436, 300);
            this.labHelp.TabIndex = 0;
            this.labHelp.Text = "工具栏按钮：\r\n\r\n" +
                "添加游戏：清空右侧的游戏信息以填写新游戏，点击“确定”把游戏添加到游戏浏览器，点击“取消”放弃添加。\r\n\r\n" +
                "刷新：重新读取游戏列表。在游戏列表中按F5键也可以刷新。\r\n\r\n" +
                "向导：打开批量操作向导，批量恢复丢失的游戏，或批量升级旧版本的游戏。\r\n\r\n" +
                "帮助：显示本窗口。\r\n\r\n" +
                "修改：修改选中游戏的信息，点击“确定”保存，点击“取消”放弃修改。有的游戏不能修改。\r\n\r\n" +
                "删除：确认后删除选中的游戏。在游戏列表中按Delete键也可以删除。有的游戏不能删除。\r\n\r\n" +
                "恢复：选中丢失的游戏（已从游戏浏览器中消失，但留有备份）时出现，把它重新添加到游戏浏览器。\r\n\r\n" +
                "升级：选中旧版本的游戏时出现，把它升级为本程序管理的游戏。\r\n\r\n" +
                "添加或修改游戏时，带 * 的项目必须填写。";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(373, 320);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // HelpForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 355);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "帮助";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labHelp;
        private System.Windows.Forms.Button btnClose;
        #endregion // 控件初始化
    }
}
