using System;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Calculates distributions of molecular species
	/// </summary>
	public class IsotopeDistributionCalculator
	{
		#region Inner class: MyPeakWidthModel

		/// <summary>
		/// Supplies peak width as a function of m/z to the isotope pattern calculation.
		/// </summary>
		private class MyPeakWidthModel : DataAnalysis.IFunction
		{
			private float m_fwhm = 0.1f;						// FWHM of peaks in system, constant unit resolution (mass independent)
			private float m_rp = 10000;								// Nominal mass-dependent resolution of system

			/// <summary>
			/// Should the model assume a constant unit resolution model (rather than 
			/// varying with the square of m/z)
			/// </summary>
			public bool ConstantFwhm
			{
				get { return m_constant; }
				set { m_constant = value; }
			}
			private bool m_constant;							// true to indicate FWHM is constant

			/// <summary>
			/// Peak width, in unit m/z increments, as a function of mass-to-charge ratio.
			/// </summary>
			public float Fwhm
			{
				get { return m_fwhm; }
				set
				{
					// The setter clamps to 0.001..1.0 instead of throwing.
					if (value <= 0.001)
					{
						m_fwhm = 0.001f;
					}
					else if (value >= 1.0)
					{
						m_fwhm = 1.0f;	
					}
					else
					{
						m_fwhm = value;
					}
				}
			}

			/// <summary>
			/// Mass-dependent resolution
			/// </summary>
			public float Rp
			{
				get { return m_rp; }
				set
				{
					// The setter clamps to 500..50000, whereas NominalMassResolution throws for
					// the same range.
					if (value < 500.0)
					{
						m_rp = 500f;
					}
					else if (value > 50000.0)
					{
						m_rp = 50000f;
					}
					else
					{
						m_rp = value;
					}
				}
			}

			bool DataAnalysis.IFunction.IsConstant
			{
				get { return m_constant; }
			}

			double DataAnalysis.IFunction.Y( double x )
			{
				// ConstantFwhm is never set in the shown code, so the mass-dependent branch is the
				// default.
				if (m_constant)
					return m_fwhm;
				// Mass-dependent width: at m/z 500 with Rp 10000 the FWHM is 0.05.
				return x / m_rp;
			}
		}
		#endregion

		private MyPeakWidthModel m_pkWidthModel;		// peak width model

		/// <summary>
		/// Initializes a new instance of the <see cref="IsotopeDistributionCalculator"/> class.
		/// </summary>
		public IsotopeDistributionCalculator()
		{
			m_pkWidthModel = new MyPeakWidthModel();
			m_pkWidthModel.Rp = 10000f;
		} // ctor

		#region Public methods

		/// <summary>
		/// Mass-dependent resolution that is used to determine the width of
		/// calculated peaks
		/// </summary>
		public float NominalMassResolution
		{
			get { return m_pkWidthModel.Rp; }
			set
			{
				if (value < 500.0 || value > 50000.0)
				{
					throw new ArgumentException("Resolution must be between 500 and 50,000, inclusive");
				}
				m_pkWidthModel.Rp = value;
			}
		}

		/// <summary>
		/// Returns a distribution of molecular ion abundances for a specified 
		/// molecular formula. Use the <see cref="NominalMassResolution"/> property to
		/// specifiy the resolution/width used in the calculation.
		/// </summary>
		/// <param name="neutralFormula">Neutral molecular formula</param>
		/// <param name="signedCharge">Desired charge on molecular ion; +ve indicates a proton has been removed
		/// from the molecule to produce this chare; -ve, add a proton; 0, result unknown.</param>
		/// <returns>The calculated distribution</returns>
		/// <remarks>The vertical axis has time units, typically an integrator 'word', and is not
		/// converted to signal units.
		/// <para>If an error occurs, <see langword="null"/> is returned</para></remarks>
		public IMsXyData PeakDistribution( string neutralFormula, int signedCharge )
		{
			// The charge is negated because a positive signedCharge means a proton was removed.
			var chg = new DataAnalysis.IonSpeciesDetails( 1, -1 * signedCharge, 1, "", true );
			DataAnalysis.IsotopePattern pattern = DataAnalysis.MSCalculator.CalculateIsotopePattern( 
				neutralFormula, chg, m_pkWidthModel );
			// A null pattern is passed back as a null result, not an exception.
			if (pattern == null)
			{
				return null;
			}

			DataAnalysis.SpectralPeak[] peaks = pattern.Peaks;
			float[] abd = new float[peaks.Length];
			double[] mz = new double[peaks.Length];
			for (int i = 0; i < peaks.Length; i++)
			{
                 mz[i] = peaks[i].CentroidMZ;
				abd[i] = peaks[i].Height;
			}
			// The result is marked centroided, so its sampling type stays at the default.
			IMsXyData rc = new MsXyData();
			rc.AbundArray = abd;
			rc.MzArray = mz;
			rc.IsProfileData = false;

			return rc;
		}
		#endregion
	}
}
