/*
 * Holds one spectrum's scan metadata and its mass and intensity arrays, all exposed through
 * read-only members. CollisionEnergy, MassThreshold and NumberOfDataPointsPerDalton are not kept
 * on the spectrum. They are looked up in the owning time segment and, for two of them, in the scan
 * function that mScanFunctionIndexZeroBased selects there.
 */
namespace Agilent.MassSpectrometry.PeltetecWS {
	internal class PeltetecSpectrum : IPeltetecSpectrum {
		private int mCycleNumber;
		private int mScanNumber;
		private int mSegmentIndexOneBased;
		/// <summary>
		/// Counts from zero, unlike the one-based segment index, because it indexes straight into
		/// mSegment.ScanFunctions.
		/// </summary>
		private int mScanFunctionIndexZeroBased;
		private int mChargeState;
		private double mTIC;
		private double mRetentionTimeInMinutes;
		private double mBasePeakMZ;
		private double mBasePeakIntensity;
		private double mPrecursorHighMass;
		private double mPrecursorLowMass;
		private double mProductHighMass;
		private double mProductLowMass;
		private double mMassOfInterest;
		private double mMeasuredMassRangeMin;
		private double mMeasuredMassRangeMax;
		private double mMinMass;
		private double mMaxMass;
		private PeltetecScanType mMSScanType;
		private PeltetecIonizationMode mIonizationMode;
		private PeltetecPolarity mPolarity;
		private double[] mMasses;
		private double[] mIntensities;
		private double mFragmentorVoltage;
		/// <summary>
		/// Owning time segment. The segment-derived properties dereference it, so it must be set
		/// before they are read.
		/// </summary>
		private PeltetecTimeSegment mSegment;
		private bool mHasIonTime;
		private int mIonTimeInMicroSeconds;
		private double mDDSTriggerPeak;
		private ushort mDDSMSLevel;
		private uint mDDSParentScanNumber;

		/// <summary>
		/// Returns the stored array itself rather than a copy, so a caller that changes it changes
		/// what every later caller sees.
		/// </summary>
		public virtual double[] GetMasses()
		{
			return this.mMasses;
		}

		public virtual double[] GetIntensities()
		{
			return this.mIntensities;
		}

		public virtual double DDSTriggerPeak {
			get {
				return this.mDDSTriggerPeak;
			}
		}

		public virtual ushort DDSMSLevel {
			get {
				return this.mDDSMSLevel;
			}
		}

		public virtual uint DDSParentScanNumber {
			get {
				return this.mDDSParentScanNumber;
			}
		}

		public virtual double MeasuredMassRangeMin {
			get {
				return this.mMeasuredMassRangeMin;
			}
		}

		public virtual double MeasuredMassRangeMax {
			get {
				return this.mMeasuredMassRangeMax;
			}
		}

		public virtual double MinMass {
			get {
				return this.mMinMass;
			}
		}

		public virtual double MaxMass {
			get {
				return this.mMaxMass;
			}
		}

		public virtual double RetentionTimeInMinutes {
			get {
				return this.mRetentionTimeInMinutes;
			}
		}

		public virtual double BasePeakMZ {
			get {
				return this.mBasePeakMZ;
			}
		}

		public virtual double BasePeakIntensity {
			get {
				return this.mBasePeakIntensity;
			}
		}

		public virtual double TIC {
			get {
				return this.mTIC;
			}
		}

		public virtual double MassOfInterest {
			get {
				return this.mMassOfInterest;
			}
		}

		public virtual int CycleNumber {
			get {
				return this.mCycleNumber;
			}
		}

		public virtual int ScanNumber {
			get {
				return this.mScanNumber;
			}
		}

		public virtual int SegmentIndexOneBased {
			get {
				return this.mSegmentIndexOneBased;
			}
		}

		public virtual int ScanFunctionIndexZeroBased {
			get {
				return this.mScanFunctionIndexZeroBased;
			}
		}

		public virtual PeltetecScanType ScanType {
			get {
				return this.mMSScanType;
			}
		}

		public virtual PeltetecIonizationMode IonizationMode {
			get {
				return this.mIonizationMode;
			}
		}

		public virtual PeltetecPolarity Polarity {
			get {
				return this.mPolarity;
			}
		}

		public virtual int ChargeState {
			get {
				return this.mChargeState;
			}
		}

		public virtual double FragmentorVoltage {
			get {
				return this.mFragmentorVoltage;
			}
		}

		/// <summary>
		/// Reads the scan function at mScanFunctionIndexZeroBased within the owning segment. An
		/// index outside ScanFunctions throws IndexOutOfRangeException, and a null segment throws
		/// NullReferenceException. For example, index 1 reads the second scan function's collision
		/// energy.
		/// </summary>
		public virtual double CollisionEnergy {
			get {
				return this.mSegment.ScanFunctions[this.mScanFunctionIndexZeroBased].mCollisionEnergy;
			}
		}

		/// <summary>
		/// Comes from the segment rather than the scan, so every spectrum in the same segment
		/// reports the same value.
		/// </summary>
		public virtual double MassThreshold {
			get {
				return this.mSegment.MassThreshold;
			}
		}

		/// <summary>
		/// Resolved the same way as CollisionEnergy, through the segment's scan function at this
		/// spectrum's index.
		/// </summary>
		public virtual double NumberOfDataPointsPerDalton {
			get {
				return this.mSegment.ScanFunctions[this.mScanFunctionIndexZeroBased].mNumberOfDataPointsPerDalton;
			}
		}

		public virtual bool HasIonTime {
			get {
				return this.mHasIonTime;
			}
		}

		public virtual int IonTimeInMicroSeconds {
			get {
				return this.mIonTimeInMicroSeconds;
			}
		}
	}
}
