using System;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Contains tolerance parameters for comparing an observed ion against 
	/// an calculated distribution or struture 
	/// </summary>
	public class ExpectedDeviationParameters : IExpectedDeviationParameters, IExpectedDeviationParameters2
	{
		double m_mzMDa;										// M/z Deviation tolerance, in mDa
		double m_mzPpm;										// M/z Deviation tolerance, in ppm
		double m_abundPct;								// Abundance deviation tolerance, % 
		double m_rtMin;										// Rt deviation tolerance, min

		bool m_massMatchIsAbsolute;				// If true, apply m/z difference tolerance in mDa; ppm if false
		double m_massMatchMDa;						// M/z difference tolerance for mass matching precursors to clusters, in mDa
		double m_massMatchPpm;						// M/z difference tolerance for mass matching precursors to clusters, in ppm

		double m_minIsotopeAbundance;			// Minimum theoretical isotope abundance to consider in comparing observed & theoretical clusters

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpectedDeviationParameters"/> class.
		/// </summary>
		public ExpectedDeviationParameters()
		{
			InitWithMsDefaults();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpectedDeviationParameters"/> class and optionally
		/// initializes for MS/MS from MS defaults
		/// </summary>
		/// <param name="forMsMs"><c>true</c> to walk up the tree of deviation defaults from MS to MS/MS </param>
		public ExpectedDeviationParameters(bool forMsMs)
		{
			// MS/MS defaults differ from MS only in the wider m/z tolerances (5 mDa and 7.5 ppm
			// instead of 2 mDa and 5.6 ppm).
			if (forMsMs)
			{
				InitWithMsMsDefaults();
			}
			else
			{
				InitWithMsDefaults();
			}
		}

		/// <summary>
		/// Initializes from this class or its inherited interfaces 
		/// </summary>
		/// <param name="src">Interface whose properties to use to initialize.</param>
		public ExpectedDeviationParameters(IExpectedDeviationParameters src)
		{
			InitWithMsDefaults();

			// Fields are copied directly, bypassing the range-checking setters, so values the
			// setters would reject can be carried over from the source.
			m_mzMDa = src.MzDeviationMDa;
			m_mzPpm = src.MzDeviationPpm;
			m_abundPct = src.AbundanceDeviationPct;
			m_rtMin = src.RtDeviationMin;

			// A source that implements only the first interface keeps the MS defaults for mass
			// matching and minimum isotope abundance set just above.
			var src2 = src as IExpectedDeviationParameters2;
			if (src2 != null)
			{
				m_massMatchIsAbsolute = src2.MassMatchIsAbsolute;
				m_massMatchMDa = src2.MassMatchToleranceMDa;
				m_massMatchPpm = src2.MassMatchTolerancePpm;
				m_minIsotopeAbundance = src2.MinIsotopeIonAbundance;
			}
		} // ctor

		#region IExpectedDeviationParameters Members

		double IExpectedDeviationParameters.MzDeviationMDa
		{
			get { return m_mzMDa; }
			set
			{
				// Both ends are inclusive: 0 and 1000 are accepted.
				if (value < 0.0 || value > 1000.0)
				{
					throw new ArgumentOutOfRangeException("Value must be between 0.0 and 1000 mDa");
				}
				m_mzMDa = value;
			}
		}

		double IExpectedDeviationParameters.MzDeviationPpm
		{
			get { return m_mzPpm; }
			set
			{
				if (value < 0.0 || value > 1000.0)
				{
					throw new ArgumentOutOfRangeException("Value must be between 0.0 and 1000 ppm");
				}
				m_mzPpm = value;
			}
		}

		double IExpectedDeviationParameters.AbundanceDeviationPct
		{
			get { return m_abundPct; }
			set
			{
				if (value < 0.0 || value > 100.0)
				{
					throw new ArgumentOutOfRangeException("Value must be between 0.0 and 100 percent");
				}
				m_abundPct = value;
			}
		}

		double IExpectedDeviationParameters.RtDeviationMin
		{
			get { return m_rtMin; }
			set 
			{
				// The upper limit is 10 minutes, inclusive; zero is allowed.
				if (value < 0.0 || value > 10.0)
				{
					throw new ArgumentOutOfRangeException("Value must be between 0.0 and 10 minutes");
				}
				m_rtMin = value;
			}
		}

		IExpectedDeviationParameters IExpectedDeviationParameters.Clone()
		{
			// The clone goes through the interface constructor, so all eight fields are copied,
			// including the mass-match settings.
			return new ExpectedDeviationParameters((IExpectedDeviationParameters)this);
		}

		#endregion

		#region IExpectedDeviationParameters2 Members

		bool IExpectedDeviationParameters2.MassMatchIsAbsolute
		{
			get { return m_massMatchIsAbsolute; }
			set { m_massMatchIsAbsolute = value; }
		}

		double IExpectedDeviationParameters2.MassMatchToleranceMDa
		{
			get { return m_massMatchMDa; }
			set 
			{
				// Zero is accepted despite the message; only negative values throw.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Value must be > 0");
				}
				m_massMatchMDa = value; 
			}
		}

		double IExpectedDeviationParameters2.MassMatchTolerancePpm
		{
			get { return m_massMatchPpm; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Value must be > 0");
				}

				m_massMatchPpm = value;
			}
		}

		double IExpectedDeviationParameters2.MinIsotopeIonAbundance
		{
			get { return m_minIsotopeAbundance; }
			set 
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Value must be > 0");
				}
				m_minIsotopeAbundance = value; 
			}
		}

		IExpectedDeviationParameters2 IExpectedDeviationParameters2.Clone()
		{
			return new ExpectedDeviationParameters((IExpectedDeviationParameters)this);
		}

		#endregion

		#region Private methods

		private void InitWithMsDefaults()
		{
			m_mzMDa = 2.0;
			m_mzPpm = 5.6;
			m_abundPct = 7.5;
			m_rtMin = 0.115;
			// Mass matching defaults to the ppm tolerance; the mDa value applies only when the
			// absolute flag is set.
			m_massMatchIsAbsolute = false;
			m_massMatchPpm = 10;
			m_massMatchMDa = 2;
			m_minIsotopeAbundance = 15;
		}

		private void InitWithMsMsDefaults()
		{
			m_mzMDa = 5.0;
			m_mzPpm = 7.5;
			m_abundPct = 7.5;
			m_rtMin = 0.115;
			m_massMatchIsAbsolute = false;
			m_massMatchPpm = 10;
			m_massMatchMDa = 2;
			m_minIsotopeAbundance = 15;
		}
		#endregion
	}
}
