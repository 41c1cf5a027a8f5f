using System;

namespace BrilaTro
{
    public static class CasUtil
    {
        private const string PlaceholderCas = "0-00-0";

        /// <summary>
        /// Returns null when the CAS is the "0-00-0" placeholder.
        /// </summary>
        public static string Normalize(string cas)
        {
            if (cas == null) return null;
            // Compares the trimmed value but returns the input untrimmed, e.g. " 0-00-0 " gives
            // null, while " 50-00-0" comes back with its spaces.
            return string.Equals(cas.Trim(), PlaceholderCas, StringComparison.Ordinal) ? null : cas;
        }
    }
}
