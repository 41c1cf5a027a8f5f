/*
 * Static, stateless string helpers for thousands-separated integers, splitting file paths on
 * either slash, removing a leading or trailing integer, and pairing brackets.
 * TrimGeneralParentheses relies on FindMatchingGeneralParenthesis to check that an opening bracket
 * at the start closes at the very end before dropping the pair. The path helpers serve
 * RecordFilePath in EditablePersistantDocument, which splits a chosen file path into folder, name
 * and extension.
 */
using System;





namespace Util
{
    public class StringUtilities
    {
        /// <summary>
        /// Splits off groups of billions, millions and thousands, writing the first group unpadded
        /// and later ones with three digits. Example: -1000005 gives x = 1000005, then "1," with x
        /// = 5, then "000,", then "005", so "-1,000,005".
        /// </summary>
        public static string FormatLargeNumber(int i)
        {
            int x = (i >= 0) ? i : (-i);
            string result = "";

            for (int power = 3; power >= 1; power--)
            {
                int div = 1;

                for (int j = 0; j < power; j++)
                {
                    div *= 1000;
                }
                if (x >= div || result != string.Empty)
                {
                    string format = (result == string.Empty) ? "" : "d3";
                    result += (x / div).ToString(format) + ",";
                    x = (x % div);
                }
            }

            {
                string format = (result == string.Empty) ? "" : "d3";
                result += x.ToString(format);
            }

            if (i < 0)
            {
                return "-" + result;
            }

            return result;
        }




        /// <summary>
        /// Splits on both \ and /, so mixed separators work; a dot at position 0 is not taken as an
        /// extension, so ".cfg" stays ".cfg", while a.b.c gives a.b.
        /// </summary>
        public static string ExtractExtensionlessFileName(string fullPath)
        {
            string[] parts = fullPath.Split(new char[] { '\\', '/' });
            string fileName = parts[parts.Length - 1];
            int pos = fileName.LastIndexOf('.');
            if (pos > 0)
            {
                return fileName.Substring(0, pos);
            }

            return fileName;
        }

        public static string ExtractFileName(string fullFilePath)
        {
            // With no separator pos is -1 and the whole string is returned.
            int pos = fullFilePath.LastIndexOfAny(new char[] { '\\', '/' });
            return fullFilePath.Substring(pos + 1);
        }

        public static string ExtractFolder(string fullFilePath)
        {
            // The input must contain \ or /; otherwise pos is -1 and Substring throws
            // ArgumentOutOfRangeException.
            int pos = fullFilePath.LastIndexOfAny(new char[] { '\\', '/' });
            return fullFilePath.Substring(0, pos);
        }

        public static string ExtractFileExtension(string fileName)
        {
            // Returns the whole input when there is no dot, since pos + 1 is then 0.
            int pos = fileName.LastIndexOf('.');
            return fileName.Substring(pos + 1);
        }



        /// <summary>
        /// Removes an optionally signed leading integer and returns what follows, untrimmed: "  -12
        /// abc" gives " abc", "123" gives an empty string, and "-x" or "abc" come back only
        /// start-trimmed.
        /// </summary>
        public static string TrimLeadingInteger(string input)
        {
            string result = input.TrimStart();
            if (result.Length == 0)
            {
                return result;
            }

            // in case it is a signed number
            if (result[0] == '+' || result[0] == '-')
            {
                // if the sign is the only letter
                if (result.Length == 1)
                {
                    return result;
                }

                // is it a digit?
                if (Char.IsDigit(result, 1) == false)
                {
                    return result;
                }
                // skip the sign
                result = result.Substring(1);
            }

            if (Char.IsDigit(result, 0) == false)
            {
                return result;
            }

            int len = result.Length;
            int nonDigitPos = len;

            for (int pos = 1; pos < len; pos++)
            {
                if (Char.IsDigit(result, pos) == false)
                {
                    nonDigitPos = pos;
                    break;
                }
            }

            // all digits
            if (nonDigitPos == len)
            {
                return string.Empty;
            }

            return result.Substring(nonDigitPos);
        }


        /// <summary>
        /// Removes a trailing integer and any signs just before it: "ab-12" gives "ab", "ab 12"
        /// gives "ab " with its space, and an all-digit string gives an empty string.
        /// </summary>
        public static string TrimTrailingInteger(string input)
        {
            string result = input.TrimEnd();
            if (result.Length == 0)
            {
                return result;
            }

            // the last letter is not a digit
            if (Char.IsDigit(result, result.Length - 1) == false)
            {
                return result;
            }

            int len = result.Length;
            int firstDigitPos = -1;

            // search backwards
            for (int pos = len - 2; pos >= 0; pos--)
            {
                // found a non-digit character
                if (Char.IsDigit(result, pos) == false)
                {
                    firstDigitPos = pos;
                    break;
                }
            }

            // all digits
            if (firstDigitPos < 0)
            {
                return string.Empty;
            }

            result = result.Substring(0, firstDigitPos + 1);		// get the first non-digit character

            // it may be a negative sign or a positive sign
            return result.TrimEnd(new char[] { '-', '+' });
        }

        /// <summary>
        /// Strips one outer pair only when it encloses the whole trimmed string: " {a{b}} " gives
        /// "a{b}", while "(a)(b)" or "(a" throw because the match is not the last character or is
        /// missing (-1).
        /// </summary>
        public static string TrimGeneralParentheses(string input)
        {
            string str = input.Trim();
            if (str.Length == 0)
            {
                return str;
            }

            switch (str[0])
            {
                case '(':
                case '[':
                case '{':
                    {
                        int pos = FindMatchingGeneralParenthesis(str, 0);
                        if (pos != (str.Length - 1))
                        {
                            throw new Exception("parentheses not in pair");
                        }

                        return str.Substring(1, str.Length - 2);
                    }
                default:
                    {
                        return str;
                    }
            }
        }

        /// <summary>
        /// Searches forward from an opening bracket or backward from a closing one and returns the
        /// partner's index, or -1 if there is none; any other starting character throws. Depth
        /// counts only the same bracket kind, so other kinds are skipped. Example: in "f(a(b)c)"
        /// from 1, the ) at 5 only lowers depth from 1 to 0, and 7 is returned.
        /// </summary>
        public static int FindMatchingGeneralParenthesis(string data, int parenthesis1Pos)
        {
            char parenthesis1 = data[parenthesis1Pos];

            bool searchForCloseParenthesis = false;
            char parenthesis2 = '\0';

            switch (parenthesis1)
            {
                case '(':
                    {
                        searchForCloseParenthesis = true;
                        parenthesis2 = ')';
                        break;
                    }
                case '[':
                    {
                        searchForCloseParenthesis = true;
                        parenthesis2 = ']';
                        break;
                    }
                case '{':
                    {
                        searchForCloseParenthesis = true;
                        parenthesis2 = '}';
                        break;
                    }
                case ')':
                    {
                        searchForCloseParenthesis = false;
                        parenthesis2 = '(';
                        break;
                    }
                case ']':
                    {
                        searchForCloseParenthesis = false;
                        parenthesis2 = '[';
                        break;
                    }
                case '}':
                    {
                        searchForCloseParenthesis = false;
                        parenthesis2 = '{';
                        break;
                    }
                default:
                    {
                        throw new Exception();
                    }
            }

            int matchPos = -1;
            int depth = 0;
            int dataLen = data.Length;

            if (searchForCloseParenthesis == true)
            {
                for (int pos = parenthesis1Pos + 1; pos < dataLen; pos++)
                {
                    char c = data[pos];
                    // The match test runs before the depth update, so a partner at depth 0 is
                    // returned instead of lowering the depth.
                    if (c == parenthesis2 && depth == 0)
                    {
                        matchPos = pos;
                        break;
                    }
                    if (c == parenthesis1)
                    {
                        depth++;
                    }
                    if (c == parenthesis2)
                    {
                        depth--;
                    }
                }
            }
            else
            {
                for (int pos = parenthesis1Pos - 1; pos >= 0; pos--)
                {
                    char c = data[pos];
                    if (c == parenthesis2 && depth == 0)
                    {
                        matchPos = pos;
                        break;
                    }
                    if (c == parenthesis1)
                    {
                        depth++;
                    }
                    if (c == parenthesis2)
                    {
                        depth--;
                    }
                }
            }

            return matchPos;
        }

    }
}
