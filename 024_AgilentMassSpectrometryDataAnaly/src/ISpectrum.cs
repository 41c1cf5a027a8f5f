using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for ISpectrum.
    /// </summary>
    public interface ISpectrum : IFXData, IXYData, IConsistency, System.ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        /// <summary>
        /// Retrieve description info.
        /// </summary>
        ISpecDescription Description { get; }

        /// <summary>
        /// Creates a new spectrum the same as this one.
        /// </summary>
        /// <returns>A copy.</returns>
        ISpectrum Clone();

        /// <summary>
        /// Identifier used for correlating to calibration groups
        /// </summary>
        Int32 PeakId { get; set; }

        /// <summary>
        /// Boolean indicator for 'this spectrum is for background scans'
        /// </summary>
        Boolean BkgrndIndicator { get; set; }
    }
}
