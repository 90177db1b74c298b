// GameManager
// ExecutionListView.cs
// 批量操作结果列表

using System.Windows.Forms;

using GameManager.Model;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 批量操作结果列表,每行显示一个游戏和它的操作结果.
    /// </summary>
    public class ExecutionListView : ListView
    {
        #region 公开类型
        /// <summary>
        /// 行的图标,值为图标在小图标列表中的序号.
        /// </summary>
        public enum ItemIcon
        {
            /// <summary>
            /// 正在操作
            /// </summary>
            Current = 0,
            /// <summary>
            /// 操作成功
            /// </summary>
            Done = 1,
            /// <summary>
            /// 操作失败
            /// </summary>
            Fail = 2,
            /// <summary>
            /// 操作被取消
            /// </summary>
            Interrupt = 3,
        }
        #endregion // 公开类型

        /// <summary>
        /// The view mode and row selection are left to the form that holds the list.
        /// </summary>
        public ExecutionListView()
        {
            InitializeComponent();
        }

        #region 公开方法
        /// <summary>
        /// 添加一行,显示游戏的名称,结果为空.
        /// </summary>
        /// <param name="game">需要显示的游戏</param>
        public void AddItem(Game game)
        {
            // The empty result sub-item is added so every row has the column 1 that UpdateItem
            // writes through SubItems[1].
            ListViewItem item = new ListViewItem(game.GetDisplayName());
            item.SubItems.Add(string.Empty);
            Items.Add(item);
        }

        /// <summary>
        /// 更新一行的图标和结果.
        /// </summary>
        /// <param name="index">行的序号</param>
        /// <param name="icon">行的图标</param>
        /// <param name="message">结果文字</param>
        /// <param name="ensureVisible">是否滚动到这一行</param>
        public void UpdateItem(int index, ItemIcon icon, string message, bool ensureVisible)
        {
            // index counts rows in the order AddItem added them; an index outside 0 to Count-1
            // throws ArgumentOutOfRangeException.
            ListViewItem item = Items[index];
            // The enum value is the image's position in imgIcons, e.g. Fail (2) shows the third
            // image added, the Error icon.
            item.ImageIndex = (int)icon;
            item.SubItems[1].Text = message;

            if (ensureVisible)
            {
                // Scrolls only when the row is out of view, which lets a batch keep the row being
                // worked on visible.
                item.EnsureVisible();
            }
        }
        #endregion // 公开方法

        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            // components owns imgIcons, so disposing it also releases the image list.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ItemIcon values depend on the order in which the four images are added below;
        /// reordering them changes which icon each result shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.colGame = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.imgIcons = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // colGame
            // 
            this.colGame.Text = "游戏";
            this.colGame.Width = 180;
            // 
            // colResult
            // 
            this.colResult.Text = "结果";
            this.colResult.Width = 250;
            // 
            // imgIcons
            // 
            // Stock system icons in ItemIcon order; the program ships no art of its own.
            this.imgIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imgIcons.Images.Add(System.Drawing.SystemIcons.Application);
            this.imgIcons.Images.Add(System.Drawing.SystemIcons.Information);
            this.imgIcons.Images.Add(System.Drawing.SystemIcons.Error);
            this.imgIcons.Images.Add(System.Drawing.SystemIcons.Warning);
            // 
            // ExecutionListView
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGame,
            this.colResult});
            this.SmallImageList = this.imgIcons;
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColumnHeader colGame;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.ImageList imgIcons;
        #endregion // 控件初始化
    }
}
