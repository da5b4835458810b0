// Stand-in for UnityEngine.Object: name, Unity's null semantics for destroyed objects, deferred Destroy and Instantiate (clones a hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string m_Name = "";
        [NonSerialized] internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.m_Destroyed;
            bool yNull = y is null || y.m_Destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !(exists is null) && !exists.m_Destroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && m_Destroyed;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Happens at the end of the current frame step (or of the next one when called between steps).
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                EngineLoop.ScheduleDestroy(obj);
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, t =>
            {
                // Unity places the clone at the given world position and rotation; here they are
                // stored as the root's local values before SetParentRaw runs.
                t.m_LocalPosition = position;
                t.m_LocalRotation = rotation;
            });
        }

        private static Object Clone(Object original, Transform parent, Action<Transform> place)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            if (source == null)
            {
                // This is a shallow copy, so arrays, lists and class instances in its fields are
                // shared with the original, and no constructor runs; Unity copies the serialized
                // data into the new object instead.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_Name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            place?.Invoke(root.transform);
            if (parent != null)
            {
                root.transform.SetParentRaw(parent);
            }
            if (source.activeSelf)
            {
                root.SetActive(true);
            }
            return map[original];
        }

        /// <summary>
        /// Builds the objects and blank components (constructors run) without waking anything:
        /// the new root stays inactive until the fields are copied.
        /// </summary>
        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, source.transform is RectTransform);
            clone.m_ActiveSelf = parent != null && source.activeSelf;
            map[source] = clone;
            map[source.transform] = clone.transform;
            if (parent != null)
            {
                clone.transform.SetParentRaw(parent);
            }
            foreach (Component component in source.m_Components)
            {
                if (!(component is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                    clone.AttachRaw(copy);
                    map[component] = copy;
                }
            }
            foreach (Transform child in source.transform.m_Children)
            {
                CloneTree(child.gameObject, clone.transform, map);
            }
            return clone;
        }

        /// <summary>
        /// Engine components copy all their state except [NonSerialized] bookkeeping; script classes copy
        /// public and [SerializeField] fields of types Unity serializes.
        /// </summary>
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Object).Assembly;
            for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                bool engineType = type.Assembly == engine;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    if (!engineType && (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || !IsSerializable(field.FieldType)))
                    {
                        continue;
                    }
                    field.SetValue(target, CloneValue(field.GetValue(source), map));
                }
            }
        }

        private static bool IsSerializable(Type type)
        {
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && !type.GetElementType().IsArray && IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string)
                || typeof(Object).IsAssignableFrom(type) || typeof(UnityEventBase).IsAssignableFrom(type)
                || (type.IsValueType && type.Assembly == typeof(Object).Assembly)
                || (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !type.IsAbstract);
        }

        /// <summary>
        /// References into the original hierarchy become the clone's counterparts; arrays, lists and
        /// events are new containers; anything else is kept.
        /// </summary>
        internal static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case UnityEventBase e:
                    return e.CloneFor(map);
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(CloneValue(array.GetValue(i), map), i);
                    }
                    return newArray;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(CloneValue(item, map));
                    }
                    return newList;
                default:
                    // Instances of [Serializable] classes are kept by reference, so the clone and
                    // the original share them; Unity gives the clone its own copy of such fields.
                    return value;
            }
        }

        /// <summary>
        /// A listener on an object inside the cloned hierarchy is rebound to the clone's counterpart, also
        /// when it is a lambda that captured such objects (its closure is copied and remapped).
        /// </summary>
        internal static Delegate Rebind(Delegate listener, Dictionary<Object, Object> map)
        {
            object target = listener.Target;
            if (target is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? Delegate.CreateDelegate(listener.GetType(), mapped, listener.Method) : listener;
            }
            if (target == null || !target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
            {
                return listener;
            }
            object closure = null;
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(target) is Object captured && map.TryGetValue(captured, out Object mapped))
                {
                    closure ??= typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
                    field.SetValue(closure, mapped);
                }
            }
            return closure == null ? listener : Delegate.CreateDelegate(listener.GetType(), closure, listener.Method);
        }
    }
}
