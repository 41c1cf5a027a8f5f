/*
 * Holds one scan function's acquisition settings as public fields, which PeltetecSpectrum reads
 * through its time segment. It also translates a native numeric scan-type code into
 * PeltetecScanType.
 */
namespace Agilent.MassSpectrometry.PeltetecWS {
	internal class PeltetecScanChannel {
		public double mNumberOfDataPointsPerDalton;
		public double mMassResolution;
		public int mNumberOfSignificantDigitsPrecisionInStoredMasses;
		public double mScanSpeedInDaltonsPerSeconds;
		public PeltetecIonizationMode mIonizationMode;
		public PeltetecScanType mScanType;
		public PeltetecPolarity mPolarity;
		public double mPrecursorIon;
		public double mMeasuredMassRangeMin;
		public double mMeasuredMassRangeMax;
		public double mFragmentorVoltage;
		public int mChargeState;
		public double mCollisionEnergy;

		/// <summary>
		/// Maps native codes to scan types with a fixed table, so for example 14 yields Q1SIM and
		/// 17 yields HighResolution. Codes 4 and 16 both give MultipleReactionMonitoring, and any
		/// code above 17 falls to Unspecified.
		/// </summary>
		private PeltetecScanType ConvertNativeScanType(ushort aNativeScanType)
		{
			PeltetecScanType scanType;
			switch (aNativeScanType)
			{
			case 0:
				scanType = PeltetecScanType.FullScan;
				break;
			case 1:
				scanType = PeltetecScanType.SelectedIonStorage;
				break;
			case 2:
				scanType = PeltetecScanType.MSMS;
				break;
			case 3:
				scanType = PeltetecScanType.AutomatedMethodDevelopment;
				break;
			case 4:
				scanType = PeltetecScanType.MultipleReactionMonitoring;
				break;
			case 5:
				scanType = PeltetecScanType.MSn;
				break;
			case 6:
				scanType = PeltetecScanType.MicroSelectedIonStorage;
				break;
			// Code 7 has no case of its own and reaches the default, giving Unspecified.
			case 8:
				scanType = PeltetecScanType.Q1Scan;
				break;
			case 9:
				scanType = PeltetecScanType.Q3Scan;
				break;
			case 10:
				scanType = PeltetecScanType.ProductScanning;
				break;
			case 11:
				scanType = PeltetecScanType.PrecursorScanning;
				break;
			case 12:
				scanType = PeltetecScanType.NeutralLossScanning;
				break;
			case 13:
				scanType = PeltetecScanType.DataDependentScanning;
				break;
			case 14:
				scanType = PeltetecScanType.Q1SIM;
				break;
			case 15:
				scanType = PeltetecScanType.Q3SIM;
				break;
			case 16:
				scanType = PeltetecScanType.MultipleReactionMonitoring;
				break;
			case 17:
				scanType = PeltetecScanType.HighResolution;
				break;
			default:
				scanType = PeltetecScanType.Unspecified;
				break;
			}

			return scanType;
		}
	}
}
