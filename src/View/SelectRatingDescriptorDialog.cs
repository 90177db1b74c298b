// GameManager
// SelectRatingDescriptorDialog.cs
// 选择分级描述对话框

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GameManager.Controller;
using GameManager.Model;

namespace GameManager.View
{
    /// <summary>
    /// 选择分级描述的对话框,列出所有的分级描述供用户勾选.
    /// </summary>
    public class SelectRatingDescriptorDialog : Form
    {
        /// <summary>
        /// Every descriptor the controller knows is listed, in its order; descriptors sharing a
        /// text under different IDs each get a row.
        /// </summary>
        /// <param name="controller">提供分级描述的控制器</param>
        public SelectRatingDescriptorDialog(GameManageController controller)
        {
            // InitializeComponent must run first because it creates lstDescriptors, which the loop
            // fills; a null controller throws before any row is added.
            InitializeComponent();

            foreach (RatingDescriptor descriptor in controller.GetRatingDescriptors())
            {
                lstDescriptors.Items.Add(descriptor);
            }
        }

        #region 公开方法
        /// <summary>
        /// 获取或设置勾选的分级描述
        /// </summary>
        /// <remarks>
        /// 设置时按ID勾选列出的描述;获取时返回勾选的描述的新列表,与设置时传入的列表无关.
        /// </remarks>
        public IEnumerable<RatingDescriptor> Descriptors
        {
            get
            {
                // Reads the live check marks, so the result reflects the user's clicks since the
                // last set; order follows the rows.
                List<RatingDescriptor> descriptors = new List<RatingDescriptor>();
                foreach (RatingDescriptor descriptor in lstDescriptors.CheckedItems)
                {
                    descriptors.Add(descriptor);
                }
                return descriptors;
            }
            set
            {
                // Every row is set, checked or not, so rows whose ID isn't in value get unchecked
                // and an empty value clears all marks; one entry in value checks every row
                // carrying its ID.
                for (int index = 0; index != lstDescriptors.Items.Count; ++index)
                {
                    RatingDescriptor descriptor = (RatingDescriptor)lstDescriptors.Items[index];
                    // ContainsID walks value once per row, so value is enumerated Items.Count
                    // times and has to give the same items each time.
                    lstDescriptors.SetItemChecked(index, ContainsID(value, descriptor.ID));
                }
            }
        }
        #endregion // 公开方法

        #region 私有方法
        /// <summary>
        /// 判断分级描述中是否有指定ID的描述
        /// </summary>
        /// <param name="descriptors">分级描述</param>
        /// <param name="id">分级描述的ID</param>
        private static bool ContainsID(IEnumerable<RatingDescriptor> descriptors, string id)
        {
            // Null entries are skipped; String.Compare treats two nulls as equal, so a null id
            // matches an entry whose ID is null.
            foreach (RatingDescriptor descriptor in descriptors)
            {
                // IDs are GUID strings, compared ignoring case as RatingSystem.FindDescriptor does.
                if (descriptor != null && String.Compare(descriptor.ID, id, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion // 私有方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk returns DialogResult.OK and is the AcceptButton, btnCancel returns Cancel and is
        /// the CancelButton; Descriptors reads the check marks the same way whichever closed the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.labRemark = new System.Windows.Forms.Label();
            this.lstDescriptors = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(12, 12);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(137, 12);
            this.labRemark.TabIndex = 0;
            this.labRemark.Text = "请选择游戏的分级描述：";
            // 
            // lstDescriptors
            // 
            this.lstDescriptors.CheckOnClick = true;
            this.lstDescriptors.FormattingEnabled = true;
            this.lstDescriptors.IntegralHeight = false;
            this.lstDescriptors.Location = new System.Drawing.Point(14, 32);
            this.lstDescriptors.Name = "lstDescriptors";
            this.lstDescriptors.Size = new System.Drawing.Size(266, 320);
            this.lstDescriptors.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(124, 364);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectRatingDescriptorDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 399);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstDescriptors);
            this.Controls.Add(this.labRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectRatingDescriptorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择分级描述";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.CheckedListBox lstDescriptors;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        #endregion // 控件初始化
    }
}
