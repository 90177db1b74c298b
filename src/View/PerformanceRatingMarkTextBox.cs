/*
 * A text box for a performance score from 0 to 7.9. Keystrokes are limited to digits, backspace
 * and one decimal point, within a maximum length of three characters. A TextChanged handler keeps
 * the decimal point flag in step with the text, and leaving the box clamps values above 7.9 and
 * clears zero or unparsable text. Value reads 0 for empty or invalid text, and writing zero or
 * below gives empty text.
 */
using System;
using System.Windows.Forms;

namespace GameManager.View
{
    /// <summary>
    /// 性能评分输入框,用于输入性能评分.
    /// </summary>
    public class PerformanceRatingMarkTextBox : TextBox
    {
        /// <summary>
        /// 性能评分的最大值
        /// </summary>
        private static readonly double MaxValue = 7.9;

        /// <summary>
        /// 输入框中是否已经有小数点
        /// </summary>
        private bool m_hasDecimalPoint;

        public PerformanceRatingMarkTextBox()
        {
            InitializeComponent();
        }

        #region 公开方法
        /// <summary>
        /// 获取或设置输入的性能评分
        /// </summary>
        public double Value
        {
            get
            {
                double inputValue;
                if (!String.IsNullOrEmpty(Text) && Double.TryParse(Text, out inputValue))
                {
                    return inputValue;
                }
                return 0.0;
            }
            set
            {
                // Values are clamped on write: 9 shows 7.9, 0 or -1 shows an empty box, and 3.5
                // shows 3.5.
                if (value > MaxValue)
                {
                    Text = MaxValue.ToString();
                    return;
                }
                if (value <= 0)
                {
                    Text = String.Empty;
                    return;
                }
                Text = value.ToString();
            }
        }
        #endregion // 公开方法

        #region 私有方法
        
        /// <summary>
        /// 窗口初始化,初始化各项参数.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MaxLength = 3;
            this.TextChanged += new EventHandler(OnTextChanged);
            this.KeyPress += new KeyPressEventHandler(OnKeyPress);
            this.Leave += new EventHandler(OnLeave);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// 按键响应函数,约束输入的字符为数字或者小数点,且一个输入框中最多只有一个小数点.
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // 按下退格键时不限制
            if (e.KeyChar == '\b')
            {
                // Backspace is always let through, so a decimal point can be deleted; TextChanged
                // then clears the flag.
                return;
            }

            // 检查小数点
            if (e.KeyChar == '.')
            {
                if (m_hasDecimalPoint)
                {
                    // 已经有小数点了则不允许输入
                    e.Handled = true;
                    return;
                }
                else
                {
                    // 记录已经有小数点
                    m_hasDecimalPoint = true;
                    // The first point is accepted and recorded here, before the text itself
                    // changes.
                    return;
                }
            }

            // 不是小数点且不是数字则不允许输入
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9');
        }

        /// <summary>
        /// 输入内容变化时的响应函数,查找是否还有小数点.
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void OnTextChanged(object sender, EventArgs e)
        {
            // 查找是否还有小数点
            if (Text.IndexOf('.') == -1)
            {
                // 没有则将填写状态设为无
                m_hasDecimalPoint = false;
            }
            else
            {
                // 有则记录已经有小数点,如由代码设置的值
                m_hasDecimalPoint = true;
            }
        }

        /// <summary>
        ///  输入框失去焦点时的响应函数,会将超出范围的数字规范化.
        /// </summary>
        /// <param name="sender">响应对象</param>
        /// <param name="e">响应对象信息</param>
        private void OnLeave(object sender, EventArgs e)
        {
            // Empty text is left as it is, and Value reads it as 0.
            if (!String.IsNullOrEmpty(Text))
            {
                double inputValue;
                if (!Double.TryParse(Text, out inputValue))
                {
                    // 无法识别的输入则清空
                    Text = String.Empty;
                    return;
                }
                // For example, 8.5 becomes 7.9, 0 or 0.0 becomes empty, and .5 stays as typed.
                if (inputValue > MaxValue)
                {
                    // 输入的内容如果超出了范围则调整为范围的最大值
                    Text = MaxValue.ToString();
                }
                if (inputValue == 0.0)
                {
                    Text = String.Empty;
                }
            }
        }

        #endregion // 私有方法
    }
}
