/*
 * Builds a fixed-size dialog with one radio button per translation kind, plus OK and Cancel
 * buttons. When the dialog closes, Selection is set to the checked kind if the result is OK, and
 * to None in every other case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GCMSTranslator
{
    /// <summary>
    /// The /Menu dialog: picks one kind of translation. Selection holds the choice after OK.
    /// </summary>
    internal class FormSelectTranslationType : Form
    {
        private readonly RadioButton[] radioButtons;
        /// <summary>
        /// Choices and captions are parallel arrays read with the same index. Their order must
        /// match, and captions must be at least as long as choices.
        /// </summary>
        private static readonly FormSelectTranslationTypeSelections[] choices =
        {
            FormSelectTranslationTypeSelections.DATA_MS,
            FormSelectTranslationTypeSelections.QDB,
            FormSelectTranslationTypeSelections.AIA_TO_MH,
            FormSelectTranslationTypeSelections.MH_TO_AIA,
            FormSelectTranslationTypeSelections.CEF,
            FormSelectTranslationTypeSelections.PELTETEC_METHOD,
            FormSelectTranslationTypeSelections.PELTETEC_DATA,
        };
        private static readonly string[] captions =
        {
            "GC/MS data (.D with DATA.MS) to data-system .D",
            "GC/MS quantitation database to quantitation data set",
            "AIA (.cdf) to data-system .D",
            "Data-system .D to AIA (.cdf)",
            "Compound exchange file (CEF)",
            "MS workstation method",
            "MS workstation data",
        };

        internal FormSelectTranslationTypeSelections Selection { get; private set; }

        internal FormSelectTranslationType()
        {
            Text = "GC/MS Translator";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // The height gives 24 pixels per choice plus 60: seven choices make 228.
            ClientSize = new Size(380, 24 * choices.Length + 60);
            radioButtons = new RadioButton[choices.Length];
            for (int i = 0; i < choices.Length; i++)
            {
                radioButtons[i] = new RadioButton();
                radioButtons[i].Text = captions[i];
                // The buttons are spaced 24 pixels apart from y = 10, so the seventh one is at
                // 154.
                radioButtons[i].SetBounds(12, 10 + 24 * i, 360, 22);
                Controls.Add(radioButtons[i]);
            }
            // The first choice starts checked, so an OK always has a choice. Radio buttons in one
            // container uncheck each other.
            radioButtons[0].Checked = true;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // The buttons sit at y = 20 + 24 × 7 = 188 and end at 214, inside the 228-pixel client
            // area.
            ok.SetBounds(200, 20 + 24 * choices.Length, 80, 26);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(290, 20 + 24 * choices.Length, 80, 26);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter acts as OK and Escape acts as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            // The handler runs on every close, including the title-bar close, which ends a modal
            // dialog as Cancel.
            FormClosing += delegate
            {
                // Resetting to None first means an earlier OK choice is not kept after a later
                // cancel.
                Selection = FormSelectTranslationTypeSelections.None;
                if (DialogResult == DialogResult.OK)
                    for (int i = 0; i < choices.Length; i++)
                        if (radioButtons[i].Checked)
                            Selection = choices[i];
            };
        }
    }
}
