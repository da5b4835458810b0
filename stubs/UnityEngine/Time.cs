// Stand-in for UnityEngine.Time: simulated time, advanced by EngineLoop.Step one frame (EngineLoop.FrameTime) at a time.
namespace UnityEngine
{
    public static class Time
    {
        internal static double Now;

        /// <summary>
        /// Seconds at the start of the current frame.
        /// </summary>
        public static float time
        {
            get { return (float)Now; }
        }

        public static float deltaTime
        {
            get { return EngineLoop.FrameTime; }
        }
    }
}
