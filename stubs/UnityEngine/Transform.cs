// Stand-in for UnityEngine.Transform: the hierarchy (parent, ordered children, sibling index) and local scale/rotation; no world-space math.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = new Vector3(1, 1, 1);

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>
        /// Enumerates a snapshot of the children, so destroying or moving them while iterating is safe.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Appends as the last child; activation changes (Awake/OnEnable/OnDisable) follow the move.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!(parent is null) && parent.m_Destroyed)
            {
                throw new InvalidOperationException("The object of type 'Transform' has been destroyed but you are still trying to access it.");
            }
            if (ReferenceEquals(parent, m_Parent))
            {
                return;
            }
            List<GameObject> wasActive = gameObject.activeInHierarchy ? EngineLoop.CollectActive(gameObject) : null;
            // worldPositionStays is ignored, so local position, rotation and scale stay as they
            // were, whereas Unity with true changes them to keep the world pose.
            SetParentRaw(parent);
            if (wasActive != null && !gameObject.activeInHierarchy)
            {
                EngineLoop.Deactivate(wasActive);
            }
            else if (wasActive == null && gameObject.activeInHierarchy)
            {
                EngineLoop.Activate(EngineLoop.CollectActive(gameObject));
            }
        }

        internal void SetParentRaw(Transform parent)
        {
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
        }

        public int GetSiblingIndex()
        {
            // A root object always gives 0 here, and SetSiblingIndex leaves it in place; in Unity
            // the index is its place among the scene's root objects.
            return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent != null)
            {
                List<Transform> siblings = m_Parent.m_Children;
                siblings.Remove(this);
                siblings.Insert(Math.Clamp(index, 0, siblings.Count), this);
            }
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }
    }
}
