/*
 * Declares a master EnablePlotTitles switch plus three nested title definitions, one each for MS
 * chromatogram, MS spectrum and other chromatogram plots. Each is an IPSetPlotTitleDef with its
 * own element list.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{

    public interface IPSetPlotTitleDefinitions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable
    {
        bool EnablePlotTitles { get; set; }
        IPSetPlotTitleDef PSetMSChromPlotTitleDef { get; set; }
        IPSetPlotTitleDef PSetMSSpectrumPlotTitleDef { get; set; }
        IPSetPlotTitleDef PSetOtherChromPlotTitleDef { get; set; }

        new IPSetPlotTitleDefinitions Clone();

        new bool Equals(IPSetPlotTitleDefinitions other);
    }  // end IPSetPlotTitleDefinitions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
