// Stands in for the data-system base enum XSamplingType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum XSamplingType
    {
        [DisplayTextResource("XSamplingType_Unspecified")]
        Unspecified,
        [DisplayTextResource("XSamplingType_BoundedRegions")]
        BoundedRegions,
        [DisplayTextResource("XSamplingType_Continuous")]
        Continuous,
        [DisplayTextResource("XSamplingType_Discontinuous")]
        Discontinuous,
        [DisplayTextResource("XSamplingType_Irregular")]
        Irregular,
        [DisplayTextResource("XSamplingType_SparseStepped")]
        SparseStepped,
        [DisplayTextResource("XSamplingType_Stepped")]
        Stepped,
        ByTime,
        EvenStep,
        Regular,
        Uniform,
        None,
        CompressedZlib,
        YValue,
        Edge,
        UnEvenlySampled = Irregular,
        // Names the .d reader (065) uses.
        FirstXFixed = 100,
        XSamplingTypeArbitrary = 101,
        Supersampled = 102,
        Quadratic = 103,
        // Names the MSDChem-to-data-system translator (056) uses: it stores an explicit m/z array
        // for every scan, which the .d reader (065) reads for irregular sampling.
        XsamplingRegular = Irregular,
        Implicit = Regular,
        Explicit = Irregular,
    }
}
