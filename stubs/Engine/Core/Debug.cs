// Stands in for Unity's engine core: Debug (log lines to standard output and standard error, marked by level).
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine("[Log] " + message);
        public static void LogWarning(object message) => Console.Error.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.Error.WriteLine("[Error] " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("[Error] " + exception);
    }
}
