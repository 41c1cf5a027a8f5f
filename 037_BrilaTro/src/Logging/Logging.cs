using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BrilaTro.Logging
{
    public enum Severity
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    /// <summary>One entry of the log buffer, a row of LoggingControl.</summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public Severity Severity { get; set; }
        public string Method { get; set; }
        public string Message { get; set; }

        public override string ToString() => $"{Time:HH:mm:ss.fff}\t{Severity}\t{Method}\t{Message}";
    }

    /// <summary>
    /// The in-memory log: a ring buffer of the last Length entries. Index is the slot the next
    /// entry is written to, so the newest entry is at Index - 1 (LoggingControl walks back from it).
    /// </summary>
    public static class Logging
    {
        public const int Length = 1000;

        static readonly object Lock = new object();

        public static Log[] Items { get; } = new Log[Length];

        public static int Index { get; private set; }

        public static void Debug(string message, [CallerMemberName] string method = null) => Add(Severity.Debug, message, method);
        public static void Info(string message, [CallerMemberName] string method = null) => Add(Severity.Info, message, method);
        public static void Warning(string message, [CallerMemberName] string method = null) => Add(Severity.Warning, message, method);
        public static void Error(string message, [CallerMemberName] string method = null) => Add(Severity.Error, message, method);
        public static void Critical(string message, [CallerMemberName] string method = null) => Add(Severity.Critical, message, method);
        public static void Exception(Exception ex, [CallerMemberName] string method = null) => Add(Severity.Error, $"{ex.GetType().Name}: {ex.Message}", method);

        static void Add(Severity severity, string message, string method)
        {
            var log = new Log { Time = DateTime.Now, Severity = severity, Method = method, Message = message };
            lock (Lock)
            {
                Items[Index] = log;
                Index = (Index + 1) % Length;
            }
            Trace.WriteLine(log.ToString());
        }
    }
}
