/*
 * Parses chemical formulas such as "C6H5(CH3)2" against an atomic weight table and produces a
 * formula string and molecular weight; the file also holds an enum description lookup and a folder
 * picker that requires a path suffix. LoadAWtable fills the element list first, because parse
 * records store positions in that list. ParseOneLevel, fed by GetToken and the Lex helpers, builds
 * linked records in m_ParseRec and returns the index of the first one. TallyFormula walks the
 * records from that index and adds atom counts into the element list, and CalcMw reads those
 * counts back. Parse records and element counts are instance state that grows across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace Agilent.MassSpectrometry.MSDChem
{
    class ELEMENTUNION
    {
        internal string symbol = string.Empty;
    }

    /// <summary>
    /// One row of the atomic weight table: the symbol in u1, its weight, and the atom count that
    /// TallyFormula accumulates and CalcMw reads.
    /// </summary>
    class CHEM_ELEMENT
    {
        internal double atWt;
        internal Int16 count;
        internal ELEMENTUNION u1 = new ELEMENTUNION();
    }

    class PARSERECUNION
    {
        internal Int16 element;
        internal Int16 left;
    }

    /// <summary>
    /// A parse record. When singleAtom is 1, u1.element is a position in m_elList. When it is 0,
    /// the record is a parenthesised group and u1.left is the index of the group's first record.
    /// right chains records at the same level and ends at LEDUT_NULLPTR. count is the repeat count.
    /// </summary>
    class ELEMENT_PARSE
    {
        internal Int16 count;
        internal Int16 singleAtom;
        internal Int16 right;
        internal PARSERECUNION u1 = new PARSERECUNION();
    }

    public class ElementParse
    {

        # region  Local Members

        private List<CHEM_ELEMENT> m_elList = new List<CHEM_ELEMENT>();
        private List<ELEMENT_PARSE> m_ParseRec = new List<ELEMENT_PARSE>();

        /// <summary>
        /// Marks "no record" in left and right links, and is the return value of an empty parse.
        /// </summary>
        private const Int16 LEDUT_NULLPTR = -1;
        /// <summary>
        /// Index the next new parse record will get. LexElement and the group branch append with
        /// Add while ParseOneLevel addresses the record by this index, so it must stay equal to
        /// m_ParseRec.Count.
        /// </summary>
        private Int16 m_AllocNo = 0;

        /// <summary>
        /// Placeholder record index passed to GetToken for token types that write no record.
        /// </summary>
        private const int LEDUT_PR_MAX = 50;
        private const int LEDUT_ELLIST_SIZE = 120;

        /// <summary>
        /// GetToken's "no match" value, and also the failure value ParseOneLevel writes to
        /// succeeded.
        /// </summary>
        private const int LEDUT_NOTELEMENT = 0;

        private const int LEDUT_LEX_ELEMENT = 10;
        private const int LEDUT_LEX_NUMBER = 11;
        private const int LEDUT_LEX_LPAREN = 12;
        private const int LEDUT_LEX_RPAREN = 13;
        private const int LEDUT_LEX_EOI = 14;
        #endregion

        # region LedutCalcMw
        /// <summary>
        /// Walks the table in file order rather than formula order. Each symbol with a non-zero
        /// count is right-aligned in two columns (" H"), followed by its count unless that count is
        /// 1. mw sums count times weight. Example with H 1.008 count 2 and O 15.999 count 1, H
        /// listed first: " H2 O" and 18.015.
        /// </summary>
        public void CalcMw(out string formStr, out double mw)
        {
            formStr = string.Empty;
            mw = 0;
            for (Int16 i = 0; i < m_elList.Count; i++)
            {
                if (m_elList[i].count != 0)
                {
                    string tmp;
                    tmp = string.Format("{0,2:G}", m_elList[i].u1.symbol);
                    formStr = formStr + tmp;
                    if (m_elList[i].count != 1)
                    {
                        tmp = m_elList[i].count.ToString();
                        formStr = formStr + tmp;
                    }


                    mw = mw + (m_elList[i].count * m_elList[i].atWt);
                }
            }
        }
        # endregion

        # region TallyFormula
        /// <summary>
        /// Follows the right chain from index and adds multiplier times each record's count to that
        /// element's count. Groups recurse with their own count folded into the multiplier. For
        /// "(CH3)2" with multiplier 1, the group count is 2, so C gets 2 and H gets 2*3=6. Counts
        /// are added to existing values, so repeated tallies accumulate.
        /// </summary>
        public void TallyFormula(Int16 index, Int16 multiplier)
        {
            while (index != (Int16)LEDUT_NULLPTR)
            {
                if (m_ParseRec[index].singleAtom == 0)
                {
                    TallyFormula(m_ParseRec[index].u1.left, (Int16)(multiplier * m_ParseRec[index].count));
                }
                else
                {

                    m_elList[m_ParseRec[index].u1.element].count += (Int16)(multiplier * m_ParseRec[index].count);
                }

                index = m_ParseRec[index].right;
            }
        }
        #endregion

        #region LedutParseOneLevel
        /// <summary>
        /// Parses one nesting level from strPos and returns the index of its first record, or
        /// LEDUT_NULLPTR if none was made. A level ends at end of input with succeeded 1. It also
        /// ends at the first token that is neither '(' nor a known element, such as ')', with
        /// succeeded 0 and strPos still at that token; the nested caller relies on this to read the
        /// ')'. Trace "H2O": record 0 is H with count 2, record 1 is O with count 1, 0.right is 1,
        /// and the call returns 0.
        /// </summary>
        public Int16 ParseOneLevel(string inputStr, ref Int16 strPos, out Int16 succeeded)
        {
            Int16 tok;
            Int16 last = (Int16)LEDUT_NULLPTR;
            Int16 start = (Int16)LEDUT_NULLPTR;
            Int16 left = (Int16)LEDUT_NULLPTR;
            Int16 right = 0;

            // GetToken returns non-zero here only once only whitespace remains, so the loop runs
            // until then.
            while ((tok = GetToken(inputStr, ref strPos, (Int16)LEDUT_PR_MAX, (Int16)LEDUT_LEX_EOI)) == LEDUT_NOTELEMENT)
            {
                Int16 element = 0;
                if (GetToken(inputStr, ref strPos, (Int16)LEDUT_PR_MAX, (Int16)LEDUT_LEX_LPAREN) != LEDUT_NOTELEMENT)
                {
                    // The nested call's succeeded is not checked; what decides the group is
                    // whether a ')' follows.
                    left = ParseOneLevel(inputStr, ref strPos, out succeeded);

                    tok = GetToken(inputStr, ref strPos, (Int16)LEDUT_PR_MAX, (Int16)LEDUT_LEX_RPAREN);
                    // Non-empty group: a new group record points at the nested chain, and its
                    // count comes from the number read below.
                    if ((tok) != LEDUT_NOTELEMENT && (left) != (Int16)LEDUT_NULLPTR)
                    {
                        // a nested array.
                        right = m_AllocNo++;
                        m_ParseRec.Add(new ELEMENT_PARSE());
                        m_ParseRec[right].u1.left = left;
                        m_ParseRec[right].singleAtom = 0;
                        m_ParseRec[right].right = (Int16)LEDUT_NULLPTR;
                    }
                    else if ((tok) != LEDUT_NOTELEMENT)
                    {
                        // An empty "()" still gets a record so a following number has somewhere to
                        // go, but element = 1 keeps it out of the chain.
                        element = 1;
                        right = m_AllocNo++;
                        m_ParseRec.Add(new ELEMENT_PARSE());
                    }
                }
                else
                {
                    // The index is reserved before lexing because LexElement appends the record
                    // this index must refer to; on failure the reservation is given back.
                    right = m_AllocNo++;
                    tok = GetToken(inputStr, ref strPos, right, (Int16)LEDUT_LEX_ELEMENT);
                    if (tok == LEDUT_NOTELEMENT)
                    {
                        m_AllocNo--;
                        right = (Int16)LEDUT_NULLPTR;
                    }
                    else
                    {
                        m_ParseRec[right].right = (Int16)LEDUT_NULLPTR;
                    }
                }


                if ((tok) != LEDUT_NOTELEMENT)
                {
                    // Optional count, which LexNumber writes into the record at right.
                    tok = GetToken(inputStr, ref strPos, right, (Int16)LEDUT_LEX_NUMBER);

                    if (element == 0)
                    {
                        if (tok == LEDUT_NOTELEMENT)
                        {

                            // No digits follow, so the count becomes 1 instead of the 0 a new
                            // record starts with.
                            m_ParseRec[right].count = 1;
                        }
                        // Append to this level's chain; the first record becomes the returned
                        // start.
                        if (last != (Int16)LEDUT_NULLPTR)
                        {
                            m_ParseRec[last].right = right;
                        }
                        else
                        {
                            start = right;
                        }
                        last = right;
                    }
                }
                else
                {
                    // This is also how a nested level normally stops at ')'; start still holds
                    // what was parsed so far.
                    succeeded = (Int16)LEDUT_NOTELEMENT;
                    return start;
                }
            }
            succeeded = 1;
            return start;
        }
        #endregion


        /// <summary>
        /// Skips whitespace, then tries only the requested token type. On a match it moves strPos
        /// past the token and returns the new position, which is at least 1 and so never equals
        /// LEDUT_NOTELEMENT. On no match it returns 0 and leaves strPos unchanged, so callers can
        /// try another type at the same spot. End of input sets strPos one past the end.
        /// </summary>
        private Int16 GetToken(string inputStr, ref Int16 strPos, Int16 prIndex, Int16 tokenType)
        {
            Int16 pos = strPos;
            Int16 len;


            /* Find next nonwhitespace */
            while (pos < inputStr.Length && char.IsWhiteSpace(inputStr[pos]))
            {
                pos++;
            }

            switch (tokenType)
            {
                case (Int16)LEDUT_LEX_ELEMENT:
                    // Element symbols must start with an uppercase ASCII letter.
                    if (pos < inputStr.Length && inputStr[pos] >= 'A' && inputStr[pos] <= 'Z')
                    {
                        len = LexElement(inputStr.Substring(pos), prIndex);
                        if (len != 0)
                        {
                            return strPos = (Int16)(pos + len);
                        }
                    }
                    break;
                case (Int16)LEDUT_LEX_NUMBER:
                    if (pos < inputStr.Length && inputStr[pos] >= '0' && inputStr[pos] <= '9')
                    {
                        // The number is written to the record at prIndex.
                        len = LexNumber(inputStr.Substring(pos), (ushort)prIndex);
                        return strPos = (Int16)(pos + len);
                    }
                    break;
                case (Int16)LEDUT_LEX_LPAREN:
                    if (pos < inputStr.Length && inputStr[pos] == '(')
                    {
                        return strPos = (Int16)(pos + 1);
                    }
                    break;
                case (Int16)LEDUT_LEX_RPAREN:
                    if (pos < inputStr.Length && inputStr[pos] == ')')
                    {
                        return strPos = (Int16)(pos + 1);
                    }
                    break;
                case (Int16)LEDUT_LEX_EOI:
                    if (pos == inputStr.Length)
                    {
                        return strPos = (Int16)(pos + 1);
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reads an uppercase letter plus at most one lowercase letter and looks the symbol up with
        /// a case-sensitive compare, taking the first match. On a hit it appends a single-atom
        /// record with count 0 and returns the symbol length; otherwise it returns 0. A two-letter
        /// symbol is not retried as one letter, so "Cx" fails even if C exists, while "CO" reads as
        /// C then O.
        /// </summary>
        private short LexElement(string inputStr, Int16 usIndex)
        {
            Int16 len = 1;                // One char for the element e.g "G", could add another if it is a 2 letter e.g "He"
            ELEMENTUNION chemical = new ELEMENTUNION();

            chemical.symbol = inputStr[0].ToString();
            if (1 < inputStr.Length && (inputStr[1] >= 'a' && inputStr[1] <= 'z'))
            {
                chemical.symbol += inputStr[1].ToString();
                len++;
            }

            for (Int16 i = 0; i < m_elList.Count; i++)
            {
                if (String.Compare(m_elList[i].u1.symbol, chemical.symbol) == 0)
                {

                    ELEMENT_PARSE er = new ELEMENT_PARSE();
                    er.u1.element = i;
                    er.singleAtom = 1;
                    m_ParseRec.Add(er);
                    return len;
                }

            }

            return 0;
        }

        /// <summary>
        /// Stores the leading digit run as the count of record usIndex, capped at Int16.MaxValue.
        /// "99999" gives 32767, and six or more digits give 32767 without using the parsed value.
        /// Returns the number of digits consumed.
        /// </summary>
        private Int16 LexNumber(string inputStr, UInt16 usIndex)
        {
            int intCount;

            Int16 bytesUsed = sscanf_Numeral(inputStr, out intCount);


            if (bytesUsed >= 6)
            {
                m_ParseRec[usIndex].count = Int16.MaxValue;
                return bytesUsed;
            }
            m_ParseRec[usIndex].count = (Int16)(intCount <= Int16.MaxValue ? intCount : Int16.MaxValue);
            return bytesUsed;
        }

        /// <summary>
        /// Collects the leading digits and parses them, leaving val at 0 if they don't parse. The
        /// returned digit count is what advances strPos.
        /// </summary>
        private Int16 sscanf_Numeral(string inputStr, out int val)
        {
            System.Text.StringBuilder strVal = new System.Text.StringBuilder(LEDUT_LEX_ELEMENT);
            string strOut;
            for (int j = 0; j < inputStr.Length; j++)
            {
                if (!char.IsDigit(inputStr[j]))
                {
                    break;
                }
                strVal.Append(inputStr[j]);
            }


            strOut = strVal.ToString();
            int.TryParse(strVal.ToString(), out val);

            return (Int16)(strOut.Length);
        }

        /// <summary>
        /// Reads one element per line as a symbol and a weight separated by spaces or tabs; lines
        /// with any other field count are skipped. The weight is parsed with invariant culture, so
        /// '.' is the decimal point, and an unparsable weight is kept as 0. Entries are appended,
        /// and LexElement uses the first of any duplicate symbols.
        /// </summary>
        public void LoadAWtable(string tableFile)
        {
            System.IO.StreamReader objReader = new System.IO.StreamReader(tableFile);

            while (!objReader.EndOfStream)
            {
                string[] strs = objReader.ReadLine().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (2 == strs.Length)
                {
                    CHEM_ELEMENT chem = new CHEM_ELEMENT();
                    chem.u1.symbol = strs[0];
                    double.TryParse(strs[1], System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out chem.atWt);
                    m_elList.Add(chem);

                };

            }
            objReader.Close();

        }

    }
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the member's DescriptionAttribute text, or the member name when it has none.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute[] descriptions = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            return descriptions != null && descriptions.Length > 0 ? descriptions[0].Description : value.ToString();
        }

        /// <summary>
        /// Members with a DescriptionAttribute match only on that text, and members without one
        /// match on their name. Throws InvalidOperationException when T is not an enum and
        /// ArgumentException when nothing matches.
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field,
                typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else if (field.Name == description)
                {
                    return (T)field.GetValue(null);
                }
            }
            throw new ArgumentException("Not found.", "description");
        }
    }

    /// <summary>
    /// Wraps FolderBrowserDialog so that OK is accepted only for a folder whose path ends with
    /// Extension.
    /// </summary>
    public class ExtensionSpecificFolderBrowserDialog : IDisposable
    {
        private System.Windows.Forms.FolderBrowserDialog m_Dlg;
        private String m_Extension = string.Empty;
        public ExtensionSpecificFolderBrowserDialog() { m_Dlg = new System.Windows.Forms.FolderBrowserDialog(); }
        /// <summary>
        /// After this, the properties and ShowDialog cannot be used because m_Dlg is null.
        /// </summary>
        public void Close()
        {
            this.m_Extension = string.Empty;
            if (this.m_Dlg != null)
            {
                this.m_Dlg.Dispose();
                this.m_Dlg = null;
            }
        }
        ~ExtensionSpecificFolderBrowserDialog()
        {
            this.Close();
        }

        [Localizable(true)]
        public String SelectedPath
        {
            get { return this.m_Dlg.SelectedPath; }
            set { this.m_Dlg.SelectedPath = value; }
        }

        [Localizable(false)]
        public Boolean ShowNewFolderButton
        { get { return this.m_Dlg.ShowNewFolderButton; } set { this.m_Dlg.ShowNewFolderButton = value; } }

        [Localizable(true)]
        public String Description
        {
            get { return this.m_Dlg.Description; }
            set { this.m_Dlg.Description = value; }
        }
        [Localizable(true)]
        public String Extension
        { get { return this.m_Extension; } set { this.m_Extension = value; } }

        /// <summary>
        /// Reopens the dialog while the user picks OK on a path without the suffix, compared
        /// case-insensitively. Cancel returns at once, and an empty Extension accepts any folder.
        /// Example: Extension ".D" accepts "run1.d".
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            System.Windows.Forms.DialogResult result;
            do
            {
                result = this.m_Dlg.ShowDialog();
            } while ((System.Windows.Forms.DialogResult.OK == result) && !(string.IsNullOrEmpty(this.m_Extension) || this.m_Dlg.SelectedPath.EndsWith(this.m_Extension, StringComparison.CurrentCultureIgnoreCase)));

            return result;
        }

        /// <summary>
        /// The finalizer also calls Close, so finalization is suppressed once cleanup has run here.
        /// </summary>
        public void Dispose()
        {
            this.Close();
            GC.SuppressFinalize(this);
        }
    }


}
