namespace BrilaTro
{
    /// <summary>
    /// Library property that can be used alongside spectra.
    /// </summary>
    public enum LibraryField
    {
        None,
        BoilingPoint,
        MeltingPoint,

        RetentionTime,

        RetentionIndex,
        // The other spellings the callers use; equal names share one value.
        Bp = BoilingPoint, Mp = MeltingPoint, Rt = RetentionTime, Ri = RetentionIndex, Ri1000 = RetentionIndex
    }
}
