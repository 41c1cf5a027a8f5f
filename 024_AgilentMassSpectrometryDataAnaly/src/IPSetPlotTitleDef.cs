/*
 * Declares one plot title definition as a list of title elements plus an ExpandedTitle switch. The
 * title definitions set holds three of these.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{

    public interface IPSetPlotTitleDef : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable
    {
        ICoreList<ITitleElement> TitleElementList { get; set; }
        bool ExpandedTitle { get; set; }

        new IPSetPlotTitleDef Clone();

        new bool Equals(IPSetPlotTitleDef other);
    }  // end IPSetPlotTitleDef

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
