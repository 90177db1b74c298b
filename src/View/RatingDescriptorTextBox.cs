/*
 * Disabled, multiline text box that keeps a list of rating descriptors and shows their texts
 * joined by a full-width comma. Every clear or add rebuilds Text from the whole list. Duplicates
 * are kept, and descriptors with empty text are skipped.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace GameManager.View {
    /// <summary>
    /// 客户端分级描述显示框
    /// </summary>
    public class RatingDescriptorTextBox : TextBox {
        public RatingDescriptorTextBox() {
            Enabled = false;
            Multiline = true;

            m_descriptorList = new List<GameManager.Model.RatingDescriptor>();
        }

        public IEnumerable<GameManager.Model.RatingDescriptor> Descriptors {
            get { return m_descriptorList; }
        }

        public void ClearDescriptor() {
            m_descriptorList.Clear();
            ConstructTextString();
        }

        public void AddDescriptor(GameManager.Model.RatingDescriptor desciptor) {
            AddDescriptors(new GameManager.Model.RatingDescriptor[] { desciptor });
        }

        public void AddDescriptors(IEnumerable<GameManager.Model.RatingDescriptor> descriptors) {
            foreach (GameManager.Model.RatingDescriptor desc in descriptors) {
                m_descriptorList.Add(desc);
            }

            ConstructTextString();
        }

        private void ConstructTextString() {
            StringBuilder buffer = new StringBuilder();

            foreach (GameManager.Model.RatingDescriptor desc in m_descriptorList) {
                if (!string.IsNullOrEmpty(desc.Text)) {
                    buffer.AppendFormat("{0}，", desc.Text);
                }
            }

            // Removes the single trailing separator. For texts A, empty and B, the buffer is
            // "A，B，" and becomes "A，B". An all-empty list leaves the buffer at zero length, so
            // nothing is removed.
            if (buffer.Length >= 1) {
                buffer.Remove(buffer.Length - 1, 1);
            }

            Text = buffer.ToString();
        }

        private List<GameManager.Model.RatingDescriptor> m_descriptorList;
    }
}
