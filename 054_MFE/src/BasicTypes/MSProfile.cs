/*
 * Builds and holds one time-of-flight profile spectrum. It stores an intensity array over evenly
 * spaced time bins, a start time (X0), a bin width and an optional calibration that turns time
 * into m/z. Constructors read one scan from an IRawSpectrumAccessor, or a centre scan plus
 * weighted neighbouring scans. Each scan read follows the same order: UpdateScan on the accessor
 * first, then its arrays and metadata are read. Scans added later are aligned to the first by
 * rounding their time difference to whole bins. MSProfileCompressed keeps integer counts as three
 * run-length streams (low, medium and high layers) that add back to the original values.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace BasicTypes
{
	/// <summary>
	/// Bin i lies at time X0 + i * bin width; GetX maps that time through the calibration when one
	/// is set.
	/// </summary>
	public class MSProfile : CXY, ISpectrum
	{
		private float[] _intensities;
		/// <summary>
		/// Seconds: GetRT multiplies the accessor's retention times by 60, and
		/// CreateStackedSpectrum sets -1.
		/// </summary>
		float _rt;
		/// <summary>
		/// Time of bin 0, taken from the scan's first X value.
		/// </summary>
		private double m_x0;
		private float m_deltaT;
		private TOFCalib _calib;
		/// <summary>
		/// Cache for SummedHeight; zero or below means it has not been computed.
		/// </summary>
		private float _summedIntensity;
		private PeakList _peaks;
		/// <summary>
		/// NaN until PackSpectrum reads the accessor's level; Clone carries it over.
		/// </summary>
		private float m_fullSaturationLevel = float.NaN;
		public MSProfile()
		{ }
		public float FullSaturationLevel { get { return m_fullSaturationLevel; } }

		public MSProfile(IRawSpectrumAccessor spectrumAccessor, int scanIndex, RangeDouble mzRange)
		{
			InitializeSpectrum(spectrumAccessor, scanIndex, mzRange.Min, mzRange.Max);
		}
		/// <summary>
		/// Passes double.MaxValue as the upper m/z; InitializeSpectrum caps it at 1.0E8.
		/// </summary>
		public MSProfile(IRawSpectrumAccessor spectrumAccessor, float rt)
		{
			InitializeSpectrum(spectrumAccessor, rt, 0, double.MaxValue);
		}
		public MSProfile(IRawSpectrumAccessor spectrumAccessor, float rt, RangeDouble mzRange)
		{
			InitializeSpectrum(spectrumAccessor, rt, mzRange.Min, mzRange.Max);
		}

		/// <summary>
		/// rtRange is in seconds and is divided by 60 to match the accessor's retention times. The
		/// scan nearest the middle of the range seeds the array and fixes its bin grid. Every other
		/// scan in the range is added onto that grid, so bins they cover outside it are not kept.
		/// </summary>
		public MSProfile(IRawSpectrumAccessor spectrumAccessor, RangeDouble rtRange, RangeDouble mzRange, XYCollection.SpectrumType requiredType)
		{
			Chromatogram retentionTimeVector = new Chromatogram(spectrumAccessor.ScanRetentionTimes);
			int beginIndex = retentionTimeVector.GetNearestScan((float)rtRange.Min / 60);
			int lastIndex = retentionTimeVector.GetNearestScan((float)rtRange.Max / 60);
			int midIndex = (beginIndex + lastIndex) / 2;
			
			InitializeSpectrum(spectrumAccessor, midIndex, mzRange.Min, mzRange.Max);
			int nLength = _intensities.Length;

			float factor = 1; // when it should be one middle scan
			if (requiredType == XYCollection.SpectrumType.Average)
			{
				// Example: scans 10 to 14 give factor 1/5 = 0.2. The middle scan 12 is scaled
				// here, and the four others are scaled as they are added, which gives the mean.
				factor = 1.0f / (lastIndex - beginIndex + 1);
				for (int j = 0; j < nLength; j++) _intensities[j] *= factor; 
			}
			for (int iScan = beginIndex; iScan <= lastIndex; iScan++)
			{
				// The middle scan is already in _intensities; adding it again would count it
				// twice.
				if (iScan == midIndex) continue;
				AddScanContribution(spectrumAccessor, iScan, mzRange, factor);
			}
		}

		/// <summary>
		/// This is used to generate a image
		/// </summary>
		public MSProfile(IRawSpectrumAccessor spectrumAccessor, int centerScanIndex, float[] taper,
			int taperStartIndex, RangeDouble mzRange)
		{
			// taper[k] weights scan taperStartIndex + k, so centerScanIndex must lie inside the
			// taper's span for the lookup below.
			InitializeSpectrum(spectrumAccessor, centerScanIndex, mzRange.Min, mzRange.Max);
			int nLength = _intensities.Length;
			float factorForCenterScan = taper[centerScanIndex - taperStartIndex];
			for (int i = 0; i < nLength; i++) _intensities[i] *= factorForCenterScan;
			// Last scan covered by the taper. Each other scan in the span is added with its own
			// weight, giving a weighted sum on the centre scan's bin grid.
			int stopIndex = taperStartIndex + taper.Length - 1;
			for (int i = taperStartIndex; i <= stopIndex; i++)
			{
				if (i == centerScanIndex) continue;
				AddScanContribution(spectrumAccessor, i, mzRange, taper[i - taperStartIndex]);
			}
		}

		/// <summary>
		/// Uses the given array as the intensity storage; no calibration or saturation level is set
		/// here.
		/// </summary>
		public MSProfile(float[] intensities, double x0, float deltaT, float rt)
		{
			_intensities = intensities;
			_rt = rt;
			m_x0 = x0;
			m_deltaT = deltaT;
		}

		/// <summary>
		/// Makes a profile with the same grid, time and saturation level but new intensities. The
		/// calibration is cloned, so the two profiles do not share it. The new array must have the
		/// current length.
		/// </summary>
		public MSProfile Clone(float[] intensities)
		{
			if (intensities.Length != _intensities.Length) throw new Exception("data not compatible");
			MSProfile result = new MSProfile(intensities, m_x0, m_deltaT, _rt);
			if (_calib == null) result._calib = null;
			else result._calib = _calib.Clone();
			result.m_fullSaturationLevel = m_fullSaturationLevel;
			return result;
		}

		/// <summary>
		/// Sums every scan whose retention time in seconds lies in rtRange, growing the array to
		/// cover the union of all those scans' bins. Returns null when no scan falls in the range.
		/// The result has RT -1 and a calibration built from the first summed scan's coefficients
		/// over the metadata's calibrated time range.
		/// </summary>
		public static MSProfile CreateStackedSpectrum(IRawSpectrumAccessor spectrumAccessor, RangeDouble rtRange,
			RangeDouble mzRange, bool doAveraging)
		{
			float[] rts = spectrumAccessor.ScanRetentionTimes;
			float min_rtInSec = (float)rtRange.Min;
			float max_rtInSec = (float)rtRange.Max;
			int nScan = rts.Length;
			float[] summedIntensity = null;
			int minBinIndex = -1;
			double x0 = double.NaN;
			double[] coefficients = null;
			int nSummedScans = 0;
			for (int iScan = 0; iScan < nScan; iScan++)
			{
				float rtInSec = rts[iScan] * 60;
				if (rtInSec < min_rtInSec) continue;
				if (rtInSec > max_rtInSec)
					break;  //break immediately, because retention times are supplied in ascending order
				spectrumAccessor.UpdateScan(iScan, mzRange.Min, mzRange.Max);
				nSummedScans++;
				if (summedIntensity == null)
				{
					// The first scan in range becomes the running sum. Its first X value is
					// rounded to an absolute bin index so later scans can be aligned by index.
					summedIntensity = spectrumAccessor.ScanProfileIntensities;
					minBinIndex = (int) (0.5 + spectrumAccessor.ScanFirstXValue / spectrumAccessor.Metadata.MZBinWidthInNS);
					coefficients = spectrumAccessor.ScanCalibCoefficients;
				}
				else
				{
					// Later scans are merged by absolute bin index; minBinIndex moves down when a
					// scan starts earlier.
					int startBinIndex = (int)(0.5 + spectrumAccessor.ScanFirstXValue / spectrumAccessor.Metadata.MZBinWidthInNS);
					summedIntensity = AccumulateSpectrum(summedIntensity, minBinIndex,
						spectrumAccessor.ScanProfileIntensities, startBinIndex, out minBinIndex);
				}
			}
			if (summedIntensity == null) return null;
			if (doAveraging)
			{
				// Example: 4 summed scans give factor 0.25.
				float factor = 1.0f/nSummedScans;
				for (int i = 0, n = summedIntensity.Length; i < n; i++) summedIntensity[i] *= factor;
			}
			// Turns the lowest absolute bin index back into a start time on the shared grid.
			x0 = minBinIndex * spectrumAccessor.Metadata.MZBinWidthInNS;
			MSProfile result = new MSProfile(summedIntensity, x0,
				spectrumAccessor.Metadata.MZBinWidthInNS, -1 );

			RangeDouble timeInNs = TOFCalib.GetCalibreatedRange(spectrumAccessor.Metadata);
			result.Calib = new TOFCalib(coefficients,
				 timeInNs.Min,  timeInNs.Max);
			return result;
		}

		/// <summary>
		/// Adds two arrays that start at different absolute bins into a new array covering both.
		/// Example: spectrum1 starts at bin 100 with 10 values and spectrum2 at bin 95 with 8. Then
		/// bin0 is 95, the offsets are 5 and 0, n1 is 15 and n2 is 8. The result has 15 values for
		/// bins 95 to 109, and both arrays add into bins 100 to 102.
		/// </summary>
		private static float[] AccumulateSpectrum(float[] spectrum1, int bin0_1, float[] spectrum2, int bin0_2, out int bin0)
		{
			bin0 = (bin0_1 <= bin0_2)? bin0_1: bin0_2;
			int offset_1 = bin0_1 - bin0;
			int offset_2 = bin0_2 - bin0;
			int n1 = spectrum1.Length + offset_1;
			int n2 = spectrum2.Length + offset_2;
			int n = (n1 >= n2) ? n1 : n2;
			float[] spectrum = new float[n];
			for (int i = offset_1 ; i < n1; i++)
			{
				spectrum[i] += spectrum1[i - offset_1];
			}
			for (int i = offset_2; i < n2; i++)
			{
				spectrum[i] += spectrum2[i - offset_2];
			}
			return spectrum;
		}
		
		/// <summary>
		/// Copies calibration, intensities, bin width, start time and saturation level from the
		/// accessor. It must follow UpdateScan, since these values describe the accessor's current
		/// scan.
		/// </summary>
		private void PackSpectrum(IRawSpectrumAccessor spectrumAccessor)
		{
			_calib = TOFCalib.ReadCalib(spectrumAccessor);
			_intensities = spectrumAccessor.ScanProfileIntensities;
			m_deltaT = spectrumAccessor.Metadata.MZBinWidthInNS;
			m_x0 = spectrumAccessor.ScanFirstXValue;
			m_fullSaturationLevel = spectrumAccessor.FullSaturationLevel;
		}

		/// <summary>
		/// True only when length, bin width, start bin (start time rounded to bins) and RT all
		/// match, so bin i means the same time in both profiles.
		/// </summary>
		public static bool SpectraCompatible(MSProfile s1, MSProfile s2)
		{
			if (s1._intensities.Length != s2._intensities.Length) return false;
			if (s1.m_deltaT != s2.m_deltaT) return false;
			int i1 = (int)(0.5 + s1.m_x0 / s1.m_deltaT);
			int i2 = (int)(0.5 + s2.m_x0 / s2.m_deltaT);
			if ((i1 != i2)  || (s1._rt != s2._rt)) return false;
			return true;
		}
		public double X0 { get { return m_x0; } set { m_x0 = value; } }
		/// <summary>
		/// Returns a function from bin index to expected peak width in bins, built from a width
		/// model in m/z, this profile's grid and its calibration.
		/// </summary>
		public IFunction CreatePeakWidthProportionalModelInIndex(IFunction widthInMZ, float scalingFactor)
		{
			return new PeakWidthModelInIndex(widthInMZ, m_x0, m_deltaT, _calib, scalingFactor);
		}
		private class PeakWidthModelInIndex : IFunction
		{
			private readonly IFunction _widthInMZ;
			private float m_deltaT;
			private readonly TOFCalib _calib;
			private readonly float _scalingFactor;
			private readonly double m_x0;
			public PeakWidthModelInIndex(IFunction widthInMZ, double x0, float deltaT, TOFCalib calib, float scalingFactor)
			{
				_widthInMZ = widthInMZ;
				m_x0 = x0;
				m_deltaT = deltaT;
				_calib = calib;
				_scalingFactor = scalingFactor;
			}
			/// <summary>
			/// Converts the m/z width at this index into bins. The width is divided by the
			/// calibration's derivative at that time to give a time width, then divided by the bin
			/// width and scaled. A non-null calibration is needed.
			/// </summary>
			public double Y(double index)
			{
				double timeValue = m_x0 + index * m_deltaT;
				double mzValue = _calib.GetMZ(timeValue);
				float widthAtIndex = (float)_widthInMZ.Y(mzValue);
				return _scalingFactor * widthAtIndex / _calib.Derivative(timeValue) / m_deltaT;
			}
			public bool IsConstant { get { return _widthInMZ.IsConstant; } }
		}
		/// <summary>
		/// Without a calibration the result is the bin's time; with one it is the m/z for that
		/// time.
		/// </summary>
		public override double GetX(int index)
		{
			if (_calib == null) return m_x0 + index * m_deltaT;
			return _calib.GetMZ(m_x0 + index * m_deltaT);
		}
		/// <summary>
		/// Inverse of GetX; adding 0.5 before the cast rounds to the nearest bin.
		/// </summary>
		public int GetIndex(double mz)
		{
			if (_calib == null) return (int) (0.5 + (mz - m_x0) / m_deltaT);
			double time = _calib.GetTime(mz);
			return (int)(0.5 + (time - m_x0) / m_deltaT);
		}

		/// <summary>
		/// Adds one scan, weighted by taper, onto the existing bin grid. The scan's start is
		/// rounded to a bin offset from X0, and only bins inside both arrays are touched. Example:
		/// offset -3 writes bin 0 from the scan's value 3, while offset 4 writes bin 4 from value
		/// 0. Writing stops at whichever array ends first.
		/// </summary>
		private void AddScanContribution(IRawSpectrumAccessor spectrumAccessor, int scanIndex, RangeDouble mzRange, float taper)
		{
			// Moves the accessor to this scan; the arrays read below belong to it.
			spectrumAccessor.UpdateScan(scanIndex, mzRange.Min, mzRange.Max);

			float[] additionalIntensities = spectrumAccessor.ScanProfileIntensities;
			int additionalIndexOffset = (int)(0.5 + (spectrumAccessor.ScanFirstXValue - m_x0) /
				spectrumAccessor.Metadata.MZBinWidthInNS);
			int additionalToStartIndex = (additionalIndexOffset <= 0) ? 0 : additionalIndexOffset;
			int baseStopIndex = _intensities.Length - 1;
			int additionalStopIndex = additionalIntensities.Length - 1 + additionalIndexOffset;
			int additionalToStopIndex = (baseStopIndex <= additionalStopIndex) ?
				baseStopIndex:additionalStopIndex;
			for (int i = additionalToStartIndex; i <= additionalToStopIndex; i++)
			{
				_intensities[i] += taper * additionalIntensities[i - additionalIndexOffset];
			}

		}

		/// <summary>
		/// Subtracts bin by bin and throws unless SpectraCompatible holds. The result takes s1's
		/// grid, time and a clone of its calibration.
		/// </summary>
		public static MSProfile operator- (MSProfile s1, MSProfile s2)
		{
			if (!SpectraCompatible(s1, s2))throw new Exception("data not compatible");
			int nLength = s1._intensities.Length;
			float[] intensities = new float[nLength];
			for (int i = 0; i < nLength; i++)
			{
				intensities[i] = s1._intensities[i] - s2._intensities[i];
			}
			return s1.Clone(intensities);
		}

		public PeakList Peaks { get { return _peaks; } set { _peaks = value; } }
		public float[] GetImage(RangeInt binRange)
		{
			return null;
		}
		public float[] DataArray { get { return _intensities ;} }
		public int SignalCount { get { return Length; } }
		public float RT { get { return _rt; } set { _rt = value; } }
		/// <summary>
		/// Summed on first read and cached; a sum of zero or below is recomputed on every read.
		/// </summary>
		public float SummedHeight { get 
		{
			if (_summedIntensity <= 0) _summedIntensity = CalculateSummedIntensity();
			return _summedIntensity;
		} }
		public TOFCalib Calib { get { return _calib; } set { _calib = value; } }
		public float CalculateSummmedHeight(RangeDouble xRange, ref int searchStartSignalIndex)
		{
			return SumIntensity(xRange, ref searchStartSignalIndex);
		}

		public override float GetY(int index)
		{
			return _intensities[index];
		}

		/// <summary>
		/// Zero when no intensities were loaded, as after the parameterless constructor.
		/// </summary>
		public override int Length { get { if (_intensities == null) return 0;
				return _intensities.Length; } }

		private float CalculateSummedIntensity()
		{
			float result = 0;
			foreach (float intensity in _intensities)
			{
				float signal = (float)intensity;
				result += signal;
			}
			return result;
		}

		/// <summary>
		/// Sets RT from the scan's own retention time times 60 before loading the scan.
		/// </summary>
		private void InitializeSpectrum(IRawSpectrumAccessor spectrumAccessor, int scanIndex,
			double minMZ, double maxMZ)
		{
			_rt = GetRT(spectrumAccessor, scanIndex);
			spectrumAccessor.UpdateScan(scanIndex, minMZ, maxMZ);
			PackSpectrum(spectrumAccessor);
		}

		/// <summary>
		/// Keeps the requested rt rather than the chosen scan's time, and loads the scan nearest to
		/// it.
		/// </summary>
		private void InitializeSpectrum(IRawSpectrumAccessor spectrumAccessor, float rt,
			double minMZ, double maxMZ)
		{
			_rt = rt;
			int scanIndex = GetNearestScan(spectrumAccessor, rt);
			// Caps the upper m/z so a double.MaxValue default is not passed on to the accessor.
			if (maxMZ > 1.0E8) maxMZ = 1.0E8;
			spectrumAccessor.UpdateScan(scanIndex, minMZ, maxMZ);
			PackSpectrum(spectrumAccessor);
		}
		private static int GetNearestScan(IRawSpectrumAccessor spectrumAccessor, float rt)
		{
			Chromatogram retentionTimeVector = new Chromatogram(spectrumAccessor.ScanRetentionTimes);
			// rt is in seconds, so it is divided by 60 before matching against the accessor's
			// retention times.
			int scanIndex = retentionTimeVector.GetNearestScan(rt / 60);
			return scanIndex;
		}
		private static float GetRT(IRawSpectrumAccessor spectrumAccessor, int scanIndex)
		{
			return (float)spectrumAccessor.ScanRetentionTimes[scanIndex] * 60;
		}
	}

	/// <summary>
	/// Length comes from the last SetData call and is zero before it.
	/// </summary>
	public class MSProfileCompressed : MSProfile, ISpectrum
	{
		private int _length;
		private readonly CompressedData _spectrum = new CompressedData();
		public MSProfileCompressed()
		{

		}
		public override int Length { get { return _length;} }
		public byte[] LowSignals { get { return _spectrum.LowSignals; } set { _spectrum.LowSignals = value; } }
		public UInt16[] MediumSignals { get { return _spectrum.MediumSignals; } set { _spectrum.MediumSignals = value; } }
		public UInt32[] HighSignals { get { return _spectrum.HighSignals; } set { _spectrum.HighSignals = value; } }
		/// <summary>
		/// Returns the compressed size in bytes: one per low word, two per medium word and four per
		/// high word.
		/// </summary>
		public int SetData(UInt32[] rawData)
		{
			_length = rawData.Length;
			return _spectrum.SetData(rawData);
		}
		public UInt32[] GetData(int requiredLength)
		{
			return _spectrum.GetData(requiredLength);
		}

		/// <summary>
		/// Decodes binRange.Span counts and widens them to floats. This hides the base GetImage, so
		/// a call through an MSProfile reference reaches the base version.
		/// </summary>
		public new float[] GetImage(RangeInt binRange)
		{
			uint[] spectrum = GetData(binRange.Span);
			int nLength = spectrum.Length;
			float[] result = new float[nLength];
			for (int i = 0; i < nLength; i++) result[i] = spectrum[i];
			return result;
		}

		/// <summary>
		/// Splits each count v into three layers that GetData adds back. The low stream stores
		/// min(v, 255), the medium stream stores min(v, 65535) - 255 where v exceeds 255, and the
		/// high stream stores v - 65535 where v exceeds 65535. Example: 300 is stored as 255 in the
		/// low stream plus 45 in the medium stream. Each stream repeats: gap length, segment
		/// length, then that many values.
		/// </summary>
		private class CompressedData
		{
			public int SetData(uint[] rawData)
			{
				int nBytes = 0;
				List<uint> signalPacked = PackSignals(rawData, 0, 255);
				int n = signalPacked.Count;
				_lowSignals = new byte[n];
				for (int i = 0; i < n; i++) _lowSignals[i] = (byte)signalPacked[i];
				nBytes += n;
				signalPacked = PackSignals(rawData, 255, 65535);
				n = signalPacked.Count;
				_mediumSignals = new UInt16[n];
				for (int i = 0; i < n; i++) _mediumSignals[i] = (UInt16)signalPacked[i];
				nBytes += 2 * n;
				signalPacked = PackSignals(rawData, 65535, UInt32.MaxValue);
				n = signalPacked.Count;
				_highSignals = new UInt32[n];
				for (int i = 0; i < n; i++) _highSignals[i] = signalPacked[i];
				nBytes += 4 * n;
				return nBytes;
			}
			/// <summary>
			/// Rebuilds requiredLength counts by replaying each stream. A gap advances the write
			/// position, a segment length says how many values follow, and each value is added at
			/// its position. requiredLength must reach past the last stored segment.
			/// </summary>
			public UInt32[] GetData(int requiredLength)
			{
				UInt32[] result = new UInt32[requiredLength];
				int index = 0;
				int nItems = _lowSignals.Length;
				int pointer = 0;
				while (index < nItems)
				{
					//gap-length
					pointer += _lowSignals[index++];
					//segment-length
					int segmentStop = pointer + _lowSignals[index++];
					for (int i = pointer; i < segmentStop; i++)
					{
						result[i] += _lowSignals[index++];
					}
					pointer = segmentStop;
				}
				index = 0;
				pointer = 0;
				nItems = _mediumSignals.Length;
				while (index < nItems)
				{
					//gap-length
					pointer += _mediumSignals[index++];
					int segmentStop = pointer + _mediumSignals[index++];
					for (int i = pointer; i < segmentStop; i++)
					{
						result[i] += _mediumSignals[index++];
					}
					pointer = segmentStop;
				}
				index = 0;
				pointer = 0;
				nItems = _highSignals.Length;
				while (index < nItems)
				{
					//gap-length
					pointer += (Int32)_highSignals[index++];
					int segmentStop = pointer + (Int32)_highSignals[index++];
					for (int i = pointer; i < segmentStop; i++)
					{
						result[i] += _highSignals[index++];
					}
					pointer = segmentStop;
				}
				return result;
			}

			private byte[] _lowSignals;
			private ushort[] _mediumSignals;
			private uint[] _highSignals;
			public byte[] LowSignals { get { return _lowSignals; } set { _lowSignals = value; } }
			public ushort[] MediumSignals { get { return _mediumSignals; } set { _mediumSignals = value; } }
			public uint[] HighSignals { get { return _highSignals; } set { _highSignals = value; } }

			/// <summary>
			/// Writes one gap and one run of values. A gap longer than wordLength becomes several
			/// gap words separated by zero-length segments. Example: wordLength 255 and a gap of
			/// 600 give 255, 0, 255, 0, 90. A run longer than wordLength becomes several runs
			/// separated by zero gaps. Values are clipped to wordLength and have floor subtracted.
			/// </summary>
			private static void PackSegment(List<uint> signals,uint floor, uint wordLength, UInt32 gapLength,
					uint[] rawData, UInt32 start, UInt32 end)
			{
				uint n;
				UInt32 word;
				if (gapLength <= wordLength)
				{
					signals.Add(gapLength);
				}
				else
				{
					UInt32 rest = gapLength;
					while (rest > 0)
					{
						word = (rest < wordLength) ? rest : wordLength;
						signals.Add(word);
						rest -= word;
						if (rest > 0) signals.Add(0);
					}
				}
				n = end - start + 1;
				if (n <= wordLength)
				{
					UInt32 countWord;
					signals.Add(n);
					for (UInt32 i = start; i <= end; i++)
					{
						UInt32 rawValue = rawData[i];
						countWord = (rawValue < wordLength) ? rawValue : wordLength;
						signals.Add(countWord - floor);
					}
					return;
				}
				UInt32 startEachWord = start;
				UInt32 endEachWord = startEachWord + wordLength - 1;
				while (startEachWord <= end)
				{
					UInt32 countEachWord = endEachWord - startEachWord + 1;
					signals.Add(countEachWord);
					for (UInt32 i = startEachWord; i <= endEachWord; i++)
					{
						UInt32 rawValue = rawData[i];
						UInt32 countValue = (rawValue < wordLength) ? rawValue : wordLength;
						signals.Add(countValue - floor);
					}
					startEachWord = endEachWord + 1;
					if (startEachWord <= end) signals.Add(0);
					endEachWord = startEachWord + wordLength - 1;
					if (endEachWord > end) endEachWord = end;
				}
				return;
			}


			/// <summary>
			/// Finds each run of values above floor and packs it with the gap since the previous
			/// run's end; the first gap is measured from index 0. Input with no value above floor
			/// gives an empty list.
			/// </summary>
			private static List<UInt32> PackSignals(uint[] rawData, uint floor, uint ceiling)
			{
				int nData = rawData.Length;
				List<UInt32> signals = new List<uint>(nData/2);
				uint searchHead = FindFirstSignal(rawData, 0, floor);
				UInt32 nextStart = searchHead;
				while (searchHead < nData)
				{
					UInt32 segmentEnd = FindLastSignal(rawData, searchHead + 1, floor);
					PackSegment(signals, floor, ceiling, nextStart, rawData, searchHead, segmentEnd);
					if (segmentEnd == rawData.Length - 1) break;
					// The search resumes two past segmentEnd because segmentEnd + 1 is already
					// known to be at or below floor. The gap counts the bins between the two runs.
					searchHead = FindFirstSignal(rawData, segmentEnd + 2, floor);
					nextStart = searchHead - segmentEnd-1;
				}
				return signals;
			}

			/// <summary>
			/// Index of the first value above floor at or after searchStart, or the array length if
			/// there is none.
			/// </summary>
			private static UInt32 FindFirstSignal(uint[] signals, UInt32 searchStart, UInt32 floor)
			{
				UInt32 nData = (uint)signals.Length;
				UInt32 result = nData;
				for (UInt32 index = searchStart; index < nData; index++)
				{
					if (signals[index] > floor)
					{
						result = index;
						break;
					}
				}
				return result;
			}

			/// <summary>
			/// Index just before the first value at or below floor, or the last index if the run
			/// reaches the end.
			/// </summary>
			private static UInt32 FindLastSignal(uint[] signals, UInt32 searchStart, UInt32 floor)
			{
				UInt32 nData = (uint)signals.Length;
				UInt32 result = nData - 1;
				for (UInt32 index = searchStart; index < nData; index++)
				{
					if (signals[index] <= floor)
					{
						result = index - 1;
						break;
					}
				}
				return result;
			}
		}
	}

}
