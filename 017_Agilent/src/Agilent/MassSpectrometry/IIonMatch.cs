using System.Linq;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Represents a row in the full scan match result table.
    /// Contains info about a full scan match between a formula and an observed data.
    /// Provides also functionality to serialize/deserialize itself to/from a table.
    /// </summary>
    public interface IIonMatch
    {
        /// <summary>
        /// The theoretical (calculated) mass spacing location of matching ions.  In [Dalton].
        /// </summary>
        double MzCalc { get; set; }

        /// <summary>
        /// Location of observed ion that is found within the matching mass spacing 
        /// tolerance threshold. in [Dalton], superseded by P3S:M/Z Value factual type
        /// </summary>
        double MzObs { get; set; }

        /// <summary>
        /// The theoretical relative intensity at the calculated mass, scaled by the 
        /// calculated maximum spectral height.
        /// </summary>
        double AbundanceCalc { get; set; }

        /// <summary>
        /// Magnitude of the observed matching ion, scaled by the calculated maximum 
        /// spectral height.
        /// </summary>
        double AbundanceObs { get; set; }

        /// <summary>
        /// Mass accuracy for this match. Measured as difference from calculated m/z.
        /// </summary>
        double MzDiffFromCalcPpm { get; }

        /// <summary>
        /// Mass accuracy for this match. Measured as difference from observed m/z.
        /// </summary>
        double MzDiffFromObsPpm { get; }

        /// <summary>
        /// Mass accuracy for this match. Measured as difference from calculated m/z.
        /// </summary>
        double MzDiffFromCalcMDa { get; }

        /// <summary>
        /// Mass accuracy for this match. Measured as difference from observed m/z.
        /// </summary>
        double MzDiffFromObsMDa { get; }

        /// <summary>
        /// Creation of a deep copy of this instance.
        /// </summary>
        /// <returns>the deep copy.</returns>
        IIonMatch Clone();
    }
}
