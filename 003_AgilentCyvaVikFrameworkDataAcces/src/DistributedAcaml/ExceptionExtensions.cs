/*
 * Builds one text from an exception. A plain exception gives its own message. An
 * AggregateException gives its own message followed by the messages found by walking its inner
 * exceptions recursively.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.Text;

    using Common.Utilities;

    internal static class ExceptionExtensions
    {
        /// <summary>
        /// If exception is aggregated, collect the messages from all sub-exceptions
        /// </summary>
        /// <returns>message of the exception or aggregated message</returns>
        public static string AggregatedMessage(this Exception e)
        {
            e.CheckNotNull("e");

            var agg = e as AggregateException;

            if (agg == null)
            {
                return e.Message;
            }
            else
            {
                return agg.Message + CollectMessages(agg);
            }
        }

        /// <summary>
        /// Only leaf messages are collected: a nested aggregate adds its inner messages but not its
        /// own Message, and each one is preceded by a line break. So inner A ("a") plus a nested
        /// aggregate holding B ("b") yields newline, a, newline, newline, b.
        /// </summary>
        private static string CollectMessages(Exception e)
        {
            var agg = e as AggregateException;

            if (agg == null)
            {
                return e.Message;
            }

            var sb = new StringBuilder();

            foreach (var ex in agg.InnerExceptions)
            {
                sb.AppendLine();
                sb.Append(CollectMessages(ex));
            }

            return sb.ToString();
        }
    }
}
