// Stands in for the Quant native custom dialogs for graphics: the export-graphics file dialog and the print-graphics
// dialog (their structures and entry points). The native dialogs need Windows: the export dialog is shown through
// the common save dialog stand-in with its options as custom controls (size and scale are passed through as given);
// the print dialog is a small WinForms form with the zoom, copies and page range settings.
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct EXPORTGRAPHICSFILEDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        /// <summary>1 single graph, 4 current graph only, 8 fit to height, 16 cm, 32 inches.</summary>
        public uint Flags;
        public string lpstrTitle;
        public string lpstrInitialDir;
        /// <summary>"label|pattern|" filter; nFilterIndex counts from 1.</summary>
        public string lpstrFilter;
        public int nFilterIndex;
        /// <summary>Out: the chosen file.</summary>
        public string lpstrFile;
        public float scale;
        public float width;
        public float height;
        public float dpix;
        public float dpiy;
    }

    [Flags]
    public enum PRINTFLAGS : uint
    {
        PRINT_USEINCH = 0x1,
        PRINT_ADJUST_TO = 0x2,
        PRINT_FIT_TO = 0x4,
        PRINT_FIT_TO_SHEET = 0x8,
        PRINT_FIT_TO_SHEET_WIDTH = 0x10,
        PRINT_COLLATE = 0x20,
        PRINT_TOFILE = 0x40,
        PRINT_PAGERANGE = 0x80,
        PRINT_CURRENTPAGE = 0x100
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTPAGERANGE
    {
        public uint nPageFrom;
        public uint nPageTo;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PRINTGRAPHICSDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public PRINTFLAGS Flags;
        public IntPtr hDevMode;
        public IntPtr hDevNames;
        public short nCopies;
        public int nPages;
        public float scale;
        /// <summary>Fit-to size in inches or centimetres (PRINT_USEINCH).</summary>
        public float width;
        public float height;
        public int nPageRanges;
        public PRINTPAGERANGE[] lpPageRanges;
    }

    public static partial class NativeMethods
    {
        /// <summary>Print-graphics dialog results: 0 error, 1 print, 2 cancel, 3 apply.</summary>
        public const int PrintGraphicsPrint = 1, PrintGraphicsCancel = 2, PrintGraphicsApply = 3;

        public static bool ShowExportGraphicsFileDialog(ref EXPORTGRAPHICSFILEDIALOG dlg)
        {
            uint flags = dlg.Flags;
            using (var fd = new CommonSaveFileDialog { Title = dlg.lpstrTitle, InitialDirectory = dlg.lpstrInitialDir, OverwritePrompt = true })
            {
                string[] filter = (dlg.lpstrFilter ?? string.Empty).Split('|');
                for (int i = 0; i + 1 < filter.Length; i += 2)
                {
                    fd.Filters.Add(new CommonFileDialogFilter(filter[i], filter[i + 1]) { ShowExtensions = false });
                }
                CommonFileDialogCheckBox current = (flags & 1u) != 0 ? null : new CommonFileDialogCheckBox("Current graph only", (flags & 4u) != 0);
                if (current != null)
                {
                    fd.Controls.Add(current);
                }
                var fit = new CommonFileDialogCheckBox("Fit to height", (flags & 8u) != 0);
                fd.Controls.Add(fit);
                var units = new CommonFileDialogRadioButtonList { SelectedIndex = (flags & 32u) != 0 ? 1 : (flags & 16u) != 0 ? 2 : 0 };
                foreach (string unit in new[] { "Pixels", "Inches", "Centimeters" })
                {
                    units.Items.Add(new CommonFileDialogRadioButtonListItem(unit));
                }
                fd.Controls.Add(units);
                if (fd.ShowDialog(dlg.hwndOwner) != CommonFileDialogResult.Ok)
                {
                    return false;
                }
                dlg.lpstrFile = fd.FileName;
                dlg.nFilterIndex = fd.SelectedFileTypeIndex;
                flags &= ~(4u | 8u | 16u | 32u);
                flags |= (current != null && current.IsChecked ? 4u : 0u) | (fit.IsChecked ? 8u : 0u) |
                    (units.SelectedIndex == 1 ? 32u : units.SelectedIndex == 2 ? 16u : 0u);
                dlg.Flags = flags;
                return true;
            }
        }

        public static int PrintGraphicsDialog(ref PRINTGRAPHICSDIALOG dlg)
        {
            PRINTFLAGS flags = dlg.Flags;
            string unit = (flags & PRINTFLAGS.PRINT_USEINCH) != 0 ? "in" : "cm";
            using (var form = new Form { Text = "Print", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, 250) })
            {
                var zoom = new[]
                {
                    new RadioButton { Name = "m_radioAdjustTo", Text = "Adjust to (%)", Checked = (flags & PRINTFLAGS.PRINT_ADJUST_TO) != 0 },
                    new RadioButton { Name = "m_radioFitTo", Text = "Fit to (" + unit + ")", Checked = (flags & PRINTFLAGS.PRINT_FIT_TO) != 0 },
                    new RadioButton { Name = "m_radioFitToSheet", Text = "Fit to sheet", Checked = (flags & PRINTFLAGS.PRINT_FIT_TO_SHEET) != 0 },
                    new RadioButton { Name = "m_radioFitToSheetWidth", Text = "Fit to sheet width", Checked = (flags & PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH) != 0 },
                };
                var scale = new TextBox { Name = "m_textScale", Text = (dlg.scale * 100).ToString(CultureInfo.CurrentCulture) };
                var width = new TextBox { Name = "m_textWidth", Text = dlg.width.ToString(CultureInfo.CurrentCulture) };
                var height = new TextBox { Name = "m_textHeight", Text = dlg.height.ToString(CultureInfo.CurrentCulture) };
                var copies = new NumericUpDown { Name = "m_copies", Minimum = 1, Maximum = 999, Value = Math.Max((short)1, dlg.nCopies) };
                var pages = new TextBox { Name = "m_textPages", Text = dlg.nPageRanges > 0 && dlg.lpPageRanges != null ? dlg.lpPageRanges[0].nPageFrom + "-" + dlg.lpPageRanges[0].nPageTo : "1-" + Math.Max(1, dlg.nPages) };
                var somePages = new CheckBox { Name = "m_checkPages", Text = "Pages", Checked = (flags & PRINTFLAGS.PRINT_PAGERANGE) != 0 };
                for (int i = 0; i < zoom.Length; i++)
                {
                    zoom[i].SetBounds(10, 10 + 28 * i, 150, 24);
                    form.Controls.Add(zoom[i]);
                }
                scale.SetBounds(170, 10, 60, 24);
                width.SetBounds(170, 38, 60, 24);
                height.SetBounds(240, 38, 60, 24);
                form.Controls.AddRange(new Control[] { scale, width, height });
                form.Controls.Add(new Label { Text = "Copies", Bounds = new Rectangle(10, 130, 60, 24) });
                copies.SetBounds(80, 128, 60, 24);
                somePages.SetBounds(10, 160, 70, 24);
                pages.SetBounds(80, 160, 80, 24);
                form.Controls.AddRange(new Control[] { copies, somePages, pages });
                int result = PrintGraphicsCancel;
                string[] buttons = { "Print", "Apply", "Cancel" };
                int[] results = { PrintGraphicsPrint, PrintGraphicsApply, PrintGraphicsCancel };
                for (int i = 0; i < buttons.Length; i++)
                {
                    int r = results[i];
                    var button = new Button { Name = "m_button" + buttons[i], Text = buttons[i], Bounds = new Rectangle(100 + 85 * i, 210, 75, 26) };
                    button.Click += (s, e) => { result = r; form.DialogResult = r == PrintGraphicsCancel ? DialogResult.Cancel : DialogResult.OK; };
                    form.Controls.Add(button);
                }
                Control owner = dlg.hwndOwner == IntPtr.Zero ? null : Control.FromHandle(dlg.hwndOwner);
                if ((owner != null ? form.ShowDialog(owner) : form.ShowDialog()) != DialogResult.OK)
                {
                    return PrintGraphicsCancel;
                }
                float value;
                flags &= ~(PRINTFLAGS.PRINT_ADJUST_TO | PRINTFLAGS.PRINT_FIT_TO | PRINTFLAGS.PRINT_FIT_TO_SHEET | PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH | PRINTFLAGS.PRINT_PAGERANGE);
                flags |= zoom[0].Checked ? PRINTFLAGS.PRINT_ADJUST_TO : zoom[1].Checked ? PRINTFLAGS.PRINT_FIT_TO : zoom[2].Checked ? PRINTFLAGS.PRINT_FIT_TO_SHEET : zoom[3].Checked ? PRINTFLAGS.PRINT_FIT_TO_SHEET_WIDTH : 0;
                if (float.TryParse(scale.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value > 0)
                    dlg.scale = value / 100;
                if (float.TryParse(width.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value > 0)
                    dlg.width = value;
                if (float.TryParse(height.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value > 0)
                    dlg.height = value;
                dlg.nCopies = (short)copies.Value;
                string[] range = pages.Text.Split('-');
                uint from, to;
                if (somePages.Checked && uint.TryParse(range[0], out from) && uint.TryParse(range[range.Length - 1], out to) && from <= to)
                {
                    flags |= PRINTFLAGS.PRINT_PAGERANGE;
                    dlg.nPageRanges = 1;
                    dlg.lpPageRanges = new[] { new PRINTPAGERANGE { nPageFrom = from, nPageTo = to } };
                }
                dlg.Flags = flags;
                return result;
            }
        }
    }
}
