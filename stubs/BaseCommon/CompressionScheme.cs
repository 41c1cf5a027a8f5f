// Stands in for the data-system enum of spectrum compression schemes (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum CompressionScheme
    {
        None = 0,
        ZlibMinSpeed = 1,
        ZlibMidSpeed = 2,
        ZlibMaxSpeed = 3,
        ZlibMemOptimized = 4,
        Delta = 5,
        OneDataRange = 6,
        RlzByte = 7,
        Lzf = 8,
        Zlib = 9,
        GZip = 10,
        // Names the .d reader (065) uses: profile spectra in MSProfile.bin are deflate-, LZF- or
        // RLZ-compressed; centroid and bzip2 data have their own codes.
        CompressionNone = None,
        DEFLATE = ZlibMinSpeed,
        ProfileNormal = ZlibMinSpeed,
        LZF = Lzf,
        ProfileUC1 = Lzf,
        RLZ = RlzByte,
        ProfileUC1UA = RlzByte,
        ZDelta = Delta,
        Centroid = 9,
        Bzip2 = 10,
        NoCompression = None,
    }
}
