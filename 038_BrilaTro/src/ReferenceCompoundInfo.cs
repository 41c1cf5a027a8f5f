/*
 * Extracts a level name and an abbreviation from a text, leaving both null when it does not match.
 */
using System.Text.RegularExpressions;

namespace BrilaTro
{
    public class ReferenceCompoundInfo
    {
        /// <summary>
        /// Group 1 takes the run of I's after Standard, and group 2 takes the last word; for
        /// example "Standard II mix A1" gives II and A1.
        /// </summary>
        private static readonly Regex ReRefAmount = new Regex(@"Standard\s*(I*).*?(\w+)$", RegexOptions.IgnoreCase);

        public ReferenceCompoundInfo(string text)
        {
            var matches = ReRefAmount.Matches(text);
            if (matches.Count <= 0)
            {
                return;
            }

            var match = matches[0];
            LevelName = match.Groups[1].Value;
            Abbreviation = match.Groups[2].Value;
        }

        public string LevelName { get; set; }

        public string Abbreviation { get; set; }
    }
}
