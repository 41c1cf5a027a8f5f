/*
 * Describes one time segment of an acquisition: its time window, its scan number bounds, its peak
 * TIC and the array of scan-function settings. Spectra index into that array. ScanTypeGroup and
 * MassThreshold are the only members that can be set; everything else is read-only.
 */
namespace Agilent.MassSpectrometry.PeltetecWS {
	internal class PeltetecTimeSegment : IPeltetecTimeSegment {
		private int mSegmentIndexOneBased;
		private double mStartTimeInMinutes;
		private double mEndTimeInMinutes;
		private int mFirstScanNumber;
		private int mLastScanNumber;
		private int mNumberOfScanFunctions;
		/// <summary>
		/// A second pair of first and last scan numbers, separate from mFirstScanNumber and
		/// mLastScanNumber; NumberOfScans is computed from this pair.
		/// </summary>
		private int mFirstScanNumberInSegment;
		private int mLastScanNumberInSegment;
		private int mScanNumberWithMaxTICInSegment;
		private double mMaxTICValueInSegment;
		private string mSegmentDescription;
		private PeltetecScanType mScanTypeGroup;
		private double mMassThreshold;
		private int mChargeState;
		private PeltetecScanChannel[] mScanFunctions;

		/// <summary>
		/// True only when more than one scan function is defined; one or zero gives false.
		/// </summary>
		public virtual bool FixedCycleLength {
			get {
				return this.mNumberOfScanFunctions > 1;
			}
		}

		public virtual PeltetecScanType ScanTypeGroup {
			get {
				return this.mScanTypeGroup;
			}
			set {
				this.mScanTypeGroup = value;
			}
		}

		public virtual double MassThreshold {
			get {
				return this.mMassThreshold;
			}
			set {
				this.mMassThreshold = value;
			}
		}

		public virtual int NumberOfScanFunctions {
			get {
				return this.mNumberOfScanFunctions;
			}
		}

		public virtual int ScanNumberWithMaxTICInSegment {
			get {
				return this.mScanNumberWithMaxTICInSegment;
			}
		}

		public virtual int SegmentIndexOneBased {
			get {
				return this.mSegmentIndexOneBased;
			}
		}

		public virtual int FirstScanNumber {
			get {
				return this.mFirstScanNumber;
			}
		}

		public virtual int LastScanNumber {
			get {
				return this.mLastScanNumber;
			}
		}

		public virtual int NumberOfScans {
			get {
				// Uses the in-segment bounds. For example, 10 to 14 gives 5, and a last number
				// below the first gives 0 rather than a negative count.
				int lastScan = this.mLastScanNumberInSegment;
				int firstScan = this.mFirstScanNumberInSegment;
				// Equal first and last numbers give 1, because the comparison includes equality.
				return firstScan <= lastScan ? lastScan - firstScan + 1 : 0;
			}
		}

		public virtual double StartTimeInMinutes {
			get {
				return this.mStartTimeInMinutes;
			}
		}

		public virtual double EndTimeInMinutes {
			get {
				return this.mEndTimeInMinutes;
			}
		}

		/// <summary>
		/// Returns the array itself; PeltetecSpectrum indexes into it by its zero-based
		/// scan-function index.
		/// </summary>
		public PeltetecScanChannel[] ScanFunctions {
			get {
				return this.mScanFunctions;
			}
		}
	}
}
