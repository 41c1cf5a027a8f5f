/*
 * Edits a set of search-strategy settings in a modal dialog. The constructor stores the caller's
 * values in the properties, the Load handler copies them into the controls, and OK copies the
 * controls back into the properties before closing with DialogResult.OK. Cancel closes without
 * touching the properties, so they still hold the values passed in and the caller should treat
 * them as edited only after OK.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Globalization;

namespace CoreDA
{
    public partial class FormPBMStrategy : System.Windows.Forms.Form
    {
        /// <summary>
        /// Help file path handed to Help.ShowHelp; stays empty unless the constructor supplies one.
        /// </summary>
        private string strHelpPathName = string.Empty;
        /// <summary>
        /// Topic id passed to the help viewer, formatted as an invariant-culture string.
        /// </summary>
        private const int PBMSTRAT_HELP = 3302;

        /// <summary>
        /// Each value is readable by the caller but set only inside this form, either by the
        /// constructor or by GetStrategyPanel when OK is clicked.
        /// </summary>
        internal uint FlagThreshold { get; private set; }
        internal uint BasePeakPurity { get; private set; }
        internal uint DeltaUPlusA { get; private set; }
        internal uint MaxHitsListed { get; private set; }
        internal uint HighMW { get; private set; }
        internal uint LowMW { get; private set; }
        internal bool CrossCorrelationSort { get; private set; }
        internal bool RemoveDuplicateCAS { get; private set; }
        internal bool QuadraticTilting { get; private set; }

        public FormPBMStrategy(string strHelpPathName, uint threshold, uint basePeak, uint deltaUA,
                                 uint maxHitsListed, uint highMW, uint lowMW, bool crossCorrelation,
                                 bool removeDuplicateCAS, bool quadraticTilting)
        {
            // Controls are created here but keep their designer defaults until Load runs
            // SetStrategyPanel.
            InitializeComponent();
            this.strHelpPathName = strHelpPathName;
            LowMW = lowMW;
            HighMW = highMW;
            BasePeakPurity = basePeak;
            DeltaUPlusA = deltaUA;
            MaxHitsListed = maxHitsListed;
            FlagThreshold = threshold;
            CrossCorrelationSort = crossCorrelation;
            QuadraticTilting = quadraticTilting;
            RemoveDuplicateCAS = removeDuplicateCAS;
        }

        private void FormPBMStrategy_Load(object sender, EventArgs e)
        {
            SetStrategyPanel();
        }

        /// <summary>
        /// Each value must lie inside its control's Minimum–Maximum or NumericUpDown throws
        /// ArgumentOutOfRangeException: U + A 1–9, threshold 1–99, purity 20–80, both MW limits
        /// 0–9999, hits 1–20; for example a MaxHitsListed of 0 fails at this point.
        /// </summary>
        private void SetStrategyPanel()
        {
            numericUpDownUPlusA.Value = DeltaUPlusA;
            numericUpDownThreshold.Value = FlagThreshold;
            numericUpDownBasePeakPurity.Value = BasePeakPurity;
            numericUpDownLowReportMW.Value = LowMW;
            numericUpDownHighReportMW.Value = HighMW;
            numericUpDownMaxHitsListed.Value = MaxHitsListed;
            checkBoxCrossCorrelation.Checked = CrossCorrelationSort;
            checkBoxRemoveDuplicateCAS.Checked = RemoveDuplicateCAS;
            checkBoxTilting.Checked = QuadraticTilting;
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, strHelpPathName, System.Windows.Forms.HelpNavigator.TopicId, PBMSTRAT_HELP.ToString(CultureInfo.InvariantCulture));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Properties are updated before DialogResult is set, so a caller that sees OK reads
            // the edited values.
            GetStrategyPanel();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Reads each control's Text rather than Value; when TryParse fails it sets uiValue to 0,
        /// so an empty Max hits listed field gives MaxHitsListed 0 even though that control's
        /// Minimum is 1.
        /// </summary>
        private void GetStrategyPanel()
        {
            uint uiValue;
            // just have to use TryParse instead of Convert.ToUInt32... Otherwise
            //  when they click OK with an empty field, we'll throw an exception.
            uint.TryParse(numericUpDownUPlusA.Text, out uiValue);
            DeltaUPlusA = uiValue;

            uint.TryParse(numericUpDownThreshold.Text, out uiValue);
            FlagThreshold = uiValue;

            uint.TryParse(numericUpDownBasePeakPurity.Text, out uiValue);
            BasePeakPurity = uiValue;

            uint.TryParse(numericUpDownLowReportMW.Text, out uiValue);
            LowMW = uiValue;

            uint.TryParse(numericUpDownHighReportMW.Text, out uiValue);
            HighMW = uiValue;

            uint.TryParse(numericUpDownMaxHitsListed.Text, out uiValue);
            MaxHitsListed = uiValue;

            // Check boxes need no parsing and are copied straight across.
            CrossCorrelationSort = checkBoxCrossCorrelation.Checked;
            QuadraticTilting = checkBoxTilting.Checked;
            RemoveDuplicateCAS = checkBoxRemoveDuplicateCAS.Checked;
        }
    }
}
