/*
 * Declares a parameter set of mass list options: peak limits, identification switches, and which
 * chromatograms to extract besides the main type. It also reports the signal devices it can choose
 * from.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMassListOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    long MaxPeaksPerSpectrum { get; set; }
    bool DoDbSearch { get; set; }
    bool DoMfg { get; set; }
    bool SkipMfgForPeaksWithFormulas { get; set; }
    ChromType ChromatogramType { get; set; }
    bool AlsoExtractTIC { get; set; }
    bool AlsoExtractBPC { get; set; }
    bool AlsoExtractTWC { get; set; }
    bool AlsoExtractSignal { get; set; }
    DeviceType SignalDeviceType { get; set; }

    /// <summary>
    /// Fills two out arrays for the given stored data type: display names and device types.
    /// </summary>
    void GetDeviceInformation(StoredDataType storedDataType, out string[] deviceDisplayNames,
                              out DeviceType[] deviceTypes);
    string SignalDeviceDisplayName { get; set; }
    /// <summary>
    /// SignalDeviceName and SignalOrdinalNumber are read-only, so they change only through the
    /// implementation, never through this interface.
    /// </summary>
    string SignalDeviceName { get; }
    long SignalOrdinalNumber { get; }

    RangeCollection BpcMzRanges { get; set; }

    bool DoIdentifyWholeSpectrum { get; set; }
    bool DoMfgIfNoLibrarySearchHit { get; set; }
    bool DoIdentifyUsingIndividualPeaks { get; set; }
    bool DoNoIdentification { get; set; }

    new IPSetMassListOptions Clone();
    new bool Equals(IPSetMassListOptions other);
    }  // end IPSetMassListOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
