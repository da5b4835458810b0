// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners (Instantiate copies and rebinds them).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        [NonSerialized] private List<Delegate> m_Listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        internal void Add(Delegate listener)
        {
            m_Listeners.Add(listener);
        }

        internal void Remove(Delegate listener)
        {
            // Only the first equal delegate is removed, whereas Unity's RemoveListener drops every
            // matching call.
            m_Listeners.Remove(listener);
        }

        /// <summary>
        /// Calls every listener in order; an exception is logged and ends this invocation.
        /// </summary>
        internal void InvokeAll(Action<Delegate> call)
        {
            // Unity's Invoke does not catch, so there a listener's exception reaches Invoke's
            // caller. Here Invoke returns normally.
            try
            {
                foreach (Delegate listener in m_Listeners.ToArray())
                {
                    call(listener);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            copy.m_Listeners = m_Listeners.ConvertAll(listener => Object.Rebind(listener, map));
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            InvokeAll(listener => ((UnityAction)listener)());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokeAll(listener => ((UnityAction<T0>)listener)(arg0));
        }
    }
}
