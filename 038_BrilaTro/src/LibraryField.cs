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

        RetentionIndex
    }
}
