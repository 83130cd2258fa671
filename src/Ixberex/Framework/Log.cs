using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Log lines: info, warning and error, passed to UnityEngine.Debug.
    /// </summary>
    public static class Log
    {
        public static void i(string fmt, params object[] args)
        {
            Debug.Log(Format(fmt, args));
        }

        public static void i(object msg)
        {
            Debug.Log(msg);
        }

        public static void w(string fmt, params object[] args)
        {
            Debug.LogWarning(Format(fmt, args));
        }

        public static void w(object msg)
        {
            Debug.LogWarning(msg);
        }

        public static void e(string fmt, params object[] args)
        {
            Debug.LogError(Format(fmt, args));
        }

        public static void e(object msg)
        {
            Debug.LogError(msg);
        }

        // Text without args is not formatted, so braces in it are kept.
        private static string Format(string fmt, object[] args)
        {
            return args == null || args.Length == 0 ? fmt : string.Format(fmt, args);
        }
    }
}
