using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Represents XYData OR XYXData.
	/// Provides facility to store, retrieve or select X and Y values.
	/// </summary>
	public interface IMsXyData
    {
		/// <summary>
		/// Attaches the time-of-flight calibration used for this data.
		/// </summary>
		void SetTofCalibration(ITofCal tofCal);

		/// <summary>
		/// Indicates whether the data represents profile (if not it represents centroid) spectrum.
        /// can be set to true only if MzArray.Length = AbundArray.Length
		/// it is used by decon engine to decide if baseline-subtraction is needed.
		/// </summary>
		bool IsProfileData { set; get; }

		/// <summary>
		/// Mass values
		/// </summary>
		double[] MzArray { get; set; }

		/// <summary>
		/// Abundance values for a particular mass
		/// </summary>
		float[] AbundArray { get; set; }

		/// <summary>
		/// time_ns = calA * bimass_Da^calTo
		/// !Obsolete! defaults to 1.
		/// </summary>
		double CalA { get; set; }

		/// <summary>
		/// The exponent in the calibration formula given for CalA.
		/// </summary>
		double CalTo { get; set; }

		/// <summary>
		/// Lowest m/z held by this data.
		/// </summary>
		double MinMz { get; }

		/// <summary>
		/// Highest m/z held by this data.
		/// </summary>
		double MaxMz { get; }

		/// <summary>
		/// indicates if values are equally spaced either in time (non-UID mode) or in the square root of time (UID mode)
		/// </summary>
		Agilent.MassSpectrometry.DataAnalysis.XSamplingType XSamplingType { get; }

		/// <summary>
		/// Reads whether the calibration is applied at peak apex.
		/// </summary>
		bool ApexCalibration { get; }
    }
}
