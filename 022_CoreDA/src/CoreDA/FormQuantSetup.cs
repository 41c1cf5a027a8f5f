/*
 * Collects a quantitation setup for one compound: a name, an ISTD flag, a retention time, and the
 * m/z and response of a target ion plus three qualifiers. Event1 and Event2 are called from
 * outside, possibly off the UI thread, and read X0 and YVAL from the command processor into the
 * form. Save copies every field into command processor variables, closes the dialog through coreDA
 * and sends QDBSETUPACTION 1, while Exit sends QDBSETUPACTION 0 without copying. Every load and
 * resize places the form against the main window and publishes its width share as QDBWINWIDTH.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem.QDB;

namespace CoreDA 
{
    public partial class FormQuantSetup : Form
    {
        Agilent.MassSpectrometry.CommandProcessor cp;
        DORMEREX.CoreDA coreDA = null;
        string m_strHelpPathName;
        /// <summary>
        /// Target response at index 0 and qualifier responses at 1 to 3; Event1 fills them,
        /// SetRatioFields reads them and Save writes them out unchanged.
        /// </summary>
        double[] responses = new double[4];

        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Auto)]
        public static extern int GetSystemMetrics(int nIndex);

        private const int SM_CYCAPTION = 4;
        private const int SM_CXSIZEFRAME = 32;
        private const int SM_CYSIZEFRAME = 33;
        private const int SETUPCPND_HELP = 3409;

        public FormQuantSetup(Agilent.MassSpectrometry.CommandProcessor cp, DORMEREX.CoreDA coreDA, string strHelpPathName)
        {
            this.cp = cp;
            this.coreDA = coreDA;
            this.m_strHelpPathName = strHelpPathName;
            InitializeComponent();
        }

        private void FormQuantSetup_Load(object sender, EventArgs e)
        {
            PositionSetupDlg();
            this.radioButtonTarget.Checked = true;

            for (int i = 0; i < 4; ++i)
            {
                this.responses[i] = 0.0;
            }

            SetRatioFields(responses);

            double rt = 0.0;
            // The pattern right-aligns in seven characters with three decimals, so zero shows as "
            // 0.000"; the same format is used for every value label.
            string s = string.Format("{0,7:F3}", rt);
            labelTargetMZ.Text = s;
            labelQ1MZ.Text = s;
            labelQ2MZ.Text = s;
            labelQ3MZ.Text = s;
            labelRetentionTimeValue.Text = s;
            this.BringToFront();
        }

        /// <summary>
        /// Each qualifier ratio is its response as a percentage of the target response, e.g. {200,
        /// 50, 0, 0} shows 25.000, 0.000, 0.000.
        /// </summary>
        private void SetRatioFields(double[] responses)
        {
            String s;
            // A zero target response shows all ratios as zero instead of dividing by zero.
            if (responses[0] == 0.0)
            {
                s = string.Format("{0,7:F3}", 0.0);
                labelQ1RatioValue.Text = s;
                labelQ2RatioValue.Text = s;
                labelQ3RatioValue.Text = s;
            }
            else
            {
                s = string.Format("{0,7:F3}", responses[1] / responses[0] * 100);
                labelQ1RatioValue.Text = s;
                s = string.Format("{0,7:F3}", responses[2] / responses[0] * 100);
                labelQ2RatioValue.Text = s;
                s = string.Format("{0,7:F3}", responses[3] / responses[0] * 100);
                labelQ3RatioValue.Text = s;
            }
        }

        /// <summary>
        /// Places the form flush against the right edge of the main window and stores the share of
        /// the main window's width left uncovered, e.g. width 1000 with a 228-wide form gives
        /// offset 772 and QDBWINWIDTH 0.772.
        /// </summary>
        private void PositionSetupDlg()
        {
            int w;
            int h;
            int winTop;
            int screenWidth;
            int screenHeight;
            int degradeByShowingWidth;
            double workDegradeBy;

            Control ctl = this.cp.ClientMainWindow;

            if (ctl == null)
            {
                // Without a main window the form keeps its current bounds and QDBWINWIDTH is not
                // updated.
                return;
            }

            Rectangle r = ctl.Bounds;

            screenWidth = r.Right - r.Left;
            screenHeight = r.Bottom - r.Top;

            r = this.Bounds;

            h = r.Bottom - r.Top;
            w = r.Right - r.Left;

            degradeByShowingWidth = screenWidth - w;

            workDegradeBy = (double)degradeByShowingWidth / (double)screenWidth;

            this.cp.SetScalar("QDBWINWIDTH", workDegradeBy);

            Rectangle rQdbEditor = cp.ClientMainWindow.Bounds;

            winTop = rQdbEditor.Top + GetSystemMetrics(SM_CYSIZEFRAME) + GetSystemMetrics(SM_CYCAPTION);

            // Left adds the size-frame width to the offset; top is 95% of the main window height
            // minus the form height plus the caption-adjusted top.
            Rectangle rNew = new Rectangle(degradeByShowingWidth + rQdbEditor.Left+GetSystemMetrics(SM_CXSIZEFRAME), 
                                            (int)Math.Round(((screenHeight - h) + winTop)*.95), 
                                            w, 
                                            h);


            this.Bounds = rNew;

        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            double d;
            string s = this.textBoxName.Text;
            this.cp.SetString("PEAK_NAME$", s);
            this.cp.SetScalar("CAL_ISTD", this.checkBoxISTD.Checked ? 1.0 : 0.0);

            s = this.labelTargetMZ.Text;
            // A failed parse leaves d at 0, so an empty or unparsable label is saved as 0.
            double.TryParse(s, out d);
            this.cp.SetScalar("SIG_NUM", d);

            s = this.labelQ1MZ.Text;
            double.TryParse(s, out d);
            this.cp.SetScalar("Q1", d);

            s = this.labelQ2MZ.Text;
            double.TryParse(s, out d);
            this.cp.SetScalar("Q2", d);

            s = this.labelQ3MZ.Text;
            double.TryParse(s, out d);
            this.cp.SetScalar("Q3", d);

            this.cp.SetScalar("PK_AREA", this.responses[0]);
            this.cp.SetScalar("Q1_PK_AREA", this.responses[1]);
            this.cp.SetScalar("Q2_PK_AREA", this.responses[2]);
            this.cp.SetScalar("Q3_PK_AREA", this.responses[3]);

            s = this.labelRetentionTimeValue.Text;
            double.TryParse(s, out d);
            this.cp.SetScalar("EXP_RT", d);

            // The dialog is closed before the command runs.
            this.coreDA.quant_KillSetupDlg();

            cp.PerformCmd("QDBSETUPACTION 1");
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.coreDA.quant_KillSetupDlg();
            cp.PerformCmd("QDBSETUPACTION 0");
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, m_strHelpPathName, HelpNavigator.TopicId, SETUPCPND_HELP.ToString());
        }

        internal delegate void FormQuantSetupDelegate();

        /// <summary>
        /// Stores X0, clamped to 0 to 3000, in the m/z label of the checked slot and YVAL in its
        /// response, then moves the selection on in the cycle Tgt, Q1, Q2, Q3, Tgt.
        /// </summary>
        internal void Event1()
        {
            if (InvokeRequired)
            {
                // Re-runs this method on the UI thread and returns, so the body runs once, on the
                // thread that owns the controls.
                this.Invoke(new FormQuantSetupDelegate(Event1));
                return;
            }

            int index = 0;
            RadioButton rb = null;
            Label label = null;

            // The slot index is taken from the button checked before the selection moves, so the
            // reading lands in the slot the user had chosen.
            if (this.radioButtonTarget.Checked)
            {
                rb = this.radioButtonQ1;
                label = this.labelTargetMZ;
                index = 0;
            }
            else if (this.radioButtonQ1.Checked)
            {
                rb = this.radioButtonQ2;
                label = this.labelQ1MZ;
                index = 1;
            }
            else if (this.radioButtonQ2.Checked)
            {
                rb = this.radioButtonQ3;
                label = this.labelQ2MZ;
                index = 2;
            }
            else
            {
                rb = this.radioButtonTarget;
                label = labelQ3MZ;
                index = 3;
            }

            rb.Checked = true;

            cp.GetScalar("YVAL", out responses[index]);
            double d = 0.0;
            cp.GetScalar("X0", out d);

            if (d > 3000.0)
                d = 3000.0;
            if (d < 0.0)
                d = 0.0;

            string s = string.Format("{0,7:F3}", d);

            label.Text = s;

            SetRatioFields(responses);
        }

        /// <summary>
        /// Shows X0, clamped to 0 to 60,000,000, divided by 60000 as the retention time; 90000
        /// displays as 1.500.
        /// </summary>
        internal void Event2()
        {
            if (InvokeRequired)
            {
                this.Invoke(new FormQuantSetupDelegate(Event2));
                return;
            }

            double d = 0.0;
            cp.GetScalar("X0", out d);

            if (d > 60E6)
                d = 60E6;
            if (d < 0.0)
                d = 0.0;

            string s = string.Format("{0,7:F3}", d / 60000);

            labelRetentionTimeValue.Text = s;
        }

        /// <summary>
        /// Placement runs before QdbSetWinSize so the command sees the updated QDBWINWIDTH.
        /// </summary>
        private void FormQuantSetup_SizeChanged(object sender, EventArgs e)
        {
            this.PositionSetupDlg();
            cp.PerformCmd("QdbSetWinSize");
        }
    }
}
