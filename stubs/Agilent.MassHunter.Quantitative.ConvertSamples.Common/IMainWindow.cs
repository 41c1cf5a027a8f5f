// Stands in for the sample-conversion tool's main window contract: which translation to run, where the converted
// samples go, and the owner window.
using System;

namespace Agilent.MassHunter.Quantitative.ConvertSamples.Common
{
    public interface IMainWindow
    {
        bool IsPeltetecActive { get; set; }
        string PeltetecDestination { get; set; }
        bool IsCyvaVikActive { get; set; }
        string CyvaVikDestination { get; set; }
        IntPtr OwnerHandle { get; set; }
        bool? ShowDialog();
    }
}
