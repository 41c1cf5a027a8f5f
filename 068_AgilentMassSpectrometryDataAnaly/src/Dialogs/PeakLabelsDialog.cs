/*
 * Modal dialog hosting a PeakLabelsControl: callers set it up and read results through the
 * PeakLabelsControl property, while the OK and Cancel buttons only set DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class PeakLabelsDialog : Form
    {
        public PeakLabelsDialog()
        {
            InitializeComponent();
        }

        public PeakLabelsControl PeakLabelsControl => m_peakLabelsControl;

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
