// Stand-in for UnityEngine.UI.Graphic: the base of the UI graphics, with a colour; nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        private Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        internal override bool RequiresRectTransform
        {
            get { return true; }
        }
    }
}
