/*
 * Modal form wrapping a PlotTitleElementControl: it forwards the default-title flag, the initial
 * values and the result straight to the control, and its OK button sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class PlotTitleElementDialog : Form
    {
        public PlotTitleElementDialog()
        {
            InitializeComponent();
        }

        public bool ShowDefaultTitles
        {
            set { m_plotTitleElementControl.ShowDefaultTitles = value; }
            get { return m_plotTitleElementControl.ShowDefaultTitles; }
        }

        public void SetValues(bool showDefaultTitle, PlotTitleElement[] elements)
        {
            // This overload offers every PlotTitleElement enum value as available, so any value
            // missing from elements appears unchecked after the checked ones.
            m_plotTitleElementControl.SetValues(showDefaultTitle, (PlotTitleElement[])Enum.GetValues(typeof(PlotTitleElement)), elements);
        }

        public void SetValues(bool showDefaultTitle, PlotTitleElement[] availableElements, PlotTitleElement[] elements)
        {
            m_plotTitleElementControl.SetValues(showDefaultTitle, availableElements, elements);
        }

        public PlotTitleElement[] GetElements()
        {
            return m_plotTitleElementControl.GetElements();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
