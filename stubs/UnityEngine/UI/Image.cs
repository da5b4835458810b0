// Stand-in for UnityEngine.UI.Image: shows a Sprite (stored only).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private Sprite m_Sprite;
        private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; }
        }
    }
}
