/*
 * Runs a dialog that edits chromatogram peak-filter and RTE integrator settings. The constructor
 * builds its own parameter-set objects from the ones passed in; the Load handler copies their
 * values into the controls, and the OK handler writes the controls back into those objects.
 * Filtering points are held as 5, 7 or 9: the spin box steps by 2 from 5, and its Leave handler
 * turns a typed 6 or 8 into 7. Choosing the percent radio button lowers the peak-area limit to
 * 100, and choosing area counts raises it to 1e9.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis;

namespace CoreDA
{
    //*******************************************************************
    // FormSetRTEINTParameters - Class Header
    //*******************************************************************
    internal partial class FormSetRTEINTParameters : System.Windows.Forms.Form
    {
        public FormSetRTEINTParameters(string strHelpPathName,  PSetChromPeakFilter cpf, PSetRTEIntegrator rtei)
        {
            InitializeComponent();

            this.strHelpPathName = strHelpPathName;

            // A null argument leaves the matching field unset; Load and OK read both fields
            // without a null check.
            if( cpf != null ) { m_cpf = new PSetChromPeakFilter( cpf ); }
            if( rtei != null ) { m_rtei = new PSetRTEIntegrator( rtei ); }
        }

        //==============================================================================
        //  EventHandlers for Buttons
        //==============================================================================

        #region Buttons
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The form is hidden before the values are written back; setting DialogResult at the
            // end then closes a modal dialog with OK.
            Hide();

            // The cast drops any fraction, but this spin box has no decimal places, so the value
            // is a whole number from 1 to 9.
            m_rtei.DataPointSampling = (long) numericUpDownDataPointSampling.Value;
            m_rtei.Smoothing = checkBoxSmoothing.Checked;

            // Only 7 and 9 have their own filter types; 5, and any other value, becomes NoMoving,
            // which Load turns back into 5.
            switch( (uint) numericUpDownFilteringPoints.Value ) {
                default: m_rtei.DetectionFiltering = DetectionFilteringType.NoMoving; break;
                case 7: m_rtei.DetectionFiltering = DetectionFilteringType.SevenPointMoving; break;
                case 9: m_rtei.DetectionFiltering = DetectionFilteringType.NinePointMoving; break;
            }

            m_rtei.StartThreshold = (double) numericUpDownStartThreshold.Value;
            m_rtei.StopThreshold = (double) numericUpDownStopThreshold.Value;

            // The value goes to the absolute or the relative threshold field, following the
            // selected filter.
            m_cpf.PeakFilter = radioButtonAreaCounts.Checked ? PeakFilterType.Absolute : PeakFilterType.Relative;
            // Only the threshold that matches the chosen filter is written, so the other threshold
            // keeps the value it had before.
            if( radioButtonAreaCounts.Checked ) { m_cpf.PeakAreaAbsThreshold = (double) numericUpDownMinimumPeakArea.Value; }
            else { m_cpf.PeakAreaPctThreshold = (double) numericUpDownMinimumPeakArea.Value; }

            // If neither item is selected (index -1), PeakLocation keeps its old value; the same
            // holds for the baseline preference below.
            switch( comboBoxPeakLocation.SelectedIndex )
            {
                case 0: m_rtei.PeakLocation = PeakLocationType.Top; break;
                case 1: m_rtei.PeakLocation = PeakLocationType.Centroid; break;
            }

            m_cpf.MaximumPeakCount = (long) numericUpDownMaximumNumberOfPeaks.Value;

            m_rtei.BaselineReset = (long) numericUpDownBaselineResetPoints.Value;
            m_rtei.BaselineValley = (double) numericUpDownEdgePercentage.Value;
            switch( comboBoxBaselinePreference.SelectedIndex )
            {
                case 0: m_rtei.BaselinePreference = BaselinePreferenceType.BaselineDrop; break;
                case 1: m_rtei.BaselinePreference = BaselinePreferenceType.TangentLine; break;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void SetRTEINTParameters_Load(object sender, EventArgs e)
        {
            // A value outside a control's Minimum or Maximum makes the NumericUpDown Value setter
            // throw ArgumentOutOfRangeException.
            numericUpDownDataPointSampling.Value = m_rtei.DataPointSampling;
            checkBoxSmoothing.Checked = m_rtei.Smoothing;

            switch( m_rtei.DetectionFiltering ) {
                default: numericUpDownFilteringPoints.Value = 5; break;
                case DetectionFilteringType.SevenPointMoving: numericUpDownFilteringPoints.Value = 7; break;
                case DetectionFilteringType.NinePointMoving: numericUpDownFilteringPoints.Value = 9; break;
            }

            numericUpDownStartThreshold.Value = (decimal) m_rtei.StartThreshold;
            numericUpDownStopThreshold.Value = (decimal) m_rtei.StopThreshold;

            // The area is set before the radio buttons, while Maximum is still 1e9, so a large
            // absolute threshold is accepted before a later switch to percent mode.
            numericUpDownMinimumPeakArea.Value = (decimal) ( ( m_cpf.PeakFilter == PeakFilterType.Relative ) ? m_cpf.PeakAreaPctThreshold : m_cpf.PeakAreaAbsThreshold );
            radioButtonAreaCounts.Checked = ( m_cpf.PeakFilter == PeakFilterType.Absolute ) ? true : false;
            radioButtonPercentOfLargestPeak.Checked = (m_cpf.PeakFilter == PeakFilterType.Relative ) ? true : false;
            // An unmatched value leaves the combo box with nothing selected.
            switch (m_rtei.PeakLocation)
            {
                case PeakLocationType.Top: comboBoxPeakLocation.SelectedIndex = 0; break;
                case PeakLocationType.Centroid: comboBoxPeakLocation.SelectedIndex = 1; break;
            }
            numericUpDownMaximumNumberOfPeaks.Value = (decimal) m_cpf.MaximumPeakCount;

            numericUpDownBaselineResetPoints.Value = (decimal) m_rtei.BaselineReset;
            numericUpDownEdgePercentage.Value = (decimal) m_rtei.BaselineValley;
            switch (m_rtei.BaselinePreference)
            {
                case BaselinePreferenceType.BaselineDrop: comboBoxBaselinePreference.SelectedIndex = 0; break;
                case BaselinePreferenceType.TangentLine: comboBoxBaselinePreference.SelectedIndex = 1; break;
            }


            // Set this form's window position to the center on it's parent.
            CenterToParent();
        }
        #endregion

        private void radioButtonPercentOfLargestPeak_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPercentOfLargestPeak.Checked)
            {
                // A percentage of the largest peak cannot go above 100.
                numericUpDownMinimumPeakArea.Maximum = (decimal) 100.0;
            }
            else
            {
                numericUpDownMinimumPeakArea.Maximum = (decimal) 1.0e9;
            }
        }

        private void numericUpDownFilteringPoints_Leave(object sender, EventArgs e)
        {
            // Decimal Math.Round rounds halves to the even number, so 6.5 becomes 6 and 7.5
            // becomes 8, and both are then set to 7.
            decimal dValueRounded = Math.Round(numericUpDownFilteringPoints.Value);

            // Only the even values 6 and 8 are changed; 5, 7 and 9 already map to filter types in
            // the OK handler.
            if( 6 == dValueRounded || 8 == dValueRounded )
            {
                numericUpDownFilteringPoints.Value = 7;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic is passed as a topic ID string, "3318".
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId, RTEINT_HELP.ToString());
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult here as well as on the button gives the caller a Cancel result
            // even when the form is closed through this handler.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        
    }     // End of FormSetRTEINTParameters Class Definition
}         // End of Namespace

//=== End of File =================================================================
