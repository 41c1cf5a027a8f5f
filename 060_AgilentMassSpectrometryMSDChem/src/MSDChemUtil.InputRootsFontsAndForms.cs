using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// The rest of the shared MSDChem helpers that the data-analysis commands call: command-line
    /// argument splitting, file extension checks, polynomial roots, page size in characters,
    /// the application configuration file, and window helpers.
    /// </summary>
    public static partial class MSDChemUtil
    {
        public enum FontUsageCategory
        {
            FontUsageCategoryDefault,
            FontUsageCategoryDataGridColumnHeaders
        }

        /// <summary>Splits a command's argument text at the commas outside quotes; each part is trimmed.</summary>
        public static void SeparateInput(string input, out List<string> arguments)
        {
            arguments = new List<string>();
            if (string.IsNullOrEmpty(input))
            {
                return;
            }
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in input)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                if (c == ',' && !quoted)
                {
                    arguments.Add(current.ToString().Trim());
                    current.Length = 0;
                    continue;
                }
                current.Append(c);
            }
            arguments.Add(current.ToString().Trim());
        }

        /// <summary>
        /// A name without extension gets the extension; a name with it is accepted; another
        /// extension is accepted only when allowOther is set.
        /// </summary>
        public static bool IsExtOk(ref string fileName, string extension, bool allowOther)
        {
            string current = Path.GetExtension(fileName ?? string.Empty);
            if (current.Length == 0)
            {
                fileName = fileName + extension;
                return true;
            }
            return allowOther || string.Equals(current, extension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Real roots of coeff[0] + coeff[1] x + ... (degree 1 or 2); type is the number of real
        /// roots found (0, 1 or 2), the roots in ascending order.
        /// </summary>
        public static void FindRealRoots(double[] coeff, double[] roots, short degree, out ushort type)
        {
            type = 0;
            double a = degree >= 2 ? coeff[2] : 0.0, b = coeff[1], c = coeff[0];
            if (a == 0.0)
            {
                if (b != 0.0)
                {
                    roots[0] = -c / b;
                    type = 1;
                }
                return;
            }
            double d = b * b - 4 * a * c;
            if (d < 0.0)
            {
                return;
            }
            if (d == 0.0)
            {
                roots[0] = -b / (2 * a);
                type = 1;
                return;
            }
            double s = Math.Sqrt(d);
            double r1 = (-b - s) / (2 * a), r2 = (-b + s) / (2 * a);
            roots[0] = Math.Min(r1, r2);
            roots[1] = Math.Max(r1, r2);
            type = 2;
        }

        /// <summary>
        /// The default printer page (Letter when no printer is installed) in characters of the font,
        /// in hundredths of an inch, and its margins in inches.
        /// </summary>
        public static void GetPageSizeInCharacters(Font font, out int widthInChars, out int heightInChars, out int widthDL, out int heightDL,
            out double marginHeightInInches, out double marginWidthInInches)
        {
            Rectangle page = new Rectangle(0, 0, 850, 1100);
            Margins margins = new Margins(50, 50, 50, 50);
            try
            {
                PageSettings settings = new PrinterSettings().DefaultPageSettings;
                page = settings.Bounds;
                margins = settings.Margins;
            }
            catch (Exception)
            {
                // No printer: keep the Letter page.
            }
            widthDL = page.Width - margins.Left - margins.Right;
            heightDL = page.Height - margins.Top - margins.Bottom;
            marginWidthInInches = margins.Left / 100.0;
            marginHeightInInches = margins.Top / 100.0;
            double charWidth = font.SizeInPoints * 0.6 / 72.0 * 100.0;
            double lineHeight = font.GetHeight(100f);
            widthInChars = (int)(widthDL / charWidth);
            heightInChars = (int)(heightDL / lineHeight);
        }

        /// <summary>The configuration file of this name beside the programs.</summary>
        public static XMLConfiguration SetApplicationFileName(string fileName)
        {
            return new XMLConfiguration(Path.Combine(GetExecutablesPath(), fileName));
        }

        /// <summary>The workstation's full-compliance setting, as the command processor reads it.</summary>
        public static bool FullComplianceMode()
        {
            return DORMEREX.CommandProcessorEx.FullComplianceMode();
        }

        public static void SetBusyCursor(Form form, bool busy)
        {
            Cursor cursor = busy ? Cursors.WaitCursor : Cursors.Default;
            if (form != null)
            {
                form.Cursor = cursor;
            }
            Cursor.Current = cursor;
        }

        /// <summary>The MDI client area of the main window, or null.</summary>
        public static MdiClient FindMdiClient(Form form)
        {
            if (form == null)
            {
                return null;
            }
            foreach (Control control in form.Controls)
            {
                MdiClient client = control as MdiClient;
                if (client != null)
                {
                    return client;
                }
            }
            return null;
        }

        public static string LocalePreferredFontFaceName(FontUsageCategory category)
        {
            return SystemFonts.DefaultFont.Name;
        }
    }
}
