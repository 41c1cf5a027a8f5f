using System;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Options for scoring ion similarity
	/// </summary>
	public class ScoreWeightingParameters : IScoreWeightingParameters
	{
		/// <summary>
		/// Each weight counts relative to the sum of all four; the defaults 100/60/50/100 give mass
		/// 100/310 ≈ 32%.
		/// </summary>
		float m_massWt;
		float m_abundWt;
		float m_spacingWt;
		float m_rtWt;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScoreWeightingParameters"/> class.
		/// </summary>
		public ScoreWeightingParameters()
		{
			m_massWt = 100f;
			m_abundWt = 60f;
			m_spacingWt = 50f;
			m_rtWt = 100f;
		} // ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ScoreWeightingParameters"/> class.
		/// </summary>
		/// <param name="src">The source.</param>
		public ScoreWeightingParameters(IScoreWeightingParameters src)
		{
			// Copies values directly without ValidateWeightValue.
			m_massWt = src.MassScoreWeight;
			m_abundWt = src.IonAbundanceScoreWeight;
			m_spacingWt = src.IonSpacingScoreWeight;
			m_rtWt = src.RtScoreWeight;
		} // ctor

		#region IScoreWeightingParameters Members

		/// <summary>
		/// Weight, from 0.0 to 100.0, for determining mass matches to a structure or distribution;
		/// scoring calculation weights this score against other scores by dividing the parameter
		/// by the sum of all weights; therefore 50.0/50.0 will provide equal weighting to all terms.
		/// </summary>
		float IScoreWeightingParameters.MassScoreWeight
		{
			get { return m_massWt; }
			set 
			{
				ValidateWeightValue(value);
				m_massWt = value; 
			}
		}

		/// <summary>
		/// Gets the weight parameter for a ion abundance match score. 
		/// </summary>
		/// <value>Parameter value</value>
		/// <remarks>Weight, from 0.0 to 100.0</remarks>
		float IScoreWeightingParameters.IonAbundanceScoreWeight
		{
			get { return m_abundWt; }
			set
			{
				ValidateWeightValue(value);
				m_abundWt = value;
			}
		}

		/// <summary>
		/// Gets the weight parameter for an ion spacing match score, used to 
		/// differentiate molecular ions that are 13C isotopomers vs. multiply 
		/// charged
		/// </summary>
		/// <value>Parameter value</value>
		/// <remarks>Weight, from 0.0 to 100.0</remarks>
		float IScoreWeightingParameters.IonSpacingScoreWeight
		{
			get { return m_spacingWt; }
			set
			{
				ValidateWeightValue(value);
				m_spacingWt = value;
			}
		}

		/// <summary>
		/// Gets the weight parameter for a chromatographic elution order score. Only 
		/// used when comparing against peaks from chromatogram.
		/// </summary>
		/// <value>Parameter value</value>
		/// <remarks>Weight, from 0.0 to 100.0</remarks>
		float IScoreWeightingParameters.RtScoreWeight
		{
			get { return m_rtWt; }
			set
			{
				ValidateWeightValue(value);
				m_rtWt = value;
			}
		}

		IScoreWeightingParameters IScoreWeightingParameters.Clone()
		{
			return new ScoreWeightingParameters((IScoreWeightingParameters)this);
		}
		#endregion

		#region Private methods
		private void ValidateWeightValue(float value)
		{
			// Both ends inclusive. All weights set to zero is accepted, which makes the sum used
			// for normalizing zero.
			if (value < 0.0f || value > 100.0f)
			{
				throw new ArgumentException("Score weights must be between 0.0 and 100.0, inclusive");
			}
		}
		#endregion
	}
}
