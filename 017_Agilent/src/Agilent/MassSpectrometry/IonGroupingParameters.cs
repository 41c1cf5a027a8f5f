using System;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Contains options for performing peak distribution from a series 
	/// of isolated m/z values 
	/// </summary>
	public class IonGroupingParameters : IIonGroupingParameters, IIonGroupingParametersEx
	{
		short m_minZ;												// Mimumum number of multiply-charged ions to search for in a series 
		short m_maxZ;												// Maximum number of multiply-charged ions to search for in a series 
		DeisotopeOption m_deisotopeOptions;	// How to combine multiple isotopic ions in a distribution search
		double m_spacingMDa;								// Tolerance level to consider as 'matching' for a multiply- (or singly) charged ion, in mDa
		double m_spacingPpm;								// Tolerance level to consider as 'matching' for a multiply- (or singly) charged ion, in ppm
		IsotopeModel m_isotopeModel;				// Isotope model

		/// <summary>
		/// Constructor
		/// </summary>
		public IonGroupingParameters()
		{
			m_minZ = 1;
			m_maxZ = 2;
			m_deisotopeOptions = DeisotopeOption.NoDeisotoping;
			m_spacingMDa = 2.5;
			m_spacingPpm = 7.0;
			m_isotopeModel = IsotopeModel.Traditional;
		} // ctor

		/// <summary>
		/// Initialize from another instance of this class (copy constructor)
		/// </summary>
		/// <param name="src">Source instance</param>
		public IonGroupingParameters(IIonGroupingParametersEx src)
		{
			// This copy constructor assigns fields without the setter checks, so MinZ greater than
			// MaxZ or out-of-range spacings pass through unchanged.
			m_minZ = src.MinZ;
			m_maxZ = src.MaxZ;
			m_deisotopeOptions = src.DeisotopeOption;
			m_spacingMDa = src.MzSpacingToleranceMDa;
			m_spacingPpm = src.MzSpacingTolerancePpm;
			m_isotopeModel = src.IsotopeModel;
		} // copy ctor

		/// <summary>
		/// Initializes from this class or its inherited interface 
		/// </summary>
		/// <param name="src">Interface whose properties to use to initialize.</param>
		public IonGroupingParameters(IIonGroupingParameters src)
		{
			// A source without the Ex interface gets the same charge and deisotope defaults as the
			// parameterless constructor, while spacing and isotope model still come from the
			// source.
			var src2 = src as IIonGroupingParametersEx;
			if (src2 != null)
			{
				m_minZ = src2.MinZ;
				m_maxZ = src2.MaxZ;
				m_deisotopeOptions = src2.DeisotopeOption;
			}
			else
			{
				m_minZ = 1;
				m_maxZ = 2;
				m_deisotopeOptions = DeisotopeOption.NoDeisotoping;
			}

			m_spacingMDa = src.MzSpacingToleranceMDa;
			m_spacingPpm = src.MzSpacingTolerancePpm;
			m_isotopeModel = src.IsotopeModel;
		} // ctor

		#region IIonGroupingParametersEx Members

		short IIonGroupingParametersEx.MinZ
		{
			get { return m_minZ; }
			set {
				// MinZ and MaxZ are checked separately; nothing here enforces MinZ <= MaxZ.
				if (value < 0 || value > 99) {
					throw new ArgumentOutOfRangeException("Minimum Z must be between 0 and 99, inclusive"); 
				}
				m_minZ = value; 
			}
		}

		short IIonGroupingParametersEx.MaxZ
		{
			get { return m_maxZ; }
			set 
			{
				if (value < 0 || value > 99)
				{
					throw new ArgumentOutOfRangeException("Maximum Z must be between 0 and 99, inclusive");
				}
				m_maxZ = value; 
			}
		}

		DeisotopeOption IIonGroupingParametersEx.DeisotopeOption
		{
			get { return m_deisotopeOptions; }
			set { m_deisotopeOptions = value; }
		}

		IIonGroupingParametersEx IIonGroupingParametersEx.Clone()
		{
			return new IonGroupingParameters((IIonGroupingParametersEx)this);
		}
		#endregion

		#region IIonGroupingParameters Members

		double IIonGroupingParameters.MzSpacingToleranceMDa
		{
			get { return m_spacingMDa; }
			set 
			{
				// The mDa limit is 500, while the ppm limit below is 200; both are inclusive.
				if (value < 0 || value > 500)
				{
					throw new ArgumentOutOfRangeException("Spacing tolerance must be 0.0 to 500 mDa, inclusive");
				}	
				
				m_spacingMDa = value; 
			}
		}

		double IIonGroupingParameters.MzSpacingTolerancePpm
		{
			get { return m_spacingPpm; }
			set 
			{
				if (value < 0 || value > 200)
				{
					throw new ArgumentOutOfRangeException("Spacing tolerance must be 0.0 to 200 ppm, inclusive");
				}	
				
				m_spacingPpm = value; 
			}
		}

		IsotopeModel IIonGroupingParameters.IsotopeModel
		{
			get { return m_isotopeModel;}
			set { m_isotopeModel = value; }
		}

		IIonGroupingParameters IIonGroupingParameters.Clone()
		{
			// Clone casts to the Ex interface so the copy constructor keeps the charge range and
			// deisotope option.
			return new IonGroupingParameters((IIonGroupingParametersEx)this);
		}

		#endregion

	}
}
