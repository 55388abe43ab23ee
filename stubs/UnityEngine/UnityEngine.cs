// A stand-in for Unity's UnityEngine assembly, which no package registry serves: only what
// OverrideLogger calls, each call writing one line to the console in place of Unity's own.
using System;

namespace UnityEngine
{
    public class Object {
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null) { Write("Log", message, context); }
        public static void LogWarning(object message, Object context = null) { Write("LogWarning", message, context); }
        public static void LogError(object message, Object context = null) { Write("LogError", message, context); }
        public static void LogException(Exception exception, Object context) { Write("LogException", exception, context); }

        // Its kind, the message and the context when one is given.
        private static void Write(string kind, object message, Object context) {
            Console.WriteLine(kind + ": " + message + (context == null ? "" : " (context: " + context + ")"));
        }
    }
}
