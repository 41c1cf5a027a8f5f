using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// An element in the acquisition method script representing one
    /// scan mode for one or more compounds or ions.
    /// </summary>
    public interface IScanElement
    {
        short Index { get; }
        /// <summary>Returns the index of the scan segment to which this element belongs.</summary>
        short ScanSegmentIndex { get; }
        /// <summary>
        /// The scan type decides which concrete class an element is; TimeSegment casts
        /// MultipleReaction elements to MRMScanElement and SelectedIon elements to SIMScanElement.
        /// </summary>
        MSScanType ScanType { get; }
        IonPolarity IonPolarity { get; }
        string IonSource { get; }
        double FragmentorVoltage { get; }
        /// <summary>
        /// When the method does not give this value, it is 0.
        /// </summary>
        double CollisionEnergy { get; }
        /// <summary>
        /// The nullable values are null when the element is missing or empty in the method.
        /// </summary>
        double? CellAcceleratorVoltage { get; }
        double? DwellTime { get; }
        double? Gain { get; }
        double? DeltaEMV { get; }
        /// <summary>Returns text expressing MS1 resolution options if any; otherwise null.</summary>
        string Ms1Res { get; }
        /// <summary>Returns text expressing MS2 resolution options if any; otherwise null.</summary>
        string Ms2Res { get; }
    }

    public interface ISingleCompoundScanElement : IScanElement
    {
        /// <summary>
        /// Generated as Compound_n when the method has no compound name.
        /// </summary>
        string CompoundName { get; }
        bool IsISTD { get; }
        string CompoundGroup { get; }
    }

    /// <summary>
    /// Enumeration of supported acquisition types.
    /// </summary>
    public enum AcqMethodType
    {
        GC_MS = 0,
        GC_QQQ,
        LC_QQQ
    }
}
