/*
 * Shows a batch run and its results. On load it lists every game, marks the first as current and
 * starts the transaction supplied by the owner. Each single-item finish marks the current row done
 * or failed with its message and moves the current marker on. The overall finish marks any
 * remaining rows as interrupted, writes a summary and swaps Cancel for Finish. Cancelling stops
 * the transaction and keeps the wizard open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using GameManager.Model;
using GameManager.Controller;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 开始批量操作页,用于显示批量操作过程和结果.
    /// </summary>
    public class ExecutionPage<TargetType, ResultType> : GuidePage where TargetType : Game
                                                                   where ResultType : Game
    {
        public ExecutionPage()
        {
            InitializeComponent();
        }

        #region 公开方法
        /// <summary>
        /// 需要操作的游戏
        /// </summary>
        public IEnumerable<TargetType> Games
        {
            // Games and Transaction can only be written, and both must be set before the page
            // loads, because the load handler reads both.
            set
            {
                m_games = value;
            }
        }

        /// <summary>
        /// 设置批量操作的交易
        /// </summary>
        public BatchTransaction<TargetType, ResultType> Transaction
        {
            set
            {
                m_transaction = value;
            }
        }

        /// <summary>
        /// 获取或设置当前进行的操作类型的说明文字
        /// </summary>
        public string OperationText
        {
            get;
            set;
        }
        #endregion // 公开方法

        #region 控件事件响应方法
        private void ExecutionPage_Load(object sender, EventArgs e)
        {
            // OperationText must also be set before load; it is used in this status line and again
            // in the final summary.
            labRemark.Text = String.Format("正在{0}游戏……", OperationText);

            foreach (TargetType game in m_games)
            {
                lstRecoveryList.AddItem(game);
            }
            // Execution starts from the load handler, after the list is filled, so every finish
            // event has a row to update.
            BeginExecution();
        }
        #endregion // 控件事件响应方法

        #region 批量操作交易事件响应方法
        /// <summary>
        /// 交易单项操作结束事件的响应函数，将处理结果反映到界面上。
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void m_transaction_FinishSingle(object sender, BatchEventArgs<TargetType, ResultType> e)
        {
            ListViewItem item = lstRecoveryList.Items[m_curItemIndex];

            // Results are matched to rows by position, so the transaction is expected to report
            // the games in the same order the list was filled.
            lstRecoveryList.UpdateItem(m_curItemIndex,
                                       e.IsSuccess ? ExecutionListView.ItemIcon.Done : ExecutionListView.ItemIcon.Fail,
                                       e.Message,
                                       true);
            // Once any item fails, the flag stays true for the rest of the run.
            m_hasError = m_hasError || !e.IsSuccess;
            
            ++m_curItemIndex;
            // After the last item, the index equals the row count and no row is marked current.
            // For example, with 3 games the third finish leaves the index at 3.
            if (m_curItemIndex < lstRecoveryList.Items.Count)
            {
                lstRecoveryList.UpdateItem(m_curItemIndex, ExecutionListView.ItemIcon.Current, String.Empty, true);
            }
        }

        /// <summary>
        /// 交易总操作结束事件的响应函数,将界面的“取消”按钮转化为“完成”按钮。
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void m_transaction_FinishAll(object sender, EventArgs e)
        {
            // Rows from the current index onward never received a result and are marked
            // interrupted. After a full run the index equals the count, so the loop does nothing.
            for (int itemIndex = m_curItemIndex; itemIndex != lstRecoveryList.Items.Count; ++itemIndex)
            {
                lstRecoveryList.UpdateItem(itemIndex, ExecutionListView.ItemIcon.Interrupt, "被取消。", false);
            }

            StringBuilder msgBuilder = new StringBuilder();
            // m_cancel is set only in OnCancel, so the summary reports a cancellation only when
            // the user asked for one.
            if (m_cancel)
            {
                msgBuilder.Append(String.Format("{0}过程已被取消。", OperationText));
            }
            else
            {
                msgBuilder.Append(String.Format("{0}过程已完成。", OperationText));
            }

            if (m_hasError)
            {
                msgBuilder.Append("有错误发生，详见“结果”一栏。");
            }

            labRemark.Text = msgBuilder.ToString();

            // 将取消按钮改为完成按钮
            EnableCancelButton = false;
            EnableFinishButton = true;

            // The form is refreshed so the changed buttons show up.
            Form.RefreshView();
        }
        #endregion // 批量操作交易事件响应方法

        #region 公开方法
        /// <summary>
        /// 取消操作响应方法
        /// </summary>
        /// <returns>阻止引导窗体的取消执行.</returns>
        public override bool OnCancel()
        {
            // Returning false keeps the wizard from closing, and m_cancel makes the later summary
            // report the run as cancelled.
            m_cancel = true;
            m_transaction.Stop();
            return false;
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
            this.lstRecoveryList = new ExecutionListView();
            this.SuspendLayout();
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.Location = new System.Drawing.Point(18, 20);
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size(101, 12);
            this.labRemark.TabIndex = 0;
            this.labRemark.Text = "正在操作游戏……";
            // 
            // lstRecoveryList
            // 
            this.lstRecoveryList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstRecoveryList.FullRowSelect = true;
            this.lstRecoveryList.Location = new System.Drawing.Point(20, 35);
            this.lstRecoveryList.Name = "lstRecoveryList";
            this.lstRecoveryList.Size = new System.Drawing.Size(476, 291);
            this.lstRecoveryList.TabIndex = 1;
            this.lstRecoveryList.UseCompatibleStateImageBehavior = false;
            this.lstRecoveryList.View = System.Windows.Forms.View.Details;
            // 
            // ExecutionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstRecoveryList);
            this.Controls.Add(this.labRemark);
            this.EnableFinishButton = false;
            this.HasNextButton = false;
            this.HasPreviousButton = false;
            this.Name = "ExecutionPage";
            this.Padding = new System.Windows.Forms.Padding(15, 20, 10, 10);
            this.Size = new System.Drawing.Size(509, 339);
            this.Load += new System.EventHandler(this.ExecutionPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labRemark;
        private ExecutionListView lstRecoveryList;
        #endregion // 控件初始化

        #region 私有方法
        /// <summary>
        /// 开始批量操作
        /// </summary>
        private void BeginExecution()
        {
            m_curItemIndex = 0;
            lstRecoveryList.UpdateItem(m_curItemIndex, ExecutionListView.ItemIcon.Current, String.Empty, false);
            // Handlers are attached before TargetGames is set and Execute runs, so events raised
            // during Execute reach this page.
            m_transaction.FinishAll += new EventHandler(m_transaction_FinishAll);
            m_transaction.FinishSingle += new EventHandler<BatchEventArgs<TargetType, ResultType>>(m_transaction_FinishSingle);

            m_transaction.TargetGames = m_games;
            m_transaction.Execute();
        }
        #endregion // 私有方法

        #region 私有成员
        /// <summary>
        /// 需要批量操作的游戏
        /// </summary>
        private IEnumerable<TargetType> m_games;

        /// <summary>
        /// 批量操作的交易
        /// </summary>
        private BatchTransaction<TargetType, ResultType> m_transaction;

        /// <summary>
        /// 当前操作的项数
        /// </summary>
        private int m_curItemIndex;

        /// <summary>
        /// 是否有错误发生
        /// </summary>
        private bool m_hasError;

        /// <summary>
        /// 说明批量操作过程是否被取消
        /// </summary>
        private bool m_cancel;
        #endregion // 私有成员
    }
}
