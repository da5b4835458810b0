// Stand-in for UnityEngine.UI.InputField: the typed text, shown (like Unity) by its textComponent, a child Text; onEndEdit.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_Text = "";
        private Text m_TextComponent;
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        /// <summary>
        /// Setting it also sets the textComponent's text.
        /// </summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                UpdateLabel();
            }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set
            {
                m_TextComponent = value;
                UpdateLabel();
            }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_Text;
            }
        }
    }
}
