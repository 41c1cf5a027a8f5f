/*
 * Static string helpers. They format integers with thousands separators, scan for capitals and
 * digits, match a prefix pattern and count substrings. They also peel signed integers off either
 * end of a string, match and strip brackets, clean HTML, split plus/minus expressions into
 * coefficients and terms, and cut paths into file name, folder and extension.
 * ParsePlusMinusExpression reads each coefficient through TrimLeadingInteger, and
 * TrimGeneralParentheses depends on FindMatchingGeneralParenthesis.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;

namespace Util
{
    public class StringUtilities
    {
        /// <summary>
        /// Groups digits by thousands, starting from the billions tier. For example, 1234567 builds
        /// "1,", then "1,234,", then "1,234,567", and -1005 gives "-1,005".
        /// </summary>
        public static string FormatLargeNumber(int i)
        {
            int iAbs = (i >= 0) ? i : -i;

            String sResult = "";
            for (int iTier = 3; iTier >= 1; iTier--)
            {
                int iT = 1;
                for (int iPowerCounter = 0; iPowerCounter < iTier; iPowerCounter++)
                {
                    iT *= 1000;
                }
                // Once a group has been written, every lower tier is emitted even when it is zero,
                // so 1000000 becomes "1,000,000".
                if (iAbs >= iT || sResult != string.Empty)
                {
                    // The leading group is written as is; later groups are padded to three digits
                    // with "d3", so 1005 gives "005" after the comma rather than "5".
                    string strFormat = (sResult == string.Empty) ? string.Empty : "d3";
                    sResult += (iAbs / iT).ToString(strFormat) + ",";
                    iAbs %= iT;
                }

            }
            var strFormatFinal = (sResult == string.Empty) ? string.Empty : "d3";
            sResult += iAbs.ToString(strFormatFinal);

            if (i < 0) return "-" + sResult;

            else return sResult;
        }

        /// <summary>
        /// Returns -1 when no uppercase character lies at or after start; char.IsUpper accepts any
        /// Unicode uppercase letter.
        /// </summary>
        public static int IndexOfFirstCapitalLetter(string text, int start = 0)
        {
            int len = text.Length;
            int iResult = -1;
            for (int i = start; i < len; i++)
            {
                if (char.IsUpper(text, i))
                {
                    iResult = i;
                    break;
                }
            }
            return iResult;
        }

        public static int IndexOfLastDigit(string text)
        {
            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (char.IsDigit(text, i)) return i;
            }
            return -1;
        }

        public static int IndexOfFirstDigit(string text, int start = 0)
        {
            int len = text.Length;
            int iResult = -1;
            for (int i = start; i < len; i++)
            {
                if (char.IsDigit(text, i))
                {
                    iResult = i;
                    break;
                }
            }
            return iResult;
        }


        /// <summary>
        /// Returns -1 when every character from start onward is a digit, including when nothing
        /// follows start.
        /// </summary>
        public static int IndexOfFirstNonDigit(string text, int start = 0)
        {
            int len = text.Length;
            int iResult = -1;
            for (int i = start; i < len; i++)
            {
                if (!char.IsDigit(text, i))
                {
                    iResult = i;
                    break;
                }
            }
            return iResult;
        }


        /// <summary>
        /// Prefix match in the style of SQL LIKE: "_" matches any single character and the text may
        /// run past the pattern, so "C12H" matches "C_2". A "%" in the pattern raises
        /// NotImplementedException.
        /// </summary>
        public static bool LikeOperate(string text, string pattern)
        {
            if (pattern.Contains('%')) throw new NotImplementedException();

            int patter_len = pattern.Length;
            if (text.Length < patter_len) return false;

            for (int i = 0; i < patter_len; i++)
            {
                if (pattern[i] != '_' && text[i] != pattern[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// Counts non-overlapping matches by jumping past each hit, so "aaaa" holds "aa" twice. The
        /// empty-substring guard stops a loop whose position would never advance.
        /// </summary>
        public static int GetSubstringCount(string text, string substring)
        {
            if (substring == string.Empty) return 0;

            var result = 0;
            int k = 0;
            while ((k = text.IndexOf(substring, k)) >= 0)
            {
                result++;
                k += substring.Length;
            }
            return result;
        }

        /// <see cref="https://stackoverflow.com/questions/2835292/how-to-parse-the-integer-everything-before-the-first-non-integeral-character"/>
        /// <see cref="https://msdn.microsoft.com/en-us/library/aa664670(v=vs.71).aspx"/>
        public static string TrimLeadingInteger(string input)
        {
            int result;
            return TrimLeadingInteger(input, out result);
        }

        /// <summary>
        /// Reads an optional sign and leading digits after skipping leading whitespace, returns the
        /// rest of the string and puts the value in integer. For example, "2H2O" gives 2 and "H2O",
        /// and "-3Cl" gives -3 and "Cl".
        /// </summary>
        public static string TrimLeadingInteger(string input, out int integer)
        {
            string input_before_trim = input.TrimStart();
            input = input_before_trim;
            // Blank input yields 0 rather than the implied 1.
            if (input.Length == 0)
            {
                integer = 0;
                return input;
            }

            int sign = 1;

            // A sign with no digit right after it counts as ±1, so "-OH" yields -1 and "OH";
            // whitespace after the sign is not skipped.
            if (input[0] == '+' || input[0] == '-')
            {
                sign = (input[0] == '+') ? 1 : -1;
                if (input.Length == 1 || !char.IsDigit(input, 1))
                {
                    integer = sign;
                    return input.Substring(1);
                }
                input = input.Substring(1);
            }

            // Reached only without a sign, so a string with no leading digit gets the implied
            // coefficient 1 and is returned whole.
            if (!char.IsDigit(input, 0))
            {
                integer = sign;
                return input;
            }

            int len = input.Length;
            int iStopNumStarts = len;
            for (int i = 1; i < len; i++)
            {
                if (!char.IsDigit(input, i))
                {
                    iStopNumStarts = i;
                    break;
                }
            }

            // A string made only of digits goes through TryParse, so a value too large for int
            // becomes 0. A digit run followed by other text goes through int.Parse below, which
            // throws on overflow instead.
            if (iStopNumStarts == len)
            {
                int wholeNumber;
                int.TryParse(input, out wholeNumber);
                integer = sign * wholeNumber;
                return string.Empty;
            }

            integer = sign * int.Parse(input.Remove(iStopNumStarts));
            return input.Substring(iStopNumStarts);
        }

        /// <summary>
        /// Drops trailing whitespace, then any trailing digit run, then trailing '+' and '-'
        /// characters; the integer itself is discarded. "CH3-12" becomes "CH3", while "Fe3+" is
        /// returned as is because it does not end in a digit.
        /// </summary>
        public static string TrimTrailingInteger(string input)
        {
            input = input.TrimEnd();
            if (input.Length == 0) return input;
            if (!char.IsDigit(input, input.Length - 1)) return input;

            int len = input.Length;
            int stop_num_index = -1;
            for (int i = len - 2; i >= 0; i--)
            {
                if (!char.IsDigit(input, i))
                {
                    stop_num_index = i;
                    break;
                }
            }

            if (stop_num_index < 0) return string.Empty;

            input = input.Substring(0, stop_num_index + 1);//stop + 1 = length
            return input.TrimEnd(new[] { '-', '+' });
        }



        /// <summary>
        /// Removes one outer pair of (), [] or {} that encloses the whole trimmed string, so
        /// "((a))" gives "(a)". "(a)(b)" throws, because its first bracket closes before the end.
        /// Angle brackets are not stripped here, even though the matcher handles them.
        /// </summary>
        public static string TrimGeneralParentheses(string input)
        {
            input = input.Trim();
            if (input.Length == 0) return input;
            char first_char = input[0];

            switch (first_char)
            {
                case '(':
                case '[':
                case '{':
                    {
                        var len = input.Length;
                        var matching_parenthesis_pos = FindMatchingGeneralParenthesis(input, 0);
                        // A missing match (-1) also lands here and throws.
                        if (matching_parenthesis_pos != len - 1)
                        {
                            throw new Exception("parentheses not in pair");
                        }
                        else
                        {
                            var trimed_str = input.Substring(1, len - 2);
                            return trimed_str;
                        }
                    }
                default: return input;
            }
        }


        /// <summary>
        /// Returns the index of the bracket matching the one at parenthesis1Pos, searching forward
        /// from an opener or backward from a closer, or -1 if there is none; any other character at
        /// that position throws. Only brackets of the same kind count toward nesting, so in
        /// "(a[b)c]" index 0 matches index 4.
        /// </summary>
        public static int FindMatchingGeneralParenthesis(string data, int parenthesis1Pos)
        {
            char parenthesis1 = data[parenthesis1Pos];

            bool isLeft = false;
            char parenthesis2 = default(char);
            switch (parenthesis1)
            {
                case '(':
                    isLeft = true;
                    parenthesis2 = ')';
                    break;
                case '[':
                    isLeft = true;
                    parenthesis2 = ']';
                    break;
                case '{':
                    isLeft = true;
                    parenthesis2 = '}';
                    break;
                case '<':
                    isLeft = true;
                    parenthesis2 = '>';
                    break;

                case ')':
                    isLeft = false;
                    parenthesis2 = '(';
                    break;
                case ']':
                    isLeft = false;
                    parenthesis2 = '[';
                    break;
                case '}':
                    isLeft = false;
                    parenthesis2 = '{';
                    break;
                case '>':
                    isLeft = false;
                    parenthesis2 = '<';
                    break;

                default: throw new Exception();
            }

            ////STEP FORWARD
            var iFindPos = -1;
            var iParenthesesLayer = 0; // parenthesis1 without match  parenthesis2

            int iDataEndPos = data.Length;
            if (isLeft)
            {
                for (int iCharPos = parenthesis1Pos + 1; iCharPos < iDataEndPos; iCharPos++)
                {
                    char chr = data[iCharPos];
                    // The match test comes before the depth update, so only a closer met at depth
                    // 0 ends the scan. In "(a(b)c)" scanned from 0, the inner pair raises and then
                    // lowers the depth, and index 6 is returned.
                    if (chr == parenthesis2 && iParenthesesLayer == 0)
                    {
                        iFindPos = iCharPos;
                        break;
                    }
                    if (chr == parenthesis1) iParenthesesLayer++;
                    if (chr == parenthesis2) iParenthesesLayer--;
                }
            }
            else
            {
                // (3+x*(3+(x+y))) // parenthesis1Pos = parenthesis2Pos = 14
                for (int iCharPos = parenthesis1Pos - 1; iCharPos >= 0; iCharPos--)
                {
                    char chr = data[iCharPos];
                    if (chr == parenthesis2 && iParenthesesLayer == 0)
                    {
                        iFindPos = iCharPos;
                        break;
                    }
                    if (chr == parenthesis1) iParenthesesLayer++;
                    if (chr == parenthesis2) iParenthesesLayer--;
                }
            }

            return iFindPos;
        }


        /// <summary>
        /// Decodes HTML entities and removes "&lt;WBR&gt;" (case-sensitive). It then deletes the
        /// first "&lt;sup&gt;...&lt;/sup&gt;" span together with its content, so
        /// "m&lt;sup&gt;2&lt;/sup&gt;" becomes "m". A "&lt;sup&gt;" at the very start is left in
        /// place, because its index must exceed 0.
        /// </summary>
        public static string ReplaceHtmlCharacters(string text)
        {
            text = WebUtility.HtmlDecode(text);
            const string replaceHmtlTag = "<WBR>";
            text = text.Replace(replaceHmtlTag, "");

            const string sup = "<sup>";
            const string sup2 = "</sup>";
            // These are the character counts of "<sup>" and "</sup>".
            const int sup_length = 5;
            const int sup2_length = 6;
            int index_of_1 = text.IndexOf(sup);
            if (index_of_1 > 0)
            {
                int index_of_2 = text.IndexOf(sup2, index_of_1 + sup_length);
                if (index_of_2 > 0)
                {
                    var textHead = text.Remove(index_of_1);
                    var textElement = text.Substring(index_of_1 + sup_length, index_of_2 - index_of_1 - sup_length);
                    var textTail = text.Substring(index_of_2 + sup2_length);
                    text = textHead + textTail;
                }
            }
            return text;
        }

        /// <summary>
        /// Splits text at each '+' or '-' into terms and passes each one through
        /// TrimLeadingInteger. For example, "2H2O-OH" gives coefficients {2, -1} and elements
        /// {"H2O", "OH"}. Empty text gives empty lists.
        /// </summary>
        public static void ParsePlusMinusExpression(string text, out IList<int> coefficients,
            out IList<string> elements)
        {
            coefficients = new List<int>();
            elements = new List<string>();

            int textLen = text.Length;

            int start = 0;
            int endOfElement = -1;
            while ((endOfElement = FindEndOfTerm(text, start)) >= 0)
            {
                string term = text;
                if (endOfElement < text.Length - 1) term = text.Remove(endOfElement + 1);

                term = term.Substring(start);

                int coefficient;
                string element = TrimLeadingInteger(term, out coefficient);
                coefficients.Add(coefficient);
                elements.Add(element);

                start = endOfElement + 1;

                // This is the normal exit, because FindEndOfTerm returns a negative value only for
                // empty text.
                if (start >= textLen) break;
            }

        }

        /// <summary>
        /// Searching from start + 1 keeps a sign at the term's first position inside that term;
        /// with no later operator the term runs to the last character.
        /// </summary>
        private static int FindEndOfTerm(string text, int start)
        {
            var textLen = text.Length;
            for (int j = start + 1; j < textLen; j++)
            {
                if (text[j] == '+' || text[j] == '-')
                {
                    // if operator
                    return j - 1;
                }
            }
            return textLen - 1;
        }


        /// <summary>
        /// Takes the text after the last '\' or '/' and cuts it at the last dot, so
        /// "C:\data\run.1.d" gives "run.1". A dot in the first position is kept, so ".cfg" stays
        /// whole.
        /// </summary>
        public static string ExtractExtensionlessFileName(string fullPath)
        {
            var splittedPath = fullPath.Split('\\', '/');
            var len = splittedPath.Length;
            var fileName = splittedPath[len - 1];
            var iCharPost_Dot = fileName.LastIndexOf('.');
            if (iCharPost_Dot > 0)
            {
                return fileName.Substring(0, iCharPost_Dot);
            }
            else
            {
                return fileName;
            }
        }

        public static string ExtractFileName(string fullFilePath)
        {
            var delimiters = new[] { '\\', '/' };
            // With no separator LastIndexOfAny returns -1, so the whole string is treated as the
            // file name.
            var iCharPost_Split = fullFilePath.LastIndexOfAny(delimiters);
            return fullFilePath.Substring(iCharPost_Split + 1);
        }

        public static string ExtractFolder(string fullFilePath)
        {
            var delimiters = new[] { '\\', '/' };
            var iCharPost_Split = fullFilePath.LastIndexOfAny(delimiters);
            // With no separator the length passed is -1, and Substring throws
            // ArgumentOutOfRangeException.
            return fullFilePath.Substring(0, iCharPost_Split);
        }
        /// <summary>
        /// Returns the text after the last dot, so "a.tar.gz" gives "gz"; without a dot the whole
        /// name comes back.
        /// </summary>
        public static string ExtractFileExtension(string fileName)
        {
            var iCharPost_Dot = fileName.LastIndexOf('.');
            return fileName.Substring(iCharPost_Dot + 1);
        }
    }
}
