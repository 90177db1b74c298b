// GameManager
// UrlTextBox.cs
// 网址输入框

using System.Windows.Forms;

namespace GameManager.View
{
    /// <summary>
    /// 网址输入框,用于输入开发商和发行商的主页.
    /// </summary>
    /// <remarks>
    /// The address is kept as typed; nothing is checked or changed.
    /// </remarks>
    public class UrlTextBox : TextBox
    {
    }
}
