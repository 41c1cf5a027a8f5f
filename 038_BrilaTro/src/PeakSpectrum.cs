namespace BrilaTro
{
    /// <summary>
    /// Which scans form a peak spectrum: apex, or upper 25 percent average.
    /// </summary>
    public enum PeakSpectrum
    {
        Apex,
        AverageUpper25Pct
    }
}
