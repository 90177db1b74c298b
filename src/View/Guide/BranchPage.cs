/*
 * A wizard page with two radio buttons for picking the batch operation. Choice reports Recovery
 * only when that button is checked, and reports Upgrade otherwise. The page hides its Finish and
 * Previous buttons, so Next is the only way forward.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 批量操作的分支定义,用于确定批量操作将进行后续的批量恢复还是批量升级操作.
    /// </summary>
    public class BranchPage : GuidePage
    {
        #region 公开类型
        /// <summary>
        /// 批量操作的类型.
        /// </summary>
        public enum Operation
        {
            /// <summary>
            /// 批量恢复丢失的游戏
            /// </summary>
            Recovery = 1,
            /// <summary>
            /// 批量升级旧版本的游戏
            /// </summary>
            Upgrade = 2,
        }
        #endregion // 公开类型

        public BranchPage()
        {
            InitializeComponent();
        }

        #region 公开方法
        /// <summary>
        /// 获取用户选择的批量操作类型
        /// </summary>
        public Operation Choice
        {
            get
            {
                // If neither button is checked, the result is Upgrade.
                if (radRecovery.Checked)
                {
                    return Operation.Recovery;
                }
                return Operation.Upgrade;
            }
        }
        #endregion // 公开方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labRemark = new System.Windows.Forms.Label();
            this.radRecovery = new System.Windows.Forms.RadioButton();
            this.radUpgrade = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(18, 20);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(125, 12);
            this.labRemark.TabIndex = 0;
            this.labRemark.Text = "请选择你需要的操作：";
            // 
            // radRecovery
            // 
            this.radRecovery.AutoSize = true;
            this.radRecovery.Location = new System.Drawing.Point(34, 46);
            this.radRecovery.Name = "radRecovery";
            this.radRecovery.Size = new System.Drawing.Size(131, 16);
            this.radRecovery.TabIndex = 1;
            this.radRecovery.TabStop = true;
            this.radRecovery.Text = "批量恢复丢失的游戏";
            this.radRecovery.UseVisualStyleBackColor = true;
            // 
            // radUpgrade
            // 
            this.radUpgrade.AutoSize = true;
            this.radUpgrade.Location = new System.Drawing.Point(34, 68);
            this.radUpgrade.Name = "radUpgrade";
            this.radUpgrade.Size = new System.Drawing.Size(143, 16);
            this.radUpgrade.TabIndex = 2;
            this.radUpgrade.TabStop = true;
            this.radUpgrade.Text = "批量升级旧版本的游戏";
            this.radUpgrade.UseVisualStyleBackColor = true;
            // 
            // BranchPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radUpgrade);
            this.Controls.Add(this.radRecovery);
            this.Controls.Add(this.labRemark);
            this.HasFinishButton = false;
            this.HasPreviousButton = false;
            this.Name = "BranchPage";
            this.Padding = new System.Windows.Forms.Padding(15, 20, 10, 10);
            this.Size = new System.Drawing.Size(420, 301);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.RadioButton radRecovery;
        private System.Windows.Forms.RadioButton radUpgrade;
        #endregion // 控件初始化
    }
}
