using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
    /// <summary>
    /// SYMBOLDUMP: shows the global symbols and their values; PrintSymbols writes the ones whose
    /// name matches a pattern (* and ? wildcards) as processor messages.
    /// </summary>
    internal class SymbolDumpDialog : Form
    {
        public SymbolDumpDialog(CommandProcessor cp)
        {
            DialogLayout.Begin(this, "Symbols");
            TextBox pattern = new TextBox { Text = "*" };
            int y = DialogLayout.Row(this, "Symbols matching:", pattern, DialogLayout.Margin);
            ListBox list = new ListBox { Location = new System.Drawing.Point(DialogLayout.Margin, y), Size = new System.Drawing.Size(DialogLayout.Width - 2 * DialogLayout.Margin, 260) };
            Controls.Add(list);
            EventHandler fill = (s, e) =>
            {
                list.Items.Clear();
                list.Items.AddRange(Matching(cp, pattern.Text).Cast<object>().ToArray());
            };
            pattern.TextChanged += fill;
            fill(null, EventArgs.Empty);
            DialogLayout.Buttons(this, new[] { "Print", "Close" }, y + 265, button =>
            {
                if (button == 1)
                {
                    PrintSymbols(cp, pattern.Text, false);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            });
        }

        public static void PrintSymbols(CommandProcessor cp, string symbol, bool bValuesOnly)
        {
            foreach (string line in Matching(cp, symbol))
            {
                cp.PutMsg(CPMessageType.MT_FORCEINFO, line);
            }
        }

        private static string[] Matching(CommandProcessor cp, string symbol)
        {
            Regex match = new Regex("^" + Regex.Escape(symbol ?? "*").Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            return cp.m_SymTable.Where(entry => match.IsMatch(entry.Key))
                .Select(entry => entry.Key + " = " + (entry.Value == null ? string.Empty : entry.Value.ToString())).ToArray();
        }
    }
}
