/*
 * Writes messages to Unity's Debug log at three levels, each passing through Format; e hands a
 * lone Exception to LogException so its stack trace is kept.
 */
using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Logging through the engine's Debug: i = info, w = warning, e = error. With args the
    /// message is a format string.
    /// </summary>
    public static class Log
    {
        public static void i(object msg, params object[] args)
        {
            Debug.Log(Format(msg, args));
        }

        public static void w(object msg, params object[] args)
        {
            Debug.LogWarning(Format(msg, args));
        }

        public static void e(object msg, params object[] args)
        {
            Exception ex = msg as Exception;
            // With args, an Exception is formatted as plain text like any other message.
            if (ex != null && (args == null || args.Length == 0))
            {
                Debug.LogException(ex);
                return;
            }
            Debug.LogError(Format(msg, args));
        }

        private static string Format(object msg, object[] args)
        {
            if (msg == null)
            {
                // A null message logs the text "null" instead of failing on ToString.
                return "null";
            }
            if (args == null || args.Length == 0)
            {
                return msg.ToString();
            }
            // Throws FormatException when the message's placeholders don't fit args, e.g. "{1}"
            // with one arg.
            return string.Format(msg.ToString(), args);
        }
    }
}
