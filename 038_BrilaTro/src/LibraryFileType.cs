namespace BrilaTro
{
    /// <summary>
    /// Format of a spectral library file; None means unset.
    /// </summary>
    public enum LibraryFileType
    {
        None,
        DotL,
        Xml,
        CasRi
    }
}
