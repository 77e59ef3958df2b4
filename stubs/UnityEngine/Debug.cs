// Stand-in for the Unity engine's Debug: messages go to the console (errors to standard error).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Counts the errors and exceptions logged, so a run can report them.</summary>
        public static int ErrorCount { get; private set; }

        public static void Log(object message) => Console.WriteLine(message);

        public static void Log(object message, Object context) => Log(message);

        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogWarning(object message, Object context) => LogWarning(message);

        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));

        public static void LogError(object message)
        {
            ErrorCount++;
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogError(object message, Object context) => LogError(message);

        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        public static void LogException(Exception exception)
        {
            ErrorCount++;
            Console.Error.WriteLine("Exception: " + exception);
        }

        public static void LogException(Exception exception, Object context) => LogException(exception);

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                LogError("Assertion failed");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                LogError("Assertion failed: " + message);
            }
        }

        /// <summary>
        /// Both DrawLine and DrawRay draw nothing in this stub, while Unity shows the line in the
        /// Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
