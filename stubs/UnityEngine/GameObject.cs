// Stand-in for UnityEngine.GameObject: active state, components and their lookup in the hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] private Transform m_Transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool rectTransform)
        {
            this.name = name;
            AttachRaw(rectTransform ? new RectTransform() : new Transform());
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.gameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores the call here, whereas in Unity calling SetActive on a
            // destroyed GameObject throws MissingReferenceException.
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            List<GameObject> wasActive = activeInHierarchy ? EngineLoop.CollectActive(this) : null;
            m_ActiveSelf = value;
            if (wasActive != null)
            {
                EngineLoop.Deactivate(wasActive);
            }
            else if (activeInHierarchy)
            {
                EngineLoop.Activate(EngineLoop.CollectActive(this));
            }
        }

        internal void AttachRaw(Component component)
        {
            component.m_GameObject = this;
            m_Components.Add(component);
            if (component is Transform t)
            {
                m_Transform = t;
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adding a RectTransform replaces the object's Transform (parent and children kept), like Unity;
        /// UI graphics add one themselves.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform))
                {
                    EnsureRectTransform();
                }
                return m_Transform;
            }
            // Any RequireComponent attribute on the type is not read here, whereas Unity adds
            // those required components as well.
            Component component = (Component)Activator.CreateInstance(componentType, true);
            if (component.RequiresRectTransform)
            {
                EnsureRectTransform();
            }
            AttachRaw(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Activate();
            }
            return component;
        }

        private void EnsureRectTransform()
        {
            if (m_Transform is RectTransform)
            {
                return;
            }
            Transform old = m_Transform;
            RectTransform rect = new RectTransform();
            rect.m_GameObject = this;
            rect.m_LocalPosition = old.m_LocalPosition;
            rect.m_LocalRotation = old.m_LocalRotation;
            rect.localScale = old.localScale;
            rect.m_Parent = old.m_Parent;
            rect.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rect.m_Children)
            {
                child.m_Parent = rect;
            }
            if (old.m_Parent != null)
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = rect;
            }
            m_Components[m_Components.IndexOf(old)] = rect;
            m_Transform = rect;
            old.m_Destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>
        /// Depth first, this object first; inactive objects are skipped unless includeInactive.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                Collect(this, includeInactive, result);
            }
            return result.ToArray();
        }

        private static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> result)
        {
            foreach (Component component in gameObject.m_Components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            foreach (Transform child in gameObject.m_Transform.m_Children)
            {
                if (includeInactive || child.gameObject.m_ActiveSelf)
                {
                    Collect(child.gameObject, includeInactive, result);
                }
            }
        }

        /// <summary>
        /// This object, then its parents; inactive objects are skipped.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }
}
