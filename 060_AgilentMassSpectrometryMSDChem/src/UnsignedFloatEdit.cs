using System;
using System.Windows.Forms;
using System.Globalization;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Text box that takes only digits, the decimal separator and backspace while typing. The range
    /// is enforced only when focus leaves.
    /// </summary>
    public class UnsignedFloatEdit : TextBox
    {
        protected double m_dLow;
        protected double m_dHigh;
        protected int m_iNumDecimalPlaces;
        private const int BACKSPACE = 8;

        /// <summary>
        /// Unparseable text is cleared. Values above the high limit become the high limit, and
        /// values below the low limit become the low limit, but 0 is kept. Text is rewritten only
        /// when clamped or when rounding changes the value. With 2 places, "5.678" becomes "5.68",
        /// while "5" stays "5" because 5.00 equals 5.
        /// </summary>
        protected void ForceLegalRange()
        {
            string str;           // starting string
            string strFormat = "%lf";              // sprintf format
            double d, dd;   // double val
            bool bChanged = false;  // string just changed

            str = Text;
            // Empty text is left empty rather than forced to 0.
            if (String.IsNullOrEmpty(str)) return;

            if (!Double.TryParse(str, out d))
            {
                str = String.Empty;
                bChanged = true;
            }
            else if (d > m_dHigh)
            {
                d = m_dHigh;
                bChanged = true;
            }
            else if (d < m_dLow && 0.0 != d)
            {
                d = m_dLow;
                bChanged = true;
            }

            // output with num decimal places (like "{0:F2}"
            strFormat = "{0:F" + m_iNumDecimalPlaces.ToString() + "}";

            // If user has left it blank, C# would convert to 0.0
            if (!String.IsNullOrEmpty(str) && str[0] != '\0')
            {
                str = string.Format(strFormat, d);

                if (!Double.TryParse(str, out dd))
                {
                    bChanged = true;
                }
                else
                {
                    if (d != dd)
                    {
                        bChanged = true;
                    }
                }
            }


            if (bChanged)
            {
                Text = str;
            }
        }

        /// <summary>
        /// Either argument order is accepted; the smaller becomes the low limit.
        /// </summary>
        public void SetLegalRange(Double dLow, Double dHigh)
        {
            m_dLow = Math.Min(dLow, dHigh);
            m_dHigh = Math.Max(dLow, dHigh);
        }

        public void SetNumberOfDecimalPlaces(int nDecimal)
        {
            m_iNumDecimalPlaces = nDecimal;
        }

        /// <summary>
        /// Rejected keys are marked Handled so the text box drops them, but the base class still
        /// sees every key. Only the first character of the culture's separator counts, with '.' as
        /// fallback. Control characters other than backspace are rejected.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Is this one of our legal keys?  If not, handle it here, and don't pass event
            // down to base class:

            string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            char chSep;
            if (0 < sep.Length)
            {
                chSep = sep[0];
            }
            else
            {
                chSep = '.';
            }

            if ((chSep != ch) && (BACKSPACE != ch))
            {
                if ('0' > ch || '9' < ch)
                {
                    e.Handled = true;
                }
            }

            // pass all events down to the base class
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Typing cannot enforce the range, so the final text is checked here.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // We must check the final string, in case it's an illegal range
            ForceLegalRange();

            base.OnLeave(e);
        }
    }

}
