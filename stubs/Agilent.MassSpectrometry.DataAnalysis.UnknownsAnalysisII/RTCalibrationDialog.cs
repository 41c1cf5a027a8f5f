// Stands in for the unknowns-analysis retention-time calibration dialog. The calibration editor is not rebuilt:
// this dialog only names the calibration file (Output) that the library search method then refers to.
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public class RTCalibrationDialog : Form
    {
        private readonly TextBox m_textBoxFile = new TextBox { Location = new Point(12, 32), Size = new Size(330, 23) };

        public RTCalibrationDialog(ICompliance compliance)
        {
            Text = "RT Calibration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 100);
            var label = new Label { Text = "RT calibration file:", Location = new Point(12, 10), Size = new Size(330, 20) };
            var browse = new Button { Text = "Browse...", Location = new Point(350, 31), Size = new Size(78, 23) };
            var ok = new Button { Text = "OK", Location = new Point(272, 66), Size = new Size(75, 23), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Location = new Point(353, 66), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            browse.Click += (s, e) =>
            {
                using (var dlg = new SaveFileDialog { Filter = "RT calibration files (*.xml)|*.xml|All files (*.*)|*.*" })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        m_textBoxFile.Text = dlg.FileName;
                    }
                }
            };
            m_textBoxFile.TextChanged += (s, e) => ok.Enabled = m_textBoxFile.Text.Trim().Length > 0;
            ok.Enabled = false;
            Controls.AddRange(new Control[] { label, m_textBoxFile, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The calibration file named by the user.</summary>
        public string Output
        {
            get { return m_textBoxFile.Text.Trim(); }
            set { m_textBoxFile.Text = value; }
        }
    }
}
