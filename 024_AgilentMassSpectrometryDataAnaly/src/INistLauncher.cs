/*
 * Checks for a NIST installation and sends an array of spectra to it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface INistLauncher
    {
        bool IsNistInstalled();
        void SendSpectraToNist(ISpectrum[] spectra);
    }
}
