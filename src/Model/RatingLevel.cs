/*
 * An immutable pair of an identifier and display text for one rating level. ToString returns the
 * text, so a level displays as its label.
 */
namespace GameManager.Model {
    /// <summary>
    /// 分级可选值类。
    /// </summary>
    public class RatingLevel {
        public RatingLevel(string id, string text) {
            m_id = id;
            m_text = text;
        }

        public string ID {
            get { return m_id; }
        }

        public string Text {
            get { return m_text; }
        }

        public override string ToString() {
            return m_text;
        }

        private string m_id;
        private string m_text;
    }
}
