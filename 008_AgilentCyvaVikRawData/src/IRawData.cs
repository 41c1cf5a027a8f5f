using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Identifies a 2d signal type
    /// </summary>
    public enum SignalType
    {
        /// <summary>
        /// Inidicates, that no rawdata was loaded
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// 2d signal with equidistant time steps
        /// </summary>
        Signal2D = 1,

        /// <summary>
        /// 3d signals spectra e.g. from dad plus PDA
        /// </summary>
        Spectra3D = 2,

        /// <summary>
        /// 2d signal representing an instrument trace, e.g temperature or pressure, often with non equidistant timestamps
        /// </summary>
        InstrumentTrace = 3,

        /// <summary>
        /// 2d signal with arbitrary time steps
        /// </summary>
        SignalNonEquidistant2D = 4,

        /// <summary>
        /// mass spectrometry data
        /// </summary>
        MS = 5,

        /// <summary>
        /// generic results
        /// </summary>
        GenericAnalyticalResults = 6
    }

    /// <summary>
    /// Common base interface that four all raw data object that can be accessed through this api and identifies 
    /// each raw data item by TraceId 
    /// </summary>
    public interface IRawData
    {
        /// <summary>
        /// TraceId associated with this rawdata
        /// </summary>
        string TraceId { get; }

        /// <summary>
        /// Description associated with this rawdata
        /// </summary>
        string Description { get; }
    }
}
