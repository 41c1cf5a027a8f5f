/*
 * Writes messages to the Windows Application event log under one fixed event source and reads them
 * back as LogEntry objects. LogMessage checks IsEnabled, which looks up the source once and caches
 * the answer, then writes the text that CreateMessage builds. AllEntries filters the log by that
 * source and passes each entry through Convert, whose SplitMessage reverses the CreateMessage
 * layout.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Text;
using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

#endregion

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    internal class EventLog : ILog
    {
        /// <summary>
        /// CreateMessage writes this line before the details, and SplitMessage looks for it after
        /// an empty line to split the details off again.
        /// </summary>
        private const string DetailsDelimiter = "Details:";

        /// <summary>
        /// Identifies the Event Source in the event log.
        /// </summary>
        private const string EventSource = "Agilent CyvaVik Data Analysis";

        /// <summary>
        /// Null until IsEnabled first runs; after that it holds the cached answer, so this instance
        /// does not notice a source created later.
        /// </summary>
        private bool? isEnabled;

        /// <summary>
        /// Reads the eventlog
        /// </summary>
        /// <seealso cref="Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces.ILog.AllEntries"/>
        public IList<LogEntry> AllEntries
        {
            get
            {
                // Opens the Application log on the local machine. Entries returns every entry in
                // that log, whatever source wrote it, which is why the query below filters by
                // source.
                using (var eventLog = new System.Diagnostics.EventLog("Application", ".", EventSource))
                {
                    var result = new List<LogEntry>();

                    result.AddRange(from EventLogEntry logEntry in eventLog.Entries
                                    where logEntry.Source == EventSource
                                    select Convert(logEntry));
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get
            {
                // SourceExists searches every event log and can throw SecurityException when one
                // of them cannot be read; that case is cached as disabled rather than passed on.
                if (isEnabled == null)
                {
                    try
                    {
                        isEnabled = System.Diagnostics.EventLog.SourceExists(EventSource);
                    }
                    catch (SecurityException)
                    {
                        isEnabled = false;
                    }
                }
                return (bool)isEnabled;
            }
        }

        /// <summary>
        /// Searches the entries.
        /// </summary>
        /// <param name="searchInfo">The object containing the desired search criteria.</param>
        /// <param name="maxCount">The maximum count.</param>
        /// <returns>Entries that matching the specified criteria.</returns>
        /// <seealso cref="Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces.ILog.SearchEntries"/>
        public IList<LogEntry> SearchEntries(object searchInfo, int maxCount)
        {
            return AllEntries;
        }

        #region ILog Members

        public void LogMessage(EventLevel level, string message, string details, bool failSilent)
        {

            // With failSilent the message is dropped when the source is missing; otherwise the
            // helper below throws EventLogException.
            if (!IsEnabled)
            {
                if (failSilent) return;
                ThrowEventSourceNotAvailable();
            }

            // Every entry gets event id 1000, and Translate writes any level other than Error or
            // Warning as Information.
            System.Diagnostics.EventLog.WriteEntry(EventSource, CreateMessage(message, details), Translate(level), 1000);
        }

        /// <summary>
        /// Kept out of LogMessage: Mono has no EventLogException and refuses to compile a method that names it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ThrowEventSourceNotAvailable()
        {
            throw new System.Diagnostics.Eventing.Reader.EventLogException(Errors.EventSourveNotAvailable);
        }

        #endregion

        /// <summary>
        /// Converts the EventLog to CyvaVik Eventlog representation
        /// </summary>
        /// <param name="logentry">The logentry.</param>
        /// <returns></returns>
        private static LogEntry Convert(EventLogEntry logentry)
        {
            var convertedLogentry = new LogEntry();

            convertedLogentry.Application = logentry.Source;
            convertedLogentry.ComputerName = logentry.MachineName;
            var splittedMessage = SplitMessage(logentry.Message);
            convertedLogentry.Description = splittedMessage.Item1;
            convertedLogentry.Details = splittedMessage.Item2;
            convertedLogentry.Level = Translate(logentry.EntryType);
            convertedLogentry.UniversalTime = logentry.TimeWritten;
            convertedLogentry.User = logentry.UserName;
            // LogMessage takes no subsystem, so every entry read back reports None.
            convertedLogentry.Subsystem = EventSubsystem.None;

            return convertedLogentry;

        }

        private static string CreateMessage(string message, string details)
        {
            // Builds the message, an empty line, "Details:", then the details. For example, "Disk
            // full" with details "C:" gives the lines "Disk full", "", "Details:", "C:"; null
            // details leave the last line empty.
            StringBuilder messageBuilder = new StringBuilder();

            messageBuilder.AppendLine(message);
            messageBuilder.AppendLine();
            messageBuilder.AppendLine(DetailsDelimiter);
            messageBuilder.AppendFormat(CultureInfo.CurrentUICulture, "{0}", details);

            return messageBuilder.ToString();
        }

        private static Tuple<string, string> SplitMessage(string message)
        {
            // Splits on Environment.NewLine, the same break that AppendLine wrote. Empty lines are
            // kept because the empty line before the delimiter is part of the marker.
            var messageLines = message.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            int detailsLine = 0;
            // Finds the first empty line whose next line starts with the delimiter; for the four
            // lines above it stops at index 1.
            for (; detailsLine < messageLines.Count() - 1; detailsLine++)
            {
                if (string.IsNullOrEmpty(messageLines[detailsLine]) && messageLines[detailsLine + 1].StartsWith(DetailsDelimiter, StringComparison.Ordinal))
                {
                    break;
                }
            }

            StringBuilder messageBuilder = new StringBuilder(messageLines[0]);
            for (int i = 1; i < detailsLine; i++)
            {
                messageBuilder.AppendFormat("{0}{1}", Environment.NewLine, messageLines[i]);
            }

            // Details start two lines after the empty line, which skips the delimiter line. In the
            // trace above that is index 3, "C:", and any later lines are joined back with
            // Environment.NewLine.
            StringBuilder detailsBuilder = (detailsLine + 2 < messageLines.Count()) ? new StringBuilder(messageLines[detailsLine + 2]) : new StringBuilder();
            for (int i = detailsLine + 3; i < messageLines.Count(); i++)
            {
                detailsBuilder.AppendFormat("{0}{1}", Environment.NewLine, messageLines[i]);
            }

            return new Tuple<string, string>(messageBuilder.ToString(), detailsBuilder.ToString());
        }

        /// <summary>
        /// Translates the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns></returns>
        private static EventLogEntryType Translate(EventLevel level)
        {
            // Any other EventLevel value is written as Information.
            switch (level)
            {
                case EventLevel.Error: return EventLogEntryType.Error;
                case EventLevel.Information: return EventLogEntryType.Information;
                case EventLevel.Warning: return EventLogEntryType.Warning;
                default: return EventLogEntryType.Information;
            }
        }

        /// <summary>
        /// Converts a <see cref="System.Diagnostics.EventLogEntryType"/> to an <see cref="EventLevel"/>.
        /// </summary>
        /// <param name="level">The type of the event log entry.</param>
        /// <returns>The event level corresponding to the specified type.</returns>
        private static EventLevel Translate(EventLogEntryType level)
        {
            // Entry types without a case of their own, such as the audit types, are read back as
            // Information.
            switch (level)
            {
                case EventLogEntryType.Error: return EventLevel.Error;
                case EventLogEntryType.Information: return EventLevel.Information;
                case EventLogEntryType.Warning: return EventLevel.Warning;
                default: return EventLevel.Information;
            }
        }
    }
}
