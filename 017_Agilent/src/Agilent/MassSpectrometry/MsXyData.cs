using System;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Contains MS profile or centroided data. This class keeps track of the mass-to-charge values,
	/// upper/left edges, or raw x-axis labels of the supplied values, and does not modify the caller's arrays.
	/// </summary>
	public class MsXyData : IMsXyData
	{
		bool m_isProfile;									// True if the contained data is profile mass spectrum
		double[] m_mzArray;								// Mass/charge axis array
		float[] m_abundArray;							// Abundance axis array
		double m_calA;										// Quadratic calibration coefficient 'a'
		double m_calTo;										// Quadratic calibration coefficient 't0'
		/// <summary>
		/// NaN means not yet computed; it is filled lazily by the MinMz/MaxMz getters and reset
		/// whenever MzArray is set.
		/// </summary>
		double m_minMz;										// equals m_mzArray if set to NaN
		double m_maxMz;										// equalts m_mzArray if set to NaN
		XSamplingType m_xSamplingType;		// whether the m/z values are upper/left bounds or mid-bin
		bool m_apexCalibration;						// True if apex calibration in effect

		/// <summary>
		/// Initializes a new instance of the <see cref="MsXyData"/> class.
		/// </summary>
		/// <remarks>M/z and abundance arrays are expected to be set following construction</remarks>
		public MsXyData()
		{
			DefaultInitialization();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsXyData"/> class.
		/// </summary>
		/// <param name="mzArray">M/z array values</param>
		/// <param name="abundArray">Abundance array values</param>
		/// <param name="isProfile">True if contains profile data, false if contains centroided data</param>
		/// <param name="xSamplingType">Represents whether the m/z value represents the upper/left bound or mid-bin; 
		/// has no meaning if <c>isProfile</c> is <c>false</c>.</param>
		/// <param name="tofCal">TOF calibration that might provide <c>A</c> and <c>t0</c> quadratic coefficients
		/// used to convert between time-of-flight (Daq data axis) and m/z; can be <c>null</c>.</param>
		/// <remarks>This method copies the contents of the specified arrays.  
		/// Throws <see cref="ArgumentNullException"/> and <see cref="ArgumentException"/> if invalid values are passed.</remarks>
		public MsXyData(double[] mzArray, float[] abundArray, bool isProfile, XSamplingType xSamplingType, ITofCal tofCal)
		{
			this.Initialize(mzArray, abundArray, isProfile, xSamplingType, tofCal, 0, 0);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsXyData"/> class.
		/// </summary>
		/// <param name="mzArray">M/z array values</param>
		/// <param name="abundArray">Abundance array values</param>
		/// <param name="isProfile">True if contains profile data, false if contains centroided data</param>
		/// <param name="xSamplingType">Represents whether the m/z value represents the upper/left bound or mid-bin; 
		/// has no meaning if <c>isProfile</c> is <c>false</c>.</param>
		/// <param name="calA">Quadratic 'a' coefficient that relates time-of-flight (Daq data axis) and m/z</param>
		/// <param name="calTo">Quadratic 't0' coefficient that relates time-of-flight (Daq data axis) and m/z</param>
		/// <remarks>This method copies the contents of the specified arrays.  
		/// Throws <see cref="ArgumentNullException"/> and <see cref="ArgumentException"/> if invalid values are passed.</remarks>
		public MsXyData(double[] mzArray, float[] abundArray, bool isProfile, XSamplingType xSamplingType, double calA, double calTo)
		{
			this.Initialize(mzArray, abundArray, isProfile, xSamplingType, null, calA, calTo);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MsXyData"/> class.
		/// </summary>
		/// <param name="pkList">Sequence of centroided peaks</param>
		public MsXyData(ILwMsPeakList pkList)
		{
			this.DefaultInitialization();
			bool isProfile = false;
			XSamplingType sType = XSamplingType.YValue;
			// A null list leaves the default state, with null arrays and no exception.
			if (pkList != null)
			{
				var mzArray = new double[pkList.Count];
				var absArray = new float[pkList.Count];
				for (int iPk=0; iPk < pkList.Count; iPk++)
				{
					// Null peaks become 0 m/z with 0 abundance, so the index alignment with the
					// list is kept; a zero m/z then becomes MinMz.
					if (pkList[iPk] != null)
					{
						mzArray[iPk] = pkList[iPk].CenterX;
						absArray[iPk] = (float)pkList[iPk].Height;
					}
					else
					{
						mzArray[iPk] = 0.0;
						absArray[iPk] = 0.0f;
					}
				}
				this.Initialize(mzArray, absArray, isProfile, sType, null, 0.0, 0.0);
			}
		} // ctor

		public MsXyData(System.Collections.Generic.IList<SpectralPeak> pkList)
		{
			this.DefaultInitialization();
			bool isProfile = false;
			XSamplingType sType = XSamplingType.YValue;
			if (pkList != null)
			{
				var mzArray = new double[pkList.Count];
				var absArray = new float[pkList.Count];
				for (int iPk = 0; iPk < pkList.Count; iPk++)
				{
					// Unlike the other list constructor, a null element here throws.
					mzArray[iPk] = pkList[iPk].CentroidMZ;
					absArray[iPk] = (float)pkList[iPk].Height;
				}
				this.Initialize(mzArray, absArray, isProfile, sType, null, 0.0, 0.0);
			}
		}
		
		/// <summary>
		/// Performs base default initialization of member data
		/// </summary>
		private void DefaultInitialization()
		{
			m_isProfile = false;
			m_xSamplingType = default(XSamplingType);
			m_mzArray = null;
			m_abundArray = null;
			m_calA = Double.NaN;
			m_calTo = Double.NaN;
			m_minMz = Double.NaN;
			m_maxMz = Double.NaN;
		}

		/// <summary>
		/// Initializes internal data; throws exceptions if paramters are invalid
		/// </summary>
		/// <param name="mzArray">M/z array values</param>
		/// <param name="abundArray">Abundance array values</param>
		/// <param name="isProfile">True if contains profile data, false if contains centroided data</param>
		/// <param name="xSamplingType">Represents whether the m/z value represents the upper/left bound or mid-bin; 
		/// has no meaning if <c>isProfile</c> is <c>false</c>.</param>
		/// <param name="tofCal">TOF calibration that might provide <c>A</c> and <c>t0</c> quadratic coefficients
		/// used to convert between time-of-flight (Daq data axis) and m/z; can be <c>null</c></param>
		/// <param name="calA">Quadratic 'a' coefficient that relates time-of-flight (Daq data axis) and m/z</param>
		/// <param name="calTo">Quadratic 't0' coefficient that relates time-of-flight (Daq data axis) and m/z</param>
		private void Initialize(double[] mzArray, float[] abundArray, bool isProfile, XSamplingType xSamplingType, ITofCal tofCal, double calA, double calTo)
		{
			// Validate
			if (mzArray == null || abundArray == null)
			{
				throw new ArgumentNullException("Both mz and abundance arrays must be specified");
			}
			if (mzArray.Length != abundArray.Length)
			{
				throw new ArgumentException("Abundance and m/z arrays must be the same length");
			}

			// They are non-null and the same length: set internal values
			m_mzArray = (double[])mzArray.Clone();
			m_abundArray = (float[])abundArray.Clone();

			m_isProfile = isProfile;
			// The sampling type is meaningful only for profile data; centroided data is always
			// YValue.
			if (isProfile)
			{
				m_xSamplingType = xSamplingType;
			}
			else
			{
				m_xSamplingType = XSamplingType.YValue;
			}

			// Other values
			m_calA = Double.NaN;
			m_calTo = Double.NaN;
			if (tofCal != null)
			{
				(this as IMsXyData).SetTofCalibration(tofCal);
			}
			else if (calA > 0.0 && calTo > 0.0)
			{
				m_calA = calA;
				m_calTo = calTo;
			}

			m_minMz = Double.NaN;
			m_maxMz = Double.NaN;

			// m_apexCalibration is set only when a calibration object is given; otherwise it keeps
			// its default of false.
			if (tofCal != null)
			{
				// If it's an ISO tof cal, grab the apex
				// calibration flag from it.
				m_apexCalibration = tofCal.ApexCalibration();
			}
		} // Initialize

		#region IMsXyData Members

		/// <summary>
		/// Returns a value that indicates whether the underlying data is a collection of 
		/// profile values
		/// </summary>
		/// <value>True if the data is profile data; false if the data is a collection of centroided peaks</value>
		bool IMsXyData.IsProfileData
		{
			get { return m_isProfile; }
			set { m_isProfile = value; }
		} // IsProfile


		void IMsXyData.SetTofCalibration(ITofCal tofCal)
		{
			// Existing coefficients are cleared first, so a calibration with no usable step leaves
			// them unknown, not stale.
			m_calA = Double.NaN;
			m_calTo = Double.NaN;

			// The first traditional step found supplies A and t0; if there is none, both stay NaN.
			if (tofCal != null && tofCal.StepCount() > 0)
			{
				// Gotta find a WTOfCalStepTraditional
				WtcCalStepTraditional calStep = null;
				for (int i = 0; i < tofCal.StepCount(); i++)
					{
						calStep = tofCal.GetStep(i) as WtcCalStepTraditional;
						if (calStep != null)
							break;
					}

				if ( calStep != null )
				{
					m_calA = calStep.A;
					m_calTo = calStep.To;
				}
				// else this function was invoked with a non-traditional 
				// tof cal, the target mass range contains ions that cross 
				// calibration boundaries
			}

			// All tof cals know if they're apex or centroid
			if (tofCal != null)
			{
				m_apexCalibration = tofCal.ApexCalibration();
			}
		} // SetTofCalibration


		/// <summary>
		/// Gets or sets the array of length <c>N</c> that stores
		/// the x-axis masses
		/// </summary>
		double[] IMsXyData.MzArray
		{
			get { return m_mzArray; }
			set
			{
				// Resetting the cached bounds forces them to be recomputed from the new array.
				m_mzArray = value;
				m_minMz = Double.NaN;
				m_maxMz = Double.NaN;
			}
		} // MzArray


		/// <summary>
		/// Gets or sets the array of length <c>N</c> that stores the abundance values
		/// </summary>
		float[] IMsXyData.AbundArray
		{
			get { return m_abundArray; }
			// Setting this does not check that the length matches MzArray.
			set { m_abundArray = value; }
		} // AbundArray

		/// <summary>
		/// Gets or sets the TOF quadratic calibration coefficient for the 'a' value; 
		/// set to 0.0 if unknown
		/// </summary>
		double IMsXyData.CalA
		{
			get { return m_calA; }
			set { m_calA = value; }
		} // CalA

		/// <summary>
		/// Gets or sets the TOF quadratic calibration coefficient for the 'to' value; 
		/// set to 0.0 if unknown
		/// </summary>
		double IMsXyData.CalTo
		{
			get { return m_calTo; }
			set { m_calTo = value; }
		} // CalTo

		/// <summary>
		/// Gets the member of <see cref="MzArray"/> with the least value; returns
		/// <see cref="Double.NaN"/> if the array is empty or <see langword="null"/>
		/// </summary>
		double IMsXyData.MinMz
		{
			get 
			{ 
				// An empty or null array leaves the value NaN, so the scan is repeated on every
				// call.
				if (Double.IsNaN(m_minMz))
				{
					// Not calculated previously -- it will be if the array was set
					if (m_mzArray != null && m_mzArray.Length > 0)
					{
						m_minMz = m_mzArray[0];
						for (int i=1; i < m_mzArray.Length; i++)
						{
							if (m_mzArray[i] < m_minMz)
							{
								m_minMz = m_mzArray[i];
							}
						}
					}
				} // if not previously calculated

				return m_minMz; 
			}  // get
		} // MinMz

		/// <summary>
		/// Gets the member of <see cref="MzArray"/> with the greatest value; returns
		/// <see cref="Double.NaN"/> if the array is empty or <see langword="null"/>
		/// </summary>
		double IMsXyData.MaxMz
		{
			get 
			{ 
				// Same lazy caching as MinMz; cached values go stale if the array's elements are
				// edited in place.
				if (Double.IsNaN(m_maxMz))
				{
					// Not calculated previously or array was set
					if (m_mzArray != null && m_mzArray.Length > 0)
					{
						m_maxMz = m_mzArray[0];
						for (int i = 1; i < m_mzArray.Length; i++)
						{
							if (m_mzArray[i] > m_maxMz)
							{
								m_maxMz = m_mzArray[i];
							}
						}
					}
				} // if not previously calculated

				return m_maxMz; 
			} // get
		} // MaxMz

		/// <summary>
		/// If the member <see cref="IMsXyData.IsProfileData"/> is set and <c>true</c>,
		/// this parameter represents whether the m/z value represents the upper/left bound or mid-bin
		/// </summary>
		XSamplingType IMsXyData.XSamplingType
		{
			get { return m_xSamplingType; }
		} // XSamplingType

		bool IMsXyData.ApexCalibration
		{
			get { return m_apexCalibration; }
		} // ApexCalibration
		#endregion
	}

}
