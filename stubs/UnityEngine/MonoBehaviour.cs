// Stand-in for UnityEngine.MonoBehaviour: script lifecycle messages found by name, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_OnEnableCalled;
        [NonSerialized] internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            EngineLoop.Coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this)
            {
                routine.m_Done = true;
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in EngineLoop.Coroutines)
            {
                if (coroutine.m_Owner == this && coroutine.m_Routine == routine)
                {
                    coroutine.m_Done = true;
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in EngineLoop.Coroutines)
            {
                if (coroutine.m_Owner == this)
                {
                    coroutine.m_Done = true;
                }
            }
        }

        /// <summary>
        /// Calls the named parameterless method after the given simulated seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineLoop.Invokes.Add(new EngineLoop.PendingInvoke
            {
                Behaviour = this,
                Method = methodName,
                Frame = EngineLoop.NextFrame,
                Time = Time.Now + time,
            });
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!Methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[(type, name)] = method;
            }
            return method;
        }

        internal bool HasMethod(string name)
        {
            return FindMethod(GetType(), name) != null;
        }

        /// <summary>
        /// Calls a script method by name; an exception is logged and swallowed, and an IEnumerator result
        /// (IEnumerator Start) runs as a coroutine.
        /// </summary>
        internal void Send(string name)
        {
            MethodInfo method = FindMethod(GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// The object has become active in the hierarchy: Awake the first time, then OnEnable if enabled.
        /// </summary>
        internal void Activate()
        {
            if (m_Destroyed)
            {
                return;
            }
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Behaviours.Add(this);
                Send("Awake");
            }
            if (enabled && !m_OnEnableCalled && gameObject.activeInHierarchy && !m_Destroyed)
            {
                Enable();
            }
        }

        internal void Deactivate()
        {
            StopAllCoroutines();
            Disable();
        }

        internal void EnabledChanged()
        {
            if (!m_Awoken || m_Destroyed || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (enabled && !m_OnEnableCalled)
            {
                Enable();
            }
            else if (!enabled)
            {
                Disable();
            }
        }

        private void Enable()
        {
            m_OnEnableCalled = true;
            if (!m_Started)
            {
                EngineLoop.PendingStarts.Add(this);
            }
            Send("OnEnable");
        }

        private void Disable()
        {
            if (m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                Send("OnDisable");
            }
        }
    }
}
