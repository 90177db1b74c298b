namespace GameManager.Model {
    /// <summary>
    /// 分级描述类。
    /// </summary>
    public class RatingDescriptor {
        /// <summary>
        /// Stores ID and text as given, with no check. Identity is the ID; the text is for display.
        /// </summary>
        public RatingDescriptor(string id, string text) {
            m_id = id;
            m_text = text;
        }

        public string ID {
            get { return m_id; }
        }

        public string Text {
            get { return m_text; }
        }

        /// <summary>
        /// Returns the text so list controls show the descriptor directly.
        /// </summary>
        public override string ToString() {
            return m_text;
        }

        private string m_id;
        private string m_text;
    }
}
