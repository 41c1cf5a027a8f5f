/*
 * Flattens text to one line by turning tabs and line breaks into spaces and trimming; blank text
 * becomes null.
 */
using System;

namespace BrilaTro
{
    public static class StringExtensions
    {
        public static string NoBreakNoTab(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            return text.Replace("\t", " ").Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\r", " ")
                .Trim();
        }
    }
}
