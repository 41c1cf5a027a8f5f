using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Represents a row in the full scan match result table.
    /// Contains info about a full scan match between a formula and an observed data.
    /// Provides also functionality to serialize/deserialize itself to/from a table.
    /// </summary>
    public interface IAmrtMatch : IList<IIonMatch>
    {
        /// <summary>
        /// The items of this list are the individual ion matches behind these scores.
        /// </summary>
        double OverallScore { get; }

        double CombinedIonScore { get; }

        double MassScore { get; }

        double IonAbundanceScore { get; }

        double IonSpacingScore { get; }

        double RtScore { get; }

        /// <summary>
        /// Reads whether RtScore applies to this match.
        /// </summary>
        bool HasRtScore { get; }

        double AbundanceScaleFactor { get; }

        /// <summary>
        /// Mass differences are given in ppm and in mDa, each measured against both the calculated
        /// and the observed value.
        /// </summary>
        double MassDiffFromCalcPpm { get; }
        double MassDiffFromObsPpm { get; }
        double MassDiffFromCalcMDa { get; }
        double MassDiffFromObsMDa { get; }

        /// <summary>
        /// Create a deep copy of this instance.
        /// </summary>
        /// <returns> The newly created deep copy.</returns>
        IAmrtMatch Clone();
    }
}
