/*
 * Holds four settings for extracting peaks from profile data. The constructor fills them with
 * fixed defaults, and they can be read or written only through an IMsPeakExtractParamters
 * reference, since every property is an explicit interface member.
 */
using Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Parameters used to extract profile or centroided peaks from profile data 
	/// </summary>
	public class MsPeakExtractParameters :  IMsPeakExtractParamters
	{
		#region private class data
		double m_minProfilePeakValley;
		double m_keyPeakMzRangeExpansion;
		double m_keyPeakAbsMzTolerance;
		double m_keyPeakAbsThreshold;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MsPeakExtractParameters"/> class.
		/// </summary>
		public MsPeakExtractParameters()
		{
			// The class has no copy constructor, so these defaults are the starting point for
			// every instance.
			m_minProfilePeakValley = 0.7;
			m_keyPeakMzRangeExpansion = 1.5;
			m_keyPeakAbsMzTolerance = 0.001;
			m_keyPeakAbsThreshold = 50;
		}

		#region IMsPeakExtractParamters Members

		/// <summary>
		/// This setter and the three below store any value as given, with no range check or
		/// clamping.
		/// </summary>
		double IMsPeakExtractParamters.MinProfilePeakValley
		{
			get { return m_minProfilePeakValley; }
			set { m_minProfilePeakValley = value; }
		}

		double IMsPeakExtractParamters.KeyPeakMzRangeExpansion
		{
			get { return m_keyPeakMzRangeExpansion; }
			set { m_keyPeakMzRangeExpansion = value; }
		}

		double IMsPeakExtractParamters.KeyPeakAbsMzTolerance
		{
			get { return m_keyPeakAbsMzTolerance; }
			set { m_keyPeakAbsMzTolerance = value; }
		}

		double IMsPeakExtractParamters.KeyPeakAbsThreshold
		{
			get { return m_keyPeakAbsThreshold; }
			set { m_keyPeakAbsThreshold = value; }
		}
		#endregion
	}
}
