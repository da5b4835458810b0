// Stand-in for UnityEngine.UI.ScrollRect: the scroll position (stored only).
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        private float m_HorizontalNormalizedPosition;

        public float horizontalNormalizedPosition
        {
            get { return m_HorizontalNormalizedPosition; }
            set { m_HorizontalNormalizedPosition = value; }
        }

        internal override bool RequiresRectTransform
        {
            get { return true; }
        }
    }
}
