/*
 * Splits one line of command text into tokens on demand. The caller calls GetToken, reads
 * CurrTokenType and the matching value accessor, and then calls Advance. GetToken caches its
 * result until Advance moves the scan position past that token, so repeated GetToken calls return
 * the same token. Tokens are identifiers (AND, OR and NOT become operators), numbers parsed
 * through one shared regular expression, two forms of quoted string, and one- or two-character
 * operators. The end of the line yields TOK_EOI, and text that fits none of these forms yields
 * TOK_INVALID.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Globalization;


namespace Agilent.MassSpectrometry.MSDChem
{
    public class Lex
    {
        /// <summary>
        /// These are the token ids that CurrTokenType reports. TOK_EOI marks the end of the line,
        /// and TOK_INVALID marks a position where no token could be formed, including an
        /// unterminated string.
        /// </summary>
        public const short TOK_PLUS = 0;
        public const short TOK_MINUS = 1;
        public const short TOK_MULT = 2;
        public const short TOK_DIV = 3;
        public const short TOK_LESS = 4;
        public const short TOK_GREATER = 5;
        public const short TOK_LESSEQ = 6;
        public const short TOK_GREATEREQ = 7;
        public const short TOK_NOTEQ = 8;
        public const short TOK_EQUAL = 9;
        public const short TOK_AND = 10;
        public const short TOK_OR = 11;
        public const short TOK_COLON = 12;
        public const short TOK_NOT = 13;
        public const short TOK_LPAREN = 14;
        public const short TOK_RPAREN = 15;
        public const short TOK_LSQBRACK = 16;
        public const short TOK_RSQBRACK = 17;
        public const short TOK_COMMA = 18;
        public const short TOK_POUND = 19;
        public const short TOK_IDENT = 20;
        public const short TOK_NUMERAL = 21;
        public const short TOK_STRING = 22;
        public const short TOK_EOI = 23;
        public const short TOK_INVALID = -1;

        /// <summary>
        /// Token kinds as plug-ins name them: STRING is a word (an identifier). This lexer has no
        /// device keywords, so CONSOLE and PRINTER are kinds no token has.
        /// </summary>
        public enum Type : short { STRING = TOK_IDENT, CONSOLE = -2, PRINTER = -3 }

        /// <summary>
        /// Holds the value of the last numeric token. It is never cleared, so it is stale unless
        /// the current token is TOK_NUMERAL.
        /// </summary>
        protected double m_dValue;
        /// <summary>
        /// Holds the text of the last identifier or string token. Operator tokens leave the
        /// previous text in place.
        /// </summary>
        protected string m_sValue;

        private string m_InputLine;
        /// <summary>
        /// Set by GetToken and cleared by Advance or SetInputLine; while it is set, GetToken
        /// returns without rescanning.
        /// </summary>
        protected bool m_fTokenCached;
        private int m_LexPos;   // current position of token within the input line
        /// <summary>
        /// The index just past the current token, which Advance copies into m_LexPos.
        /// </summary>
        private int m_LookAhead;
        /// <summary>
        /// Shared by all instances and built once. It matches, anchored at the start, an optional
        /// sign, digits, an optional point with optional digits, and an optional exponent.
        /// </summary>
        private static Regex m_strtod;

        public static Regex GetStrtod() { return m_strtod; }

        static Lex()
        {
            // For example, on "12.5e-3+x" it matches "12.5e-3", and on "7." it matches "7."
            // because the fraction digits may be empty.
            m_strtod = new Regex(@"^([+-]?\d+\.?\d*)([eE][-+]?[\d]+)?");
        }
        
        protected short m_tokenId = TOK_INVALID; // current token id,
                                            // set to INvalid for init

        public Lex()
        {
            // This constructor leaves the input line null, so SetInputLine must be called before
            // GetToken, which reads the line's Length.
            m_tokenId = TOK_INVALID; // current token id,
            // set to INVALID for init
            m_InputLine = null;
            m_fTokenCached = false;
            m_LexPos = 0;
            m_LookAhead = 0;
        }

        public Lex(string inputLine)
        {
            m_tokenId = TOK_INVALID; // current token id,
            // set to INVALID for init
            m_InputLine = inputLine;
            m_fTokenCached = false;
            m_LexPos = 0;
            m_LookAhead = 0;
        }

        /// <summary>
        /// Classifies the first non-blank character and sets m_tokenId and m_LookAhead, plus the
        /// token value for identifiers, numbers and strings.
        /// </summary>
        public virtual void GetToken()
        {
            short numCharsInStringlike;
            // A cached token stays current until Advance, so a caller may call GetToken several
            // times before reading the token.
            if (m_fTokenCached)
            {
                return;
            }
            m_fTokenCached = true;
            // Starting as invalid means that a character matched by no branch below leaves
            // TOK_INVALID.
            m_tokenId = TOK_INVALID;

            // skip proceeding whitespace
            m_LexPos = SkipWhitespace(m_LexPos);

            // SkipWhitespace returns at most the line length, so a blank or fully consumed line
            // ends here. Setting m_LookAhead to m_LexPos makes Advance stay put, so later calls
            // keep returning TOK_EOI.
            if (m_LexPos == m_InputLine.Length)
            {
                m_LookAhead = m_LexPos;
                m_tokenId = TOK_EOI;
                return;
            }

            int newIndex;

            char ch = m_InputLine[m_LexPos];

            // is this an identifier?
            if (char.IsLetter(ch) || (ch == '_'))
            {
                // For example, on "Name$ = 3" the identifier is "Name$" and m_LookAhead ends just
                // after the '$'. CheckKeywords returns TOK_IDENT for it, whereas "and" would
                // become TOK_AND.
                GetIdent(m_LexPos, out m_LookAhead);
                newIndex = m_LookAhead - m_LexPos;
                m_sValue = m_InputLine.Substring(m_LexPos, newIndex);
                m_tokenId = CheckKeywords(m_sValue);
                return;
            }

            // A leading '.' also starts a number, so ".5" gives 0.5. A sign never belongs to the
            // numeral here: "-3" lexes as TOK_MINUS followed by TOK_NUMERAL 3.
            if ((char.IsDigit(ch)) || (ch == '.'))
            {
                m_dValue = DormerexCPCom_strtod(m_LexPos, out m_LookAhead);
                m_tokenId = TOK_NUMERAL;
                return;
            }

            //
            // string literal can be single double string:
            // "This is a test"
            //
            if (ch == '"')
            {
                // For example, on "ab""c" the doubled quote is skipped as a pair and the loop
                // stops at the final quote with numCharsInStringlike at 6. m_LookAhead then lands
                // 7 past the start, and the raw value ab""c becomes ab"c.
                bool sawEscapedQuote = false;
                numCharsInStringlike = 1;
                // numCharsInStringlike counts from the opening quote, so when the loop exits it is
                // the offset of the closing quote.
                while (m_LexPos + numCharsInStringlike < m_InputLine.Length)
                {
                    // parse to next quote
                    if (m_InputLine[m_LexPos + numCharsInStringlike] == '\"')
                    {
                        // make sure its not a double double quote
                        if (m_InputLine.Length > m_LexPos + numCharsInStringlike + 1 && m_InputLine[m_LexPos + numCharsInStringlike + 1] == '\"')
                        {
                            sawEscapedQuote = true;
                            numCharsInStringlike++;
                        }
                        else
                            break;
                    }
                    numCharsInStringlike++;
                }
                // unterminated string literal leaves the token invalid
                if (m_LexPos + numCharsInStringlike >= m_InputLine.Length)
                    return;
                m_LookAhead = m_LexPos + numCharsInStringlike + 1;
                // The value leaves out both delimiters: it starts one past the opening quote and
                // has numCharsInStringlike - 1 characters.
                m_sValue = m_InputLine.Substring(m_LexPos + 1, numCharsInStringlike - 1);
                // The collapsing pass runs only when a doubled quote was seen.
                if (sawEscapedQuote)
                    ProcessEmbeddedQuotes(ref m_sValue);
                m_tokenId = TOK_STRING;
                return;
            }

            //
            // or string literal can be like this:
            // `"This is a test"'
            // to support using double quotes in a string
            //
            if (ch == '`')
            {
                // Nesting counts inner backticks, so each one must be closed by its own apostrophe
                // before the outer literal ends. For example, "`a`b'c'" gives the value a`b'c.
                // Double quotes inside are kept as they are.
                short nesting = 1;
                numCharsInStringlike = 1;
                while (m_LexPos + numCharsInStringlike < m_InputLine.Length)
                {
                    // parse to next quote
                    if (m_InputLine[m_LexPos + numCharsInStringlike] == '\'')
                    {
                        // The apostrophe test comes before the backtick test, so an apostrophe at
                        // nesting level 1 always ends the literal.
                        if (nesting == 1)
                            break;
                        else
                            nesting--;
                    }
                    if (m_InputLine[m_LexPos + numCharsInStringlike] == '`')
                    {
                        nesting++;
                    }
                    numCharsInStringlike++;
                }
                // unterminated string literal leaves the token invalid
                if (m_LexPos + numCharsInStringlike >= m_InputLine.Length)
                    return;
                m_LookAhead = m_LexPos + numCharsInStringlike + 1;
                m_sValue = m_InputLine.Substring(m_LexPos + 1, numCharsInStringlike - 1);
                m_tokenId = TOK_STRING;
                return;
            }

            if (ch == '(')
            {
                // Each single-character token consumes exactly one character, so m_LookAhead is
                // one past m_LexPos.
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_LPAREN;
                return;
            }
            if (ch == ')')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_RPAREN;
                return;
            }
            if (ch == '[')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_LSQBRACK;
                return;
            }
            if (ch == ']')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_RSQBRACK;
                return;
            }
            if (ch == ',')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_COMMA;
                return;
            }
            if (ch == '=')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_EQUAL;
                return;
            }
            if (ch == ':')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_COLON;
                return;
            }
            if (ch == '+')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_PLUS;
                return;
            }
            if (ch == '-')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_MINUS;
                return;
            }
            if (ch == '*')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_MULT;
                return;
            }
            if (ch == '/')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_DIV;
                return;
            }
            if (ch == '>')
            {
                // The bounds check lets a '>' at the end of the line still lex as TOK_GREATER
                // instead of reading past the string.
                if (m_LexPos + 1 < m_InputLine.Length && m_InputLine[m_LexPos + 1] == '=')
                {
                    m_LookAhead = m_LexPos + 2;
                    m_tokenId = TOK_GREATEREQ;
                    return;
                }
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_GREATER;
                return;
            }
            if (ch == '<')
            {
                if (m_LexPos + 1 < m_InputLine.Length && m_InputLine[m_LexPos + 1] == '=')
                {
                    m_LookAhead = m_LexPos + 2;
                    m_tokenId = TOK_LESSEQ;
                    return;
                }
                // "<>" is not-equal and "<=" is less-or-equal. A lone '<' consumes one character.
                if (m_LexPos + 1 < m_InputLine.Length && m_InputLine[m_LexPos + 1] == '>')
                {
                    m_LookAhead = m_LexPos + 2;
                    m_tokenId = TOK_NOTEQ;
                    return;
                }
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_LESS;
                return;
            }
            if (ch == '#')
            {
                m_LookAhead = m_LexPos + 1;
                m_tokenId = TOK_POUND;
                return;
            }
        }


        /// <summary>
        /// Collapses each doubled double quote into one. A quote is copied, a quote directly after
        /// it is dropped, and prev becomes '\0' so that a third quote starts a new pair. For
        /// example, a""""b becomes a""b.
        /// </summary>
        private void ProcessEmbeddedQuotes(ref string stringToFix)
        {
            StringBuilder output = new StringBuilder();
            int indexOfString = 0;
            // The initial value is not a double quote, so the first character is always copied.
            char prev = (char)65535;
            
            for (indexOfString = 0; indexOfString < stringToFix.Length; indexOfString++)
            {
                char c = stringToFix[indexOfString];
                //
                // copy this as we always do
                //
                if ('\"' != prev)
                {
                    output.Append(c);
                }
                //
                // copy is we're in a string, but there is a singleton double quote
                //
                else if ('\"' != c)
                {
                    output.Append(c);
                }
                //
                // if we have a current double quote and we're seeing another, don't copy
                // and set the prev value to '\0' so we're neither in a string or waiting
                // for a new string.
                //
                else
                {
                    prev = '\0';
                    continue;
                }
                //
                // save the the last character as prev, for the next iteration
                //
                prev = c;
            }
            stringToFix = output.ToString();
        }

        /// <summary>
        /// Only spaces and tabs are skipped, so any other whitespace character reaches the token
        /// tests and yields TOK_INVALID. The method returns the line length when the rest of the
        /// line is blank.
        /// </summary>
        protected int SkipWhitespace(int p)
        {
            int curPos = p;

            for (; curPos < m_InputLine.Length; curPos++)
            {
                if ((m_InputLine[curPos] != ' ') &&
                    (m_InputLine[curPos] != '\t'))
                    break;
            }

            return curPos;
        }

        /// <summary>
        /// The caller guarantees that the first character is a letter or underscore. The scan takes
        /// letters, digits and underscores, then at most one trailing '$', so "a$b" lexes as "a$"
        /// followed by the identifier "b".
        /// </summary>
        private void GetIdent(int nptr, out int endptr)
        {
            Debug.Assert(nptr < m_InputLine.Length);

            int curPos = nptr + 1;
            for (; curPos < m_InputLine.Length; curPos++)
            {
                if (!(char.IsLetterOrDigit(m_InputLine[curPos]) || m_InputLine[curPos] == '_'))
                {
                    break;
                }
            }

            if (curPos < m_InputLine.Length && m_InputLine[curPos] == '$')
                curPos++;
            endptr = curPos;
            return;
        }

        /// <summary>
        /// The comparison ignores case using the current culture, so "or", "Or" and "OR" all give
        /// TOK_OR.
        /// </summary>
        protected static short CheckKeywords(string nptr)
        {
            if (nptr.Equals("OR", StringComparison.CurrentCultureIgnoreCase))
            {
                return TOK_OR;
            }
            if (nptr.Equals("AND", StringComparison.CurrentCultureIgnoreCase))
            {
                return TOK_AND;
            }
            if (nptr.Equals("NOT", StringComparison.CurrentCultureIgnoreCase))
            {
                return TOK_NOT;
            }
            return TOK_IDENT;
        }

        /// <summary>
        /// Returns the parsed value and sets endptr to the line index just past the numeral.
        /// </summary>
        protected double DormerexCPCom_strtod(int nptr, out int endptr)
        {
            double result;

            StringBuilder strRemainingLine = new StringBuilder();
            int numCharsChomped;
            // In this branch, ".5e3)" is parsed as "0.5e3" with 5 characters chomped. endptr is
            // nptr + 4 because the prepended zero is not in the line.
            if (m_InputLine[nptr] == '.')
            {
                //
                // we have '.' \dddEeee", we must convert to 0.\dddEeee in order
                // to succeed

                strRemainingLine.Append('0');
                strRemainingLine.Append(m_InputLine.Substring(nptr, m_InputLine.Length - nptr));
                result = _tcstod(strRemainingLine.ToString(), out numCharsChomped);
                endptr = nptr + numCharsChomped - 1;

            }
            else
            {
                // For example, "42abc" matches "42", so endptr is nptr + 2.
                result = _tcstod(m_InputLine.Substring(nptr, m_InputLine.Length - nptr), out numCharsChomped);
                endptr = nptr + numCharsChomped;
            }
            return result;
        }


        /// <summary>
        /// methods for accessing current token
        /// </summary>
        public void Advance()
        {
            // Moves the scan position past the cached token and clears the cache, so the next
            // GetToken reads the following token.
            m_LexPos = m_LookAhead;
            m_fTokenCached = false;
        }

        public double CurrTokNumericValue()
        {
            return m_dValue;
        }

        public string CurrTokStringValue()
        {
            return m_sValue;
        }

        public bool IsTokenCached()
        {
            return m_fTokenCached;
        }

        public short CurrTokenType()
        {
            return m_tokenId;
        }

        public string GetUnprocessedInputLine()
        {
            return m_InputLine;
        }

        /// <summary>
        /// A null argument keeps the current line but still rewinds to its start and drops the
        /// cached token.
        /// </summary>
        public void SetInputLine(string inputLine)
        {
            if (inputLine != null)
                m_InputLine = inputLine;
            m_LexPos = 0;
            m_fTokenCached = false;
        }

        private void GetInputLine(out string inputLine)
        {
            if (m_InputLine != null)
                inputLine = m_InputLine.Substring(m_LexPos, m_InputLine.Length);
            else
                inputLine = null;
        }

        public string GetInputLine()
        {
            // Returns the text from m_LexPos, the start of the current token, to the end. After
            // Advance this is the text that follows the token.
            return (m_InputLine)!=null ? m_InputLine.Substring(m_LexPos, m_InputLine.Length - m_LexPos) : null;
        }

        /// <summary>
        /// Parses with the invariant culture, so '.' is the decimal point whatever the current
        /// culture is. numCharsChomped is the match length, or 0 with a result of 0 when nothing
        /// matches.
        /// </summary>
        private static double _tcstod(String p, out int numCharsChomped)
        {
            Match match = GetStrtod().Match(p);
            numCharsChomped = 0;
            if (match.Success)
            {
                String strDouble = match.Groups[0].Value;
                numCharsChomped = strDouble.Length;
                double dblTemp;
                // On failure TryParse leaves dblTemp at 0, and that value is returned together
                // with the match length.
                Double.TryParse(strDouble, NumberStyles.AllowLeadingWhite |
                    NumberStyles.AllowTrailingWhite |
                    NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign |
                    NumberStyles.AllowDecimalPoint |
                    NumberStyles.AllowThousands |
                    NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out dblTemp);
                return dblTemp;
            }
            return 0;
        }
    } // end Lex class
}
