// Stand-in for UnityEngine.UI.Selectable and ColorBlock: whether a control is interactable, and its tint colours.
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        private Color m_NormalColor;

        public Color normalColor
        {
            get { return m_NormalColor; }
            set { m_NormalColor = value; }
        }
    }

    public class Selectable : MonoBehaviour
    {
        private bool m_Interactable = true;
        private ColorBlock m_Colors = new ColorBlock { normalColor = Color.white };

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public ColorBlock colors
        {
            get { return m_Colors; }
            set { m_Colors = value; }
        }
    }
}
