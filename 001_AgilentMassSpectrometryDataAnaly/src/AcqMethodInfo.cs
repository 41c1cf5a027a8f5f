using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// An interface representing a compound acquired in a time segment of the acquisition method script.
    /// </summary>
    public interface IAcquisitionCompound
    {
        string Name { get; }
        ITimeSegment TimeSegment { get; }
        MSScanType ScanType { get; }
        bool IsISTD { get; }
        string Group { get; }
        /// <summary>
        /// Together with Name, this forms the lookup key in a time segment.
        /// </summary>
        double PrecursorIonMZ { get; }
        List<double> ProductIonMZs { get; }
        bool IsDMRM { get; }
        bool IsEnabled { get; }
        double ScheduledRT { get; }
        double LeftRTDelta { get; }
        double RightRTDelta { get; }

        /// <summary>
        /// Returns the scan element of the compound for the specified m/z.
        /// </summary>
        /// <param name="mz">The m/z.</param>
        IScanElement GetScanElement(double mz);
    }

    /// <summary>
    /// An interface representing a time segment in the acquisition method script that contains
    /// one or more compounds or ions.
    /// </summary>
    public interface ITimeSegment
    {
        int Index { get; }
        double StartTime { get; }
        double EndTime { get; }

        /// <summary>
        /// Returns true if the specified retention time is contained by this time segment; otherwise false.
        /// </summary>
        bool Contains(double rt);
        /// <summary>
        /// Returns the precursor ion m/z values of the compounds in the time segment, sorted in ascending order.
        /// </summary>
        double[] GetPrecursorIons();
        /// <summary>
        /// Returns the compounds in the time segment as an array of objects implementing IAcquisitionCompound.
        /// </summary>
        IAcquisitionCompound[] GetCompounds();
        /// <summary>
        /// Returns the specified compound if found in the time segment, or null if the compound is not found.
        /// </summary>
        /// <param name="compoundName">The compound name.</param>
        /// <param name="precursorIon">The precursor ion m/z.</param>
        IAcquisitionCompound GetCompound(string compoundName, double precursorIon);
        /// <summary>
        /// Returns the triggered MRM transitions for the compound(s) with the specifed name in the time segment.
        /// Returns an empty list if the compound was not found in the time segment.
        /// </summary>
        /// <param name="compoundName">The compound name.</param>
        List<MRMScanElement> GetTriggeredMRMs(string compoundName);
        /// <summary>
        /// Returns all the scan elements in all scan types in the time segment as an array of objects
        /// implementing IScanElement.
        /// </summary>
        IScanElement[] GetScanElements();
        /// <summary>
        /// Returns all the scan elements in the specified scan type in the time segment as an array of 
        /// objects implementing IScanElement.
        /// </summary>
        /// <param name="scanType">The scan type.</param>
        IScanElement[] GetScanElements(MSScanType scanType);
        /// <summary>
        /// The number of DMRM scan elements
        /// </summary>
        int DynamicMRMScanElementCount { get; }

        /// <summary>
        /// The number of distinct compound names that have triggered transitions, not the number of
        /// transitions.
        /// </summary>
        int TriggeredMRMScanElementCount { get; } 
    }
    
}
