/*
 * Writes error and fatal log entries to standard error, each as one line of timestamp, level,
 * message and exception.
 */
using System;

namespace VALSAFENOnlineBackup.Common
{
    public static class SysLog
    {
        public static void Error(Exception ex, string format, params object[] args)
        {
            // Throws FormatException if format refers to an argument index beyond what args holds.
            Write("ERROR", string.Format(format, args), ex);
        }

        public static void Fatal(Exception ex, string message)
        {
            Write("FATAL", message, ex);
        }

        private static void Write(string level, string message, Exception ex)
        {
            Console.Error.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}", DateTime.Now, level, message, ex));
        }
    }
}
