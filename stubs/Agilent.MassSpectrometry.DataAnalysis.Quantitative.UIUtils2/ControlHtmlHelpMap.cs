// Stands in for the Quant UI helper assembly's F1 hook: shows the control's help topic when F1 is pressed on it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public class ControlHtmlHelpMap : IDisposable
    {
        private Control m_control;
        private readonly string m_path;

        public ControlHtmlHelpMap(Control control, bool cyvaVik, string product, string topic)
            : this(control, HelpUtils.GetHelpRoot(cyvaVik, product), null, null, topic)
        {
        }

        public ControlHtmlHelpMap(Control control, string helpRoot, string subFolder, string helpFile, string topic)
        {
            m_control = control;
            m_path = Path.Combine(Path.Combine(helpRoot ?? string.Empty, subFolder ?? string.Empty), topic ?? string.Empty);
            m_control.HelpRequested += OnHelpRequested;
        }

        public string HelpPath => m_path;

        private void OnHelpRequested(object sender, HelpEventArgs e)
        {
            e.Handled = HelpUtils.ShowPage(m_path);
        }

        public void Dispose()
        {
            if (m_control != null)
            {
                m_control.HelpRequested -= OnHelpRequested;
                m_control = null;
            }
        }
    }
}
