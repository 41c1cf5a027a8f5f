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
        CasRi,
        // The other spellings the callers use; equal names share one value.
        Unknown = None, Invalid = None,
        MSlibrary = DotL, Mslib = DotL, MSP = DotL, Agilent = DotL, // .L library folders
        XmlMsLibrary = Xml, Agile = Xml
    }
}
