using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    
	/// <summary>
	/// Summary description for IIsotope.
	/// </summary>
    [System.CLSCompliant(false)]
    public interface IIsotope
	{
		/// <summary>
		/// Retention time of the observed ion.
		/// </summary>
		double RetentionTime { 
			get;
		}
		/// <summary>
		/// Returns the center mass of the observed ion.
		/// </summary>
		double MZ { 
			get;
		}

		/// <summary>
		/// Returns the fractional abundance of the observed ion.
		/// </summary>
		double Abundance { 
			get; 
		}

		/// <summary>
		/// Returns the observed MaxHeight of the ion.
		/// </summary>
		double MaxHeight { 
			get;
		}

		/// <summary>
		/// Returns the observed width of the peak shape for the observed ion.
		/// </summary>
		double RetentionTimePeakWidth { 
			get; 
		}

		/// <summary>
		/// Flag to indicate whether this isotope ion is saturated.
		/// </summary>
		bool Saturated {
			get;
		}

		/// <summary>
		/// Returns the quality score of the ion.
		/// </summary>
		float QualityScore {
			get;
		}
	}
}
