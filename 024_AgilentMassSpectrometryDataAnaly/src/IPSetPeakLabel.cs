/*
 * Declares peak label preferences. Primary and secondary labels are both ResultAttribute values.
 * Boolean switches cover labeling the top plot only, overlap with peaks, label collisions,
 * vertical text and DARPeakLabel.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPeakLabel : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    ResultAttribute PrimaryPeakLabel { get; set; }
    ResultAttribute SecondaryPeakLabel { get; set; }
    bool LabelTopPlotOnly { get; set; }
    bool AllowOverlapWithPeak { get; set; }
    bool AllowLabelCollisions { get; set; }
    bool VerticalLabels { get; set; }
    bool DARPeakLabel { get; set; }

    new IPSetPeakLabel Clone();

    new bool Equals(IPSetPeakLabel other);
    }  // end IPSetPeakLabel

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
