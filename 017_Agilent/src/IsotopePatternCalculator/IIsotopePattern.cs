using Agilent.MassSpectrometry;
using Mathematics;

namespace IsotopePatternCalculator
{
	/// <summary>
	/// contains the isotope distribution.  If 
	/// Monoisotopic Mass > 5000 Da, there is no guarentee that the mono isotopic
	/// peak will be present in sufficent quantity to even be detected and thereore 
	/// the default will be from CenteroidMZ to AtMaxMZ.
	/// </summary>
	public interface IIsotopePattern
	{
		/// <summary>
		/// These m/z values depend on Z.
		/// </summary>
		double MZMono { get; }
		double MZCentroid { get; }
		double MZAtMax { get; }
		int Z { get; }
		double MZStandardDeviationSquared { get; }
        
		/// <summary>
		/// Sampled starting at StartMZ with step DeltaMZ, up to SignalEnd.
		/// </summary>
		double[] Spectrum { get; }
		double StartMZ { get; }
		double DeltaMZ { get; }
		int SignalEnd { get; }

        /// <summary>
        /// The centroided peaks of this pattern.
        /// </summary>
        BasicTypes.PeakList Peaks { get; }
	}
}
