namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Indicates SDK visibility for certain properties, classes, or files.
    /// </summary>
    /// <remarks>This code is not intended for third-party use and may be removed at any time.</remarks>
    public enum SDKVisibility
    {
        Public,
        InternalOnly,
        Hidden,
        Private,
        Never,
        PrivateAPI,
        QuantitationSDKOnly,
        SourceCodeOnly
    }
}
