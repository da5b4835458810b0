// Stand-in for UnityEngine.UI.Text: a label's string (stored only).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }
}
