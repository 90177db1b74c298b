// GameManager
// GuidePage.cs
// 向导页

using System.Windows.Forms;

namespace GameManager.View.Guide
{
    /// <summary>
    /// 向导页的基类,说明向导窗口的各按钮在本页是否显示和是否可用.
    /// </summary>
    public class GuidePage : UserControl
    {
        /// <summary>
        /// Every button is shown and can be pressed unless the page says otherwise.
        /// </summary>
        public GuidePage()
        {
            HasPreviousButton = true;
            HasNextButton = true;
            HasFinishButton = true;

            EnableNextButton = true;
            EnableFinishButton = true;
            EnableCancelButton = true;
        }

        #region 公开方法
        /// <summary>
        /// 获取或设置是否显示“上一步”按钮
        /// </summary>
        public bool HasPreviousButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置是否显示“下一步”按钮
        /// </summary>
        public bool HasNextButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置是否显示“完成”按钮
        /// </summary>
        public bool HasFinishButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置“下一步”按钮是否可用
        /// </summary>
        public bool EnableNextButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置“完成”按钮是否可用
        /// </summary>
        public bool EnableFinishButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置“取消”按钮是否可用
        /// </summary>
        public bool EnableCancelButton
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置显示本页的向导窗口
        /// </summary>
        /// <remarks>
        /// Set by GuideForm when the page is shown. Changes to the properties above reach the
        /// buttons only through Form.RefreshView().
        /// </remarks>
        public GuideForm Form
        {
            get;
            set;
        }

        /// <summary>
        /// 取消操作响应方法
        /// </summary>
        /// <returns>是否允许向导窗口执行取消.</returns>
        public virtual bool OnCancel()
        {
            return true;
        }
        #endregion // 公开方法
    }
}
