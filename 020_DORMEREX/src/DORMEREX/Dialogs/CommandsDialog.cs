using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    /// <summary>COMMANDS: lists the processor's commands, functions and loaded macros.</summary>
    internal class CommandsDialog : Form
    {
        public CommandsDialog(CommandProcessor cp)
        {
            DialogLayout.Begin(this, "Commands");
            ListBox list = new ListBox { Location = new System.Drawing.Point(DialogLayout.Margin, DialogLayout.Margin), Size = new System.Drawing.Size(DialogLayout.Width - 2 * DialogLayout.Margin, 300) };
            list.Items.AddRange(cp.m_CmdList.Keys.Concat(cp.m_funcTable.Keys).Concat(cp.m_MacroList.Keys).OrderBy(k => k).Cast<object>().ToArray());
            Controls.Add(list);
            DialogLayout.Buttons(this, new[] { "Close" }, 310, button => DialogResult = DialogResult.OK);
        }
    }
}
