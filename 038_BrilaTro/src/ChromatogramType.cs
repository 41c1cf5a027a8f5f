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
        [GridEnumColor("Blue")] Fid = FID, [GridEnumColor("Blue")] FlameIonizationDetector = FID, [GridEnumColor("Blue")] FidChromatogram = FID, [GridEnumColor("Blue")] CHROMATOGRAM_FID = FID,
        [GridEnumColor("Blue")] XIC = FID, // the integrator definitions' other signal beside TIC
        [GridEnumColor("Black")] Tic = TIC, [GridEnumColor("Black")] TotalIonCurrent = TIC, [GridEnumColor("Black")] TicChromatogram = TIC, [GridEnumColor("Black")] CHROMATOGRAM_TIC = TIC,
        [GridEnumColor("Black")] Ms = TIC, [GridEnumColor("Black")] MassSpec = TIC, [GridEnumColor("Black")] CHROMATOGRAM_MS = TIC,
        Sample,
        Ist,
        Average_PDA_Spectra_Ordinate_Spectrum
    }
}
