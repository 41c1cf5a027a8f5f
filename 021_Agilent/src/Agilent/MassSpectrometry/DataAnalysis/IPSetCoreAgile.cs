/*
 * Parameter set contract for the agile integrator: time segments, a smoothing width, and typed
 * cloning and equality.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetCoreAgile : IParameterSet
    {
        /// <summary>
        /// Gets/Sets the Time Segments
        /// </summary>
        ICoreList<double> TimeSegments { get; set; }

        long SmoothFunctionWidth { get; set; }

        IPSetCoreAgile Clone();

        bool Equals(IPSetCoreAgile other);
    }
}
