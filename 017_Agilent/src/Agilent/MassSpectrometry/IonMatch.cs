namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Contains information about a matched ion pair: 
	/// an m/z value and abundance measured from a spectrum AND 
	/// an uncalibrated m/z and relative abundance matched 
	/// from a calculated distribution or structure.
	/// </summary>
	public class IonMatch : IIonMatch
	{
		double m_mzCalc;			// the calculated m/z value, mass/charge
		double m_mzObs;				// the observed/measured/experimental m/z value (mass/charge), not (necessarily) corrected for instrument accuracy
		double m_abundCalc;		// the calculated relative abundance
		double m_abundObs;		// the observed abundance measured in a spectrum 

		/// <summary>
		/// Initializes a new instance of the <see cref="IonMatch"/> class.
		/// </summary>
		public IonMatch()
		{
			m_mzCalc = 0.0;
			m_mzObs = 0.0;
			m_abundCalc = 0.0;
			m_abundObs = 0.0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IonMatch"/> class.
		/// </summary>
		/// <param name="src">The source.</param>
		public IonMatch(IIonMatch src)
		{
			m_mzCalc = src.MzCalc;
			m_mzObs = src.MzObs;
			m_abundCalc = src.AbundanceCalc;
			m_abundObs = src.AbundanceObs;
		}

		#region IIonMatch Members

		double IIonMatch.MzCalc
		{
			get { return m_mzCalc; }
			set { m_mzCalc = value; }
		}

		double IIonMatch.MzObs
		{
			get { return m_mzObs; }
			set { m_mzObs = value; }
		}

		double IIonMatch.AbundanceCalc
		{
			get { return m_abundCalc; }
			set { m_abundCalc = value; }
		}

		double IIonMatch.AbundanceObs
		{
			get { return m_abundObs; }
			set { m_abundObs = value; }
		}

		double IIonMatch.MzDiffFromCalcPpm
		{
			// Relative to the calculated m/z: obs 500.001 vs calc 500.000 gives +2 ppm. A
			// calculated m/z of zero yields infinity or NaN.
			get { return 1.0E6 * (m_mzObs - m_mzCalc) / m_mzCalc; }
		}

		double IIonMatch.MzDiffFromObsPpm
		{
			// The sign is reversed and the divisor is the observed value, so the result is not
			// just the negation of MzDiffFromCalcPpm.
			get { return 1.0E6 * (m_mzCalc - m_mzObs) / m_mzObs; }
		}

		double IIonMatch.MzDiffFromCalcMDa
		{
			// Example: obs 500.0020, calc 500.0000 gives +2.0 mDa.
			get { return 1.0E3 * (m_mzObs - m_mzCalc); }
		}

		double IIonMatch.MzDiffFromObsMDa
		{
			get { return 1.0E3 * (m_mzCalc - m_mzObs); }
		}

		IIonMatch IIonMatch.Clone()
		{
			return new IonMatch((IIonMatch)this);
		}
		#endregion

	}
}
