/*
 * Declares display precision settings keyed by a data value type and unit pair. ParseKey turns a
 * usage key into that pair, and the pair then reads or writes an IPrecisionInfo. Fixed properties
 * cover chromatogram minutes, seconds and scan numbers, and MS m/z and mass.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPrecision : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    void ParseKey(string usageKey, out DataValueType dvType, out DataUnit units);

    IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit unit);

    void SetPrecisionInfo(DataValueType dvType, DataUnit unit, IPrecisionInfo info);

    new IPSetPrecision Clone();

    new bool Equals(IPSetPrecision other);

    DisplayPrecisionType XChromMinutesPrecisionType { get; set; }
    long XChromMinutesPrecisionDigits { get; set; }
    DisplayPrecisionType XChromSecondsPrecisionType { get; set; }
    long XChromSecondsPrecisionDigits { get; set; }
    DisplayPrecisionType XChromScanNumbersPrecisionType { get; set; }
    long XChromScanNumbersPrecisionDigits { get; set; }
    DisplayPrecisionType XMsMzPrecisionType { get; set; }
    long XMsMzPrecisionDigits { get; set; }
    DisplayPrecisionType XMsMassPrecisionType { get; set; }
    long XMsMassPrecisionDigits { get; set; }
    /// <summary>
    /// Returns a bool and passes out the precision type and digit count. The digits come back as
    /// int, though the fixed properties store them as long.
    /// </summary>
    bool GetPrecision(DataValueType vType, DataUnit units, out DisplayPrecisionType pType, out int pDigits);
    }  // end IPSetPrecision

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
