// Stands in for the sample-conversion tool's window factory. The translator program is not rebuilt: its window
// here only tells the user that sample translation is not available and converts nothing.
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassHunter.Quantitative.ConvertSamples.Common
{
    public static class Utils
    {
        public static IMainWindow CreateWindow(ICompliance compliance)
        {
            return new UnavailableWindow();
        }

        /// <summary>
        /// After a batch is opened the Quant UI offers to translate its samples. The translator is not on this
        /// system, so there is nothing to translate to and no window is shown.
        /// </summary>
        public static void CheckSamplesAndShowConvertWindow(Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF.IUIState uiState)
        {
        }

        /// <summary>
        /// Before a method is applied the Quant UI offers to translate the batch's samples (for feature detection or
        /// profile data). As above: no translator on this system, nothing to translate, no window.
        /// </summary>
        public static void CheckSamplesAndShowConvertWindow(Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF.IUIState uiState, bool featureDetectionEnabled, bool useProfileData)
        {
        }

        private sealed class UnavailableWindow : IMainWindow
        {
            public bool IsPeltetecActive { get; set; }
            public string PeltetecDestination { get; set; }
            public bool IsCyvaVikActive { get; set; }
            public string CyvaVikDestination { get; set; }
            public IntPtr OwnerHandle { get; set; }

            public bool? ShowDialog()
            {
                MessageBox.Show(Control.FromHandle(OwnerHandle), "The sample translator is not available on this system.",
                    "Translate Samples", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
    }
}
