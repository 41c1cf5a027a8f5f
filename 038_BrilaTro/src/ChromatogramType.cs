using BrilaTro.Grid;

namespace BrilaTro
{
    /// <summary>
    /// Kind of chromatogram trace; FID and TIC get grid colours.
    /// </summary>
    public enum ChromatogramType
    {
        Unknown,
        [GridEnumColor("Blue")]
        FID,
        [GridEnumColor("Black")]
        TIC,
        // The other spellings the callers use; equal names share one value.
        [GridEnumColor("Blue")] [GridEnumFriendlyName("FID")] Fid = FID, [GridEnumColor("Blue")] [GridEnumFriendlyName("FID")] FlameIonizationDetector = FID, [GridEnumColor("Blue")] [GridEnumFriendlyName("FID")] FidChromatogram = FID, [GridEnumColor("Blue")] [GridEnumFriendlyName("FID")] CHROMATOGRAM_FID = FID,
        [GridEnumColor("Blue")] [GridEnumFriendlyName("FID")] XIC = FID, // the integrator definitions' other signal beside TIC
        [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] Tic = TIC, [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] TotalIonCurrent = TIC, [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] TicChromatogram = TIC, [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] CHROMATOGRAM_TIC = TIC,
        [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] Ms = TIC, [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] MassSpec = TIC, [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] CHROMATOGRAM_MS = TIC,
        [GridEnumColor("Black")] [GridEnumFriendlyName("TIC")] Sample = TIC, // the multiplier's deconvoluted peaks with spectra: the MS trace
        Ist,
        Average_PDA_Spectra_Ordinate_Spectrum
    }
}
