/*
 * Internal short-backed enum of spectrum attribute codes whose members match SpectrumAttribute by
 * name but mostly not by value, so a plain cast turns DadTopPeak, 65 here, into an unnamed
 * SpectrumAttribute value.
 */
namespace Agilent.CyvaVik.RawData
{
    enum RawSpectrumAttribute : short
    {
       Undefined = 0,
       DadInflectionPointUpslopeRising = 52,
       DadInflectionPointUpslopeFalling = 53,
       DadInflectionPointDownslopeRising = 54,
       DadInflectionPointDownslopeFalling = 55,
       DadPeakBegin = 57,
       DadTopPeak = 65,
       DadSmallPeakTop = 66,
       DadCancellationPeak = 67,
       DadValley = 68,
       DadEndPeak = 69,
       Unknown = 70,
       ForceBaseline = 71,
       DadManuallyOrTime = 77,
       DadPeriodically = 80,
       DadPeakAll = 81,
       FldExcitationScan = 1,
       FldEmissionScan = 2
    }
}
