// GameManager
// VersionTextBox.cs
// 版本号输入框

using System;
using System.Windows.Forms;

namespace GameManager.View
{
    /// <summary>
    /// 版本号输入框,以 Major.Minor.Revision.Build 的形式显示和输入版本号.
    /// </summary>
    public class VersionTextBox : TextBox
    {
        #region 公开方法
        /// <summary>
        /// 获取或设置主版本号
        /// </summary>
        public ushort Major
        {
            get { return GetPart(0); }
            set { SetPart(0, value); }
        }

        /// <summary>
        /// 获取或设置次版本号
        /// </summary>
        public ushort Minor
        {
            get { return GetPart(1); }
            set { SetPart(1, value); }
        }

        /// <summary>
        /// 获取或设置修订号
        /// </summary>
        public ushort Revision
        {
            get { return GetPart(2); }
            set { SetPart(2, value); }
        }

        /// <summary>
        /// 获取或设置内部版本号
        /// </summary>
        public ushort Build
        {
            get { return GetPart(3); }
            set { SetPart(3, value); }
        }

        /// <summary>
        /// 设置完整的版本号
        /// </summary>
        /// <param name="major">主版本号</param>
        /// <param name="minor">次版本号</param>
        /// <param name="revision">修订号</param>
        /// <param name="build">内部版本号</param>
        public void SetValue(ushort major, ushort minor, ushort revision, ushort build)
        {
            // Same order as GameManager.Model.Version.ToString, for example "1.2.0.3".
            Text = String.Format("{0}.{1}.{2}.{3}", major, minor, revision, build);
        }
        #endregion // 公开方法

        #region 私有方法
        /// <summary>
        /// 从输入的文字中读取版本号的一部分,缺少或无法识别的部分为0.
        /// </summary>
        /// <param name="index">部分的序号,0到3依次为Major,Minor,Revision,Build</param>
        private ushort GetPart(int index)
        {
            string[] parts = Text.Split('.');

            ushort value;
            if (index < parts.Length && UInt16.TryParse(parts[index].Trim(), out value))
            {
                return value;
            }
            return 0;
        }

        /// <summary>
        /// 设置版本号的一部分,其余部分保持读出的值.
        /// </summary>
        /// <param name="index">部分的序号,0到3依次为Major,Minor,Revision,Build</param>
        /// <param name="value">新的值</param>
        private void SetPart(int index, ushort value)
        {
            // The text is rewritten whole, so unreadable parts become 0 here.
            ushort[] parts = new ushort[] { Major, Minor, Revision, Build };
            parts[index] = value;
            SetValue(parts[0], parts[1], parts[2], parts[3]);
        }
        #endregion // 私有方法
    }
}
