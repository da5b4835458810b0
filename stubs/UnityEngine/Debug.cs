// Stand-in for UnityEngine.Debug: every message goes to standard error; warnings and errors are prefixed.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        /// <summary>
        /// The exception's type, message and stack trace (without the reflection frames of the stand-in's calls).
        /// </summary>
        public static void LogException(Exception exception)
        {
            string[] lines = exception.ToString().Split('\n');
            Console.Error.WriteLine("Exception: " + string.Join("\n", Array.FindAll(lines, line => !line.Contains(" System.Reflection.") && !line.Contains(" InvokeStub_"))));
        }
    }
}
