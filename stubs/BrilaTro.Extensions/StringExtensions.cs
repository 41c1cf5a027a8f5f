// Stands in for the string extensions of the BrilaTro.Extensions helper assembly.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace BrilaTro.Extensions
{
    public static class StringExtensions
    {
        /// <summary>The text as a readable UTF-8 stream (positioned at its start).</summary>
        public static Stream ToStream(this string text) => new MemoryStream(Encoding.UTF8.GetBytes(text ?? ""));

        /// <summary>The text without the characters a file name cannot hold.</summary>
        public static string RemoveInvalidFileNameChars(this string text) =>
            text == null ? null : new string(text.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());

        /// <summary>Tabs and line breaks become spaces, so the text stays one TSV field; blank gives null.</summary>
        public static string NoBreakNoTab(this string text) =>
            string.IsNullOrWhiteSpace(text) ? null : text.Replace("\t", " ").Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\r", " ").Trim();
    }
}
