using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter {	
	/// <summary>
	/// ITargetedMassList interface declaration.
	/// </summary>
	public interface ITargetedMassList
	{
        #region ITargetedParameters Members

        /// <summary>
        /// List of mass values to be searched in the results.  This is the
        /// default value.
        /// </summary>
        IList<double> MassList { get; set; }

        /// <summary>
        /// Tolerance within which the experimental results will be
        /// considered a match to the search list's values.
        /// </summary>
        double[] MassToleranceCoefficients { get; set; }

		/// <summary>
		/// Chooses whether the monoisotopic mass is used for matching.
		/// </summary>
		bool UseMonoisotopicMass{get; set;}

        #endregion

	}
}
