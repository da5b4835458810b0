// Stand-in for UnityEngine's yield instructions: YieldInstruction, Coroutine (the runner), WaitForSeconds, WaitForEndOfFrame, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// Base of the operations a coroutine can wait on; each one is tracked until done, so that
    /// EngineLoop.IsWaitingOnAsync also sees requests that scripts poll instead of yielding.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public AsyncOperation()
        {
            EngineLoop.AsyncOperations.Add(this);
        }

        /// <summary>
        /// This base isDone always returns true, so progress is always 1; in Unity these values
        /// come from the engine operation behind the object.
        /// </summary>
        public virtual bool isDone
        {
            get { return true; }
        }

        public virtual float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }

    /// <summary>
    /// A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what the top one waits for.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        /// <summary>
        /// Unity's Coroutine is a handle with no members for scripts; this one holds its owner and
        /// enumerator stack and is stepped by Advance.
        /// </summary>
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        private int m_WaitFrame;
        private double m_WaitTime;
        internal bool m_EndOfFrame;
        internal AsyncOperation m_WaitOperation;
        private Coroutine m_WaitCoroutine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal bool ReadyInUpdate(int frame)
        {
            if (m_Done || m_EndOfFrame)
            {
                return false;
            }
            if (m_WaitOperation != null)
            {
                return m_WaitOperation.isDone;
            }
            if (m_WaitCoroutine != null)
            {
                return m_WaitCoroutine.m_Done;
            }
            return frame >= m_WaitFrame && Time.Now >= m_WaitTime - 1e-5;
        }

        internal bool ReadyAtEndOfFrame(int frame)
        {
            return !m_Done && m_EndOfFrame && frame >= m_WaitFrame;
        }

        /// <summary>
        /// Runs the enumerators up to the next yield that waits; an exception ends the coroutine.
        /// </summary>
        internal void Advance()
        {
            m_EndOfFrame = false;
            m_WaitOperation = null;
            m_WaitCoroutine = null;
            m_WaitTime = 0;
            while (!m_Done)
            {
                if (m_Stack.Count == 0)
                {
                    m_Done = true;
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_WaitFrame = EngineLoop.NextFrame;
                switch (current)
                {
                    case WaitForSeconds wait:
                        m_WaitTime = Time.Now + wait.m_Seconds;
                        break;
                    case WaitForEndOfFrame _:
                        m_EndOfFrame = true;
                        m_WaitFrame = EngineLoop.InStep ? EngineLoop.Frame : EngineLoop.NextFrame;
                        break;
                    case AsyncOperation operation:
                        m_WaitOperation = operation;
                        break;
                    case Coroutine other when !other.m_Done:
                        m_WaitCoroutine = other;
                        break;
                }
                return;
            }
        }
    }
}
