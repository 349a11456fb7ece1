// Stand-in for Unity's Debug: log messages go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Console.WriteLine(Text(message)); }
        public static void LogError(object message) { Console.WriteLine(Text(message)); }
    }
}
