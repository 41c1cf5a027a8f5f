/*
 * A dialog that lists PBM library search hits for one mass spectrum object and turns each user
 * action into a "PbmRslts" command. Before each command it sets the _BUTTON scalar to the action
 * code (0 for a difference toggle or activating a hit, 1 for Statistics, 2 for Text, 3 for Print,
 * 4 for exit) and HIT to the one-based selected hit. Load registers a monitor on the result
 * variable, restores the Difference box from PBMSHOWDIFF and brings the window forward. Each
 * action handler first calls IsLibVariableOkay, which refreshes the list when the hit entry
 * numbers have changed and ends the dialog when the results are gone. Done, a change to the
 * monitored variable, or a user close sends the exit code; FormClosed removes the monitor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;

namespace CoreDA
{
    partial class FormLibRslt : Form
    {
        CommandProcessor cp;
        DORMEREX.CoreDA coreDA;

        string m_strHelpPathName;

        /// <summary>
        /// Caps how many hit entry numbers are tracked for change detection; hits past this index
        /// are still listed but not compared.
        /// </summary>
        internal const int LIBRSLT_MAX_ENTRY_NUM = 25;

        OBJ_MS objMS;

        string varNameLibResult;

        bool m_bInitialized = false;

        /// <summary>
        /// Entry numbers of the hits last shown, compared in UpdateResults to decide whether the
        /// list must be rebuilt.
        /// </summary>
        internal int[] lEntryNum = new int[LIBRSLT_MAX_ENTRY_NUM];

        /// <summary>
        /// Zero-based row index of the chosen hit; it is always sent to the command processor as
        /// HIT plus one.
        /// </summary>
        internal int sSelIndex;

        /// <summary>
        /// Set by OnDone so that FormClosing does not send the exit command a second time.
        /// </summary>
        bool bExitSequenceCompleted = false;

        internal FormLibRslt(CommandProcessor cp, DORMEREX.CoreDA coreDA, string strHelpPathName, OBJ_MS objMS, string varNameLibResult)
        {
            this.cp = cp;
            this.coreDA = coreDA;
            this.m_strHelpPathName = strHelpPathName;
            this.objMS = objMS;
            this.varNameLibResult = varNameLibResult;
            InitializeComponent();
        }

        private delegate void ShowResultsDelegate(CPbmSearchResults msResults);
        /// <summary>
        /// Moves to the form's thread if needed, then sets the caption to the resource text, ": "
        /// and the database name, and refills the list.
        /// </summary>
        internal void ShowResults(CPbmSearchResults msResults)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowResultsDelegate(this.ShowResults), new object[] { msResults });
            }
            else
            {

                String theStr;

                theStr = global::CoreDA.Properties.Resources.IDS_PBM_RESULTS_CAPTION;
                theStr += ": ";
                theStr += msResults.m_MSDatabaseName;

                this.Text = theStr;

                this.LibRsltFillListViewWithData(msResults);
            }
        }

        /// <summary>
        /// Rebuilds every row from the results: a one-based rank, then name, entry number,
        /// molecular weight and quality. With three hits the ranks are 1, 2 and 3. Selecting and
        /// focusing row 0 means a hit is always selected when the list is not empty.
        /// </summary>
        private void LibRsltFillListViewWithData(CPbmSearchResults rPbmSearchResults)
        {
            ListView listView = listViewPBMResults;

            listView.Items.Clear();

            // The count is cast to ushort, so a count above 65535 wraps modulo 65536.
            ushort uiSize = (ushort)rPbmSearchResults.Count;
            for (ushort i = 0; i < uiSize; i++)
            {
                DAPBM_ONEPBMHIT rPbmHit = rPbmSearchResults[i];
                ListViewItem item = new ListViewItem();
                item.Text = ((short)(i + 1)).ToString();
                item.SubItems.Add(rPbmHit.genericPart.Name);
                item.SubItems.Add(((Int32)(rPbmHit.genericPart.EntryNo)).ToString());
                item.SubItems.Add(rPbmHit.pbmPart.MW.ToString());
                item.SubItems.Add(rPbmHit.genericPart.Quality.ToString());

                listView.Items.Add(item);
            }

            if (0 < listView.Items.Count)
            {
                listView.Items[0].Selected = true;
                listView.Items[0].Focused = true;
            }
        }

        private void FormLibRslt_Load(object sender, EventArgs e)
        {
            // From now on any change to the result variable calls WM_LIBRSLT_ADVISE, which ends
            // the dialog; FormClosed removes this monitor.
            cp.AddVarMonitor(this.varNameLibResult, WM_LIBRSLT_ADVISE);

            FormLibRslt.MySetHoverTime(this.listViewPBMResults);

            double scalar;

            // The return value is ignored; the value is rounded to the nearest integer, so 0.4
            // leaves the box unchecked and 0.6 checks it. Checking the box raises CheckedChanged,
            // which runs the same variable check and command as a user click.
            this.cp.TryGetScalar("PBMSHOWDIFF", out scalar);

            Boolean tempBool = ((int)(System.Math.Round(scalar)) != 0);

            this.checkBoxDifference.Checked = tempBool;

            // m_bInitialized becomes true only after this call, so during Load
            // librslt_SetWindowSize returns at once and only BringToFront and Visible take effect.
            this.WM_USER_WINREPOSITION();
            this.m_bInitialized = true;
        }

        private void WM_USER_WINREPOSITION()
        {
            this.librslt_SetWindowSize();
            this.BringToFront();
            this.Visible = true;
        }

        /// <summary>
        /// Saves the dialog height as a fraction of the main window height in PBMWINHEIGHT, clamped
        /// to 0–1, then centres the dialog horizontally and aligns its bottom with the main
        /// window's bottom. For a 201-pixel dialog in an 800-pixel frame, the ratio is 200 / 800 =
        /// 0.25. For a 717-wide dialog in a frame from 0 to 1000, X = (1000 − 717) / 2 = 141 with
        /// integer division.
        /// </summary>
        private void librslt_SetWindowSize()
        {
            if (!this.m_bInitialized)
            {
                return;
            }

            // Needed to do all this since
            // even 0 sized form, in the beginning seemed to be
            // a total of 5 pixels... I am not sure where the 5
            // pixels came from...
            Point ptDlg = new Point(0, 0);

            Rectangle rect;
            rect = this.Bounds;
            Rectangle rectFrame;
            rectFrame = this.cp.ClientMainWindow.Bounds;

            int nDlgHeight = rect.Bottom - rect.Top;
            int nFrameHeight = rectFrame.Bottom - rectFrame.Top;

            double dRatio = (nDlgHeight - 1) / (double)nFrameHeight;

            if (dRatio < 0.0)
            {
                dRatio = 0;
            }
            else if (dRatio > 1.0)
            {
                dRatio = 1.0;
            }

            this.cp.SetScalar("PBMWINHEIGHT", dRatio);

            int nDlgWidth = rect.Right - rect.Left;
            ptDlg.X = rectFrame.Left
                + ((rectFrame.Right - rectFrame.Left - nDlgWidth) / 2);

            ptDlg.Y = rectFrame.Bottom - nDlgHeight;
            this.Bounds = new Rectangle(ptDlg.X, ptDlg.Y, nDlgWidth, nDlgHeight);
            this.Refresh();
        }

        /// <summary>
        /// Runs when the monitored result variable changes, and treats that change as the end of
        /// the dialog.
        /// </summary>
        private void WM_LIBRSLT_ADVISE(object sender, CPVariableChangedEventArgs args)
        {
            this.OnDone();
        }

        private void buttonDone_Click(object sender, EventArgs e)
        {
            this.OnDone();
        }

        /// <summary>
        /// Sends exit code 4 through the results command. The flag is set before Close so that the
        /// FormClosing handler it triggers does not repeat the command.
        /// </summary>
        private void OnDone()
        {
            this.cp.SetScalar("_BUTTON", (double)4);

            String theStr;
            this.GetResultsCmdName(out theStr);

            cp.PerformCmd(theStr);

            this.DialogResult = DialogResult.OK;

            bExitSequenceCompleted = true;

            this.Close();
        }

        private void GetResultsCmdName(out String strDest)
        {
            strDest = "PbmRslts";
        }

        static void MySetHoverTime(ListView listView)
        {
            // DO NOTHING
        }

        private void buttonStatistics_Click(object sender, EventArgs e)
        {
            if (!this.IsLibVariableOkay())
            {
                return;
            }

            if (!this.GetHitSelection())
            {
                MessageBox.Show(global::CoreDA.Properties.Resources.IDS_TRSLT_MUST_SELECT_HIT,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            cp.SetScalar("_BUTTON", (double)1);
            cp.SetScalar("HIT", (double)(this.sSelIndex + 1));

            this.GetResultsCmdName(out String theStr);

            cp.PerformCmd(theStr);
        }

        /// <summary>
        /// Passes only when the variable still resolves to the very OBJ_MS instance given to the
        /// constructor (a reference comparison), its first spectrum has been searched, it has at
        /// least one hit, and UpdateResults succeeds. Any other outcome calls OnDone, which closes
        /// the dialog, and callers then return without acting.
        /// </summary>
        private Boolean IsLibVariableOkay()
        {

            if (this.cp.GetObject(this.varNameLibResult, out OBJ_BASECLASS var)
                && (var == objMS)
                && (var is Agilent.MassSpectrometry.MSDChem.OBJ_MS)
                )
            {
                // Only the first spectrum's search results are checked and shown.
                Agilent.MassSpectrometry.PBMSearch.CPbmSearchResults pbmRslts
                    = ((Agilent.MassSpectrometry.MSDChem.OBJ_MS)var).pMassSpectra[0].m_PbmSearchResults;

                if ((pbmRslts.m_usSearched)
                    && ((ushort)pbmRslts.Count > 0)
                    && this.UpdateResults(pbmRslts)
                    )
                {
                    return true;
                }
            }

            this.OnDone();

            return false;
        }

        /// <summary>
        /// Compares the first min(count, 25) entry numbers with the stored ones. At the first
        /// mismatch it copies them all, resets the selection to row 0 and redraws the list. For
        /// example, stored [101, 205] and new [101, 317] differ at index 1, so the list is rebuilt.
        /// When nothing differs the list is left alone and the user's selection stays. It returns
        /// true for any non-empty result.
        /// </summary>
        private Boolean UpdateResults(CPbmSearchResults msRslts)
        {
            ushort uiSize = (ushort)msRslts.Count;

            if (0 == uiSize)
            {
                return false;
            }

            Boolean needUpdate = false;
            ushort i = 0;
            while ((i < uiSize) && (i < LIBRSLT_MAX_ENTRY_NUM))
            {
                DAPBM_ONEPBMHIT rPbmHit = msRslts[i];
                if (this.lEntryNum[i] != rPbmHit.genericPart.EntryNo)
                {
                    needUpdate = true;
                    break;
                }
                i++;
            }

            if (needUpdate)
            {
                i = 0;
                while ((i < uiSize) && (i < LIBRSLT_MAX_ENTRY_NUM))
                {
                    DAPBM_ONEPBMHIT rPbmHit = msRslts[i];
                    this.lEntryNum[i] = rPbmHit.genericPart.EntryNo;
                    i++;
                }
                this.sSelIndex = 0;

                this.ShowResults(msRslts);
            }
            return true;
        }

        /// <summary>
        /// MultiSelect is off, so at most one index is selected; it is stored for the HIT scalar.
        /// </summary>
        private Boolean GetHitSelection()
        {
            ListView listView = this.listViewPBMResults;
            if (listView.SelectedIndices.Count == 0)
            {
                return false;
            }
            int iSelIndex = listView.SelectedIndices[0];

            this.sSelIndex = (short)iSelIndex;
            return true;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic is looked up by its numeric ID passed as a string.
            Help.ShowHelp(this, this.m_strHelpPathName,
                HelpNavigator.TopicId, FormLibRslt.PBM_TRSLT_HELP.ToString());
        }

        private const int PBM_TRSLT_HELP = 3305;

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (!this.IsLibVariableOkay())
            {
                return;
            }

            if (!this.GetHitSelection())
            {
                MessageBox.Show(global::CoreDA.Properties.Resources.IDS_TRSLT_MUST_SELECT_HIT,
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            this.cp.SetScalar("_BUTTON", (double)3);
            this.cp.SetScalar("HIT", (double)(this.sSelIndex + 1));

            this.GetResultsCmdName(out String theStr);

            this.cp.PerformCmd(theStr);
        }

        /// <summary>
        /// Saves the new Difference setting as 1 or 0, then reissues the command for the current
        /// hit. HIT comes from the stored sSelIndex, not a fresh read of the list, so it is row 0
        /// after any refresh.
        /// </summary>
        private void checkBoxDifference_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.IsLibVariableOkay())
            {
                return;
            }

            Boolean showDiff = this.checkBoxDifference.Checked;

            this.cp.SetScalar("PBMSHOWDIFF", showDiff ? 1 : 0);

            this.cp.SetScalar("_BUTTON", (double)0);

            this.cp.SetScalar("HIT", (double)(this.sSelIndex + 1));

            this.GetResultsCmdName(out String theStr);

            this.cp.PerformCmd(theStr);
        }

        /// <summary>
        /// With one-click activation, a single click on a row runs this handler.
        /// </summary>
        private void listViewPBMResults_ItemActivate(object sender, EventArgs e)
        {
            if (!this.IsLibVariableOkay())
            {
                return;
            }

            if (!this.GetHitSelection())
            {
                MessageBox.Show(global::CoreDA.Properties.Resources.IDS_TRSLT_MUST_SELECT_HIT,
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }

            this.cp.SetScalar("_BUTTON", (double)0);

            this.cp.SetScalar("HIT", (double)(this.sSelIndex + 1));

            this.GetResultsCmdName(out String theStr);

            // The form is disabled while the synchronous command runs, so the user cannot start
            // another action in it until the command returns.
            this.Enabled = false;

            this.cp.PerformCmd(theStr);

            this.Enabled = true;
        }

        /// <summary>
        /// Only a user close sends the exit command, and only when OnDone has not already sent it;
        /// the close itself is never cancelled.
        /// </summary>
        private void FormLibRslt_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Need to have exited Pbm Results box


            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!this.bExitSequenceCompleted)
                {
                    this.cp.SetScalar("_BUTTON", (double)4);

                    this.GetResultsCmdName(out String theStr);

                    this.cp.PerformCmd(theStr);
                }
                e.Cancel = false;
            }
        }

        private void FormLibRslt_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing the monitor stops variable changes from calling OnDone on a closed form.
            this.cp.DelVarMonitor(this.varNameLibResult, WM_LIBRSLT_ADVISE);

            if (this.cp.ClientMainWindow != null)
            {
                this.cp.ClientMainWindow.Focus();
            }

            // has to be set. Else after exit, and re-run of the executable, we will not get the window.
            coreDA.m_bNeedNewLibRsltDlg = true;

            // Resets the selection so that HIT starts from the first row if the form is shown
            // again.
            this.sSelIndex = 0;
        }

        /// <summary>
        /// Sends action code 2 for the selected hit after the same variable and selection checks as
        /// the other buttons.
        /// </summary>
        private void buttonText_Click(object sender, EventArgs e)
        {
            if (!this.IsLibVariableOkay())
            {
                return;
            }

            if (!this.GetHitSelection())
            {
                MessageBox.Show(global::CoreDA.Properties.Resources.IDS_TRSLT_MUST_SELECT_HIT);
                return;
            }

            cp.SetScalar("_BUTTON", (double)2);
            cp.SetScalar("HIT", (double)(this.sSelIndex + 1));

            this.GetResultsCmdName(out String theStr);

            cp.PerformCmd(theStr);
        }
    }   //  partial class FormLibRslt
}
