/*
 * Public int-backed counterpart of the internal short-backed RawSpectrumAttribute, with the same
 * member names.
 */
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "this is the spectrum attribute")]
    public enum SpectrumAttribute
    {
       Undefined = 0,
       DadInflectionPointUpslopeRising = 4,
       DadInflectionPointUpslopeFalling = 5,
       DadInflectionPointDownslopeRising = 6,
       DadInflectionPointDownslopeFalling = 7,
       DadPeakBegin = 9,
       DadTopPeak = 10,
       DadSmallPeakTop = 11,
       DadCancellationPeak = 12,
       DadValley = 13,
       DadEndPeak = 14,
       Unknown = 15,
       ForceBaseline = 16,
       DadManuallyOrTime = 22,
       /// <summary>
       /// DadPeriodically and DadPeakAll keep 80 and 81, as in RawSpectrumAttribute, whereas the
       /// Dad members above use different values there.
       /// </summary>
       DadPeriodically = 80,
       DadPeakAll = 81,
       FldExcitationScan = 1,
       FldEmissionScan = 2
    }
}
