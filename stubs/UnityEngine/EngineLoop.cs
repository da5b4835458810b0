// Stand-in for Unity's player loop. NOT a Unity API: the one entry point Unity lacks, for the host and tests to step frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>
        /// Every step advances simulated time by exactly this amount, whereas Unity's frames last
        /// as long as they really take, so its Time.deltaTime varies.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        internal sealed class PendingInvoke
        {
            public MonoBehaviour Behaviour;
            public string Method;
            public int Frame;
            public double Time;
        }

        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> PendingStarts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> Invokes = new List<PendingInvoke>();
        internal static readonly List<AsyncOperation> AsyncOperations = new List<AsyncOperation>();
        private static readonly List<Object> PendingDestroys = new List<Object>();

        /// <summary>
        /// The frame being stepped, or between steps the last one stepped.
        /// </summary>
        internal static int Frame;
        internal static bool InStep;

        internal static int NextFrame
        {
            get { return Frame + 1; }
        }

        /// <summary>
        /// True while any AsyncOperation (a web request) is not done, whether a coroutine yields it or
        /// polls it: the host keeps stepping (in real time) until it ends.
        /// </summary>
        public static bool IsWaitingOnAsync
        {
            get
            {
                AsyncOperations.RemoveAll(operation => operation.isDone);
                return AsyncOperations.Count > 0;
            }
        }

        /// <summary>
        /// Steps frames until the given simulated seconds have passed.
        /// </summary>
        public static void RunFor(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: time advances, pending Starts, Updates, due Invokes, coroutines, end-of-frame
        /// coroutines, then the deferred destroys.
        /// </summary>
        public static void Step()
        {
            InStep = true;
            Frame++;
            Time.Now += FrameTime;
            try
            {
                while (PendingStarts.Count > 0)
                {
                    MonoBehaviour[] starting = PendingStarts.ToArray();
                    PendingStarts.Clear();
                    foreach (MonoBehaviour behaviour in starting)
                    {
                        if (!behaviour.m_Started && behaviour.m_OnEnableCalled && !behaviour.m_Destroyed)
                        {
                            behaviour.m_Started = true;
                            behaviour.Send("Start");
                        }
                    }
                }
                // Update is the only per-frame message sent here. Unity's loop also sends
                // FixedUpdate and LateUpdate, which this step never calls.
                foreach (MonoBehaviour behaviour in Behaviours.ToArray())
                {
                    if (behaviour.m_Started && behaviour.m_OnEnableCalled && !behaviour.m_Destroyed && behaviour.HasMethod("Update"))
                    {
                        behaviour.Send("Update");
                    }
                }
                RunInvokes();
                foreach (Coroutine coroutine in Coroutines.ToArray())
                {
                    if (coroutine.ReadyInUpdate(Frame))
                    {
                        coroutine.Advance();
                    }
                }
                foreach (Coroutine coroutine in Coroutines.ToArray())
                {
                    if (coroutine.ReadyAtEndOfFrame(Frame))
                    {
                        coroutine.Advance();
                    }
                }
                Coroutines.RemoveAll(coroutine => coroutine.m_Done);
                while (PendingDestroys.Count > 0)
                {
                    Object[] destroying = PendingDestroys.ToArray();
                    PendingDestroys.Clear();
                    foreach (Object obj in destroying)
                    {
                        DestroyNow(obj);
                    }
                }
                Behaviours.RemoveAll(behaviour => behaviour.m_Destroyed);
            }
            finally
            {
                InStep = false;
            }
        }

        private static void RunInvokes()
        {
            PendingInvoke[] invokes = Invokes.ToArray();
            foreach (PendingInvoke invoke in invokes)
            {
                if (invoke.Behaviour.m_Destroyed)
                {
                    Invokes.Remove(invoke);
                }
                else if (Frame >= invoke.Frame && Time.Now >= invoke.Time - 1e-5)
                {
                    Invokes.Remove(invoke);
                    if (MonoBehaviour.FindMethod(invoke.Behaviour.GetType(), invoke.Method) == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + invoke.Behaviour.GetType().Name + "." + invoke.Method + " couldn't be called.");
                    }
                    invoke.Behaviour.Send(invoke.Method);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (!obj.m_Destroyed && !PendingDestroys.Contains(obj))
            {
                PendingDestroys.Add(obj);
            }
        }

        /// <summary>
        /// The objects below (and including) root that are active in the hierarchy, parents first.
        /// </summary>
        internal static List<GameObject> CollectActive(GameObject root)
        {
            List<GameObject> result = new List<GameObject>();
            CollectActive(root, result);
            return result;
        }

        private static void CollectActive(GameObject gameObject, List<GameObject> result)
        {
            result.Add(gameObject);
            foreach (Transform child in gameObject.transform.m_Children)
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    CollectActive(child.gameObject, result);
                }
            }
        }

        /// <summary>
        /// Awake (first time) then OnEnable for each behaviour, in hierarchy order, parents first.
        /// </summary>
        internal static void Activate(List<GameObject> objects)
        {
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && gameObject.activeInHierarchy && !gameObject.m_Destroyed)
                    {
                        behaviour.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// OnDisable for each enabled behaviour; their coroutines stop.
        /// </summary>
        internal static void Deactivate(List<GameObject> objects)
        {
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.m_Components.ToArray())
                {
                    (component as MonoBehaviour)?.Deactivate();
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                if (gameObject.activeInHierarchy)
                {
                    Deactivate(CollectActive(gameObject));
                }
                gameObject.transform.SetParentRaw(null);
                DestroyTree(gameObject);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Deactivate();
                    if (behaviour.m_Awoken)
                    {
                        behaviour.Send("OnDestroy");
                    }
                }
                component.gameObject.m_Components.Remove(component);
                component.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyTree(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_Components)
            {
                if (component is MonoBehaviour behaviour && behaviour.m_Awoken)
                {
                    behaviour.StopAllCoroutines();
                    behaviour.Send("OnDestroy");
                }
            }
            foreach (Transform child in gameObject.transform.m_Children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component component in gameObject.m_Components)
            {
                component.m_Destroyed = true;
            }
            gameObject.m_Destroyed = true;
        }
    }
}
