// Stand-in for UnityEngine.RectTransform: anchors and offsets are stored; no layout is computed.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_OffsetMin = new Vector2(-50, -50);
        private Vector2 m_OffsetMax = new Vector2(50, 50);

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 offsetMin
        {
            get { return m_OffsetMin; }
            set { m_OffsetMin = value; }
        }

        public Vector2 offsetMax
        {
            get { return m_OffsetMax; }
            set { m_OffsetMax = value; }
        }
    }
}
