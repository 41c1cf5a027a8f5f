/*
 * Finds peaks in one profile spectrum by running a fixed chain: optional baseline subtraction,
 * optional spike removal and optional smoothing, followed by thresholded and trimmed apex
 * detection, grouping into events, the injected peak picker, and WrapUp, which filters peaks and
 * converts them to m/z. Each step's width is the mapper's peak-width function scaled by a user
 * parameter. The arrays from the last FindPeaks call stay in fields for the Peek methods.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Peak = CCodeWrappers.Peak;

namespace Mfe
{
	class FinderEngine
	{
		public static readonly double NoninterestingMZ = 15;

		/// <summary>
		/// A sample must be at most this fraction of its apex height to bound an event; the same
		/// value is passed to the peak picker.
		/// </summary>
		private const float MaxValleyHeight = 0.35f;

		private readonly SpectralPeakFinderParameters m_userParameters;

		private readonly bool m_despike;
		private readonly bool m_removeWidePeaks;

		private readonly ISpectralPeakPicker m_peakPicker;

		private float[] m_baselineRemoved;
		private float[] m_baseline;
		private float[] m_smoothed;

		private IList<Event> m_events;
		private IFunction m_thresholdLevel;


		public FinderEngine(SpectralPeakFinderParameters userParameters, ISpectralPeakPicker engine)
		{
			m_userParameters = userParameters;
			m_peakPicker = engine;
			m_despike = m_userParameters.MinWidthThreshold > 0;
			m_removeWidePeaks = m_userParameters.MaxWidthThreshold < Single.MaxValue && m_userParameters.MaxWidthThreshold > 0;
		}

		public IList<PeakAdapter> FindPeaks(float[] intensities, ITimeMzMapper mapper, float fullSaturatonLevel)
		{
			int dataLength = intensities.Length;
			// With two or fewer samples nothing runs, and the fields keep the arrays of the
			// previous call.
			if (dataLength <= 2)
				return new List<PeakAdapter>(1);

			float cutBase = m_userParameters.BaselineRemovalShootingLength;

			IFunction widthFunction;
			if (cutBase < Single.MaxValue && cutBase > 0)
			{
				widthFunction = mapper.GetScaledPeakWidthFunction(cutBase);
				CommonAlgorithms.BaselineFinder bf = new CommonAlgorithms.BaselineFinder(widthFunction, widthFunction);
				new CommonAlgorithms.BaselineFinderMSProfile(widthFunction);
				m_baseline = bf.DetermineBaseline(intensities);
				m_baselineRemoved = new float[dataLength];
				for (int i = 0; i < dataLength; ++i)
				{
					m_baselineRemoved[i] = intensities[i] - m_baseline[i];
				}
			}
			else
			{
				// Without baseline removal the baseline is all zeros and m_baselineRemoved is the
				// caller's array itself.
				m_baseline = new float[dataLength];
				m_baselineRemoved = intensities;
			}

			float[] despiked = null;
			if (m_despike)
			{
				IFunction removeWidthFn = mapper.GetScaledPeakWidthFunction(m_userParameters.MinWidthThreshold);
				SpikeRemoverMSProfile spikeRemover = new SpikeRemoverMSProfile(mapper, removeWidthFn);
				// Spikes are removed from a clone, so m_baselineRemoved keeps the data as it was
				// before despiking.
				despiked = (float[])m_baselineRemoved.Clone();
				spikeRemover.RemoveSpikes(despiked);
			}
			else
			{
				despiked = m_baselineRemoved;
			}

			//smoothing
			IFunction smoothingWidhtFn;
			if (m_userParameters.SmoothingKernelLength > 0)
			{
				smoothingWidhtFn = mapper.GetScaledPeakWidthFunction(m_userParameters.SmoothingKernelLength);
				float[] kernel = { 1f, 1f };
				CommonAlgorithms.SmootherMSProfile sm = new CommonAlgorithms.SmootherMSProfile(smoothingWidhtFn, kernel);
				m_smoothed = sm.Smooth(despiked);
			}
			else
				m_smoothed = despiked;

			// Scale 1 gives the plain peak width in samples; with a minDistance of 0.5, apexes
			// closer than half of it count as crowded.
			widthFunction = mapper.GetScaledPeakWidthFunction(1);
			m_events = DetectEvents(m_smoothed, m_userParameters, widthFunction, 0.5f, out m_thresholdLevel);
			IList<PeakAdapter> peaks = m_peakPicker.FindPeaks(m_smoothed, m_events, widthFunction, 0.5f, MaxValleyHeight, m_thresholdLevel, m_userParameters.RejectOverlappingPeaks);
			return WrapUp(peaks, mapper, fullSaturatonLevel);

		}


		/// <summary>
		/// These return the stored arrays themselves, not copies, and they hold null until
		/// FindPeaks has processed more than two samples.
		/// </summary>
		public float[] PeekBaseline()
		{
			return m_baseline;
		}
		public float[] PeekBaselineRemovedData()
		{
			return m_baselineRemoved;
		}
		public float[] PeekSmoothedData()
		{
			return m_smoothed;
		}
		public float[] PeakIntensityThresholdLevel()
		{
			int length = m_smoothed.Length;
			float[] res = new float[length];
			for (int i = 0; i < length; ++i)
			{
				res[i] = (float)m_thresholdLevel.Y(i);
			}
			return res;
		}
		/// <summary>
		/// Outside events the result is zero, and inside each event it holds that event's smoothed
		/// samples; with no events the smoothed array itself is returned.
		/// </summary>
		public float[] PeakFullyProcessedData()
		{
			if (m_events == null || m_events.Count == 0)
			{
				return m_smoothed;
			}
			float[] baseline = m_smoothed;
			int length = baseline.Length;
			float[] f = new float[length];

			foreach (Event e in m_events)
			{
				int start = e.StartIndex;
				for (int j = 0; j < e.Length; ++j)
				{
					f[start + j] = e[j];
				}
			}
			return f;
		}


		private IList<PeakAdapter> WrapUp(IList<PeakAdapter> peaks, ITimeMzMapper mapper, float fullSaturatonLevel)
		{
			// Example: a full saturation of 10000 with a SaturationThreshold of 0.9 flags peaks
			// higher than 9000.
			float saturationThreshold = fullSaturatonLevel * m_userParameters.SaturationThreshold;
			IFunction removeWideWidthFn = mapper.GetScaledPeakWidthFunction(m_userParameters.MaxWidthThreshold);
			List<PeakAdapter> result = new List<PeakAdapter>(peaks.Count);
			foreach (PeakAdapter p in peaks)
			{
				if(m_removeWidePeaks)
				{
					double maxInterestingWidth = removeWideWidthFn.Y(p.CenterX);
					if (p.Width > maxInterestingWidth)
						continue;
				}
				//ignore "noninteresting" ions
				double mz = mapper.GetMZ(p.CenterX);
				if (mz <= NoninterestingMZ && mz >= -NoninterestingMZ)
					continue;

				// SaturatedPeak is added only when Suspect equals OrdinaryPeak or ShouldersMerged;
				// spikes and all other values keep their flags.
				byte flags = (byte)p.Suspect;
				if (p.Height > saturationThreshold)
				{
					switch (p.Suspect)
					{
						case Peak.OrdinaryPeak:
							flags |= Peak.SaturatedPeak;
							break;
						case Peak.ElectronicSpike:
							break;
						case Peak.ShouldersMerged:
							flags |= (Peak.ShouldersMerged | Peak.SaturatedPeak);
							break;
						default:
							break;
					}
				}
				// The width in samples becomes an m/z span measured from the centre to the centre
				// plus the width.
				double mzWidth = mapper.GetMZ(p.CenterX + p.Width) - mz;
				PeakAdapter newPeak = new PeakAdapter(-1, -1, -1/*startTime, time, endTime*/, 0, 0, 0/*Area*/, p.Height, mz, mzWidth, 0/*resolution*/, (short)flags);
				result.Add(newPeak);
			}
			return result;
		}

		private static IList<Event> DetectEvents(float[] data, SpectralPeakFinderParameters userParameters, IFunction peakWidthModel, float minDistance, out IFunction thresholdLevel)
		{
			IList<CommonAlgorithms.Apex> apexList = CommonAlgorithms.Apex.DetectApexes(data);

			thresholdLevel = null;
			// Only Absolute and SNRatio set a threshold: Absolute uses a constant polynomial, and
			// SNRatio uses a level that NoiseLevelFinder derives from the apexes.
			switch (userParameters.HeightThresholdType)
			{
				case SpectralPeakThresholdType.Absolute:
					thresholdLevel = new FunctionPolynomial(new double[] { userParameters.HeightThresholdValue });
					break;
				case SpectralPeakThresholdType.SNRatio:
					CommonAlgorithms.NoiseLevelFinder noiseLevel = new CommonAlgorithms.NoiseLevelFinder(apexList, data.Length);
					thresholdLevel = noiseLevel.ThresholdLevel(userParameters.HeightThresholdValue);
					break;
			}

			List<CommonAlgorithms.Apex> filteredApexList = new List<CommonAlgorithms.Apex>();
			foreach (CommonAlgorithms.Apex ape in apexList)
			{
				if (ape.Height >= thresholdLevel.Y(ape.Index))
				{
					filteredApexList.Add(ape);
				}
			}

			List<CommonAlgorithms.Apex> trimmedApexList = ApexTrimmer.TrimOvercrowdedAppexes(filteredApexList, peakWidthModel, minDistance);
			return DetectEvents(data, trimmedApexList, thresholdLevel);
		}

		private static IList<Event> DetectEvents(float[] data, List<CommonAlgorithms.Apex> apexes, IFunction threshold)
		{
			// Sorting is required because ApexTrimmer puts the isolated apexes ahead of the
			// trimmed runs.
			apexes.Sort(new CommonAlgorithms.ApexComparer(CommonAlgorithms.ApexComparer.SortingType.AscendingIndex));

			List<Event> result = new List<Event>();
			int apexCount = apexes.Count;
			if (apexCount == 0)
				return result;
			int firstApexIdx = 0;
			int start = FindEventStart(data, apexes[0], 0);

			int end;
			if (apexCount == 1)
			{
				end = FindEventEnd(data, apexes[0], data.Length - 1);
				result.Add(new Event(data, start, end, apexes, 0, 0));
				return result;
			}

			end = FindEventEnd(data, apexes[0], apexes[1].Index);
			int lastApexIdx = apexCount - 1;

			int eventStart = -1;
			int eventEnd = -1;

			// Each apex's left edge is searched no further back than one sample before the current
			// end, and its right edge up to the next apex. A left edge at or past the current end
			// means a valley separates the two apexes, so the open group is closed. Example: a
			// group ending at 18 and a next start found at 20 give a new event from 20; if no
			// valley is found the search returns 17, and the apex merges into the group.
			for (int k = 1; k < lastApexIdx; ++k)
			{
				eventStart = FindEventStart(data, apexes[k], end - 1);
				eventEnd = FindEventEnd(data, apexes[k], apexes[k + 1].Index);
				if (eventStart >= end)
				{
					result.Add(new Event(data, start, end, apexes, firstApexIdx, k - 1));
					start = eventStart;
					firstApexIdx = k;
				}
				end = eventEnd;
			}

			// The last apex searches right to the end of the data and either forms its own event
			// or extends the open one.
			eventStart = FindEventStart(data, apexes[lastApexIdx], end - 1);
			eventEnd = FindEventEnd(data, apexes[lastApexIdx], data.Length - 1);

			if (eventStart >= end)
			{
				result.Add(new Event(data, start, end, apexes, firstApexIdx, lastApexIdx - 1));
				result.Add(new Event(data, eventStart, eventEnd, apexes, lastApexIdx, lastApexIdx));
			}
			else
			{
				result.Add(new Event(data, start, eventEnd, apexes, firstApexIdx, lastApexIdx));
			}
			return result;
		}
		/// <summary>
		/// Scans left from just before the apex for the first sample that is at most 35% of the
		/// apex height and not above its left neighbour. It returns searchLimit when none is found;
		/// since i stays above the limit, data[i - 1] is never below it.
		/// </summary>
		private static int FindEventStart(float[] data, CommonAlgorithms.Apex apex, int searchLimit)
		{
			float maxHeight = apex.Height * MaxValleyHeight;
			int idx = apex.Index - 1;
			int result = searchLimit;
			for (int i = idx; i > searchLimit; --i)
			{
				float current = data[i];
				if (current <= maxHeight && current <= data[i - 1])
				{
					result = i;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// This mirrors FindEventStart to the right, and i stays below searchLimit, so data[i + 1]
		/// never passes it.
		/// </summary>
		private static int FindEventEnd(float[] data, CommonAlgorithms.Apex apex, int searchLimit)
		{
			float maxHeight = apex.Height * MaxValleyHeight;
			int idx = apex.Index + 1;
			int result = searchLimit;
			for (int i = idx; i < searchLimit; ++i)
			{
				float current = data[i];
				if (current <= maxHeight && current <= data[i + 1])
				{
					result = i;
					break;
				}
			}
			return result;
		}
	}
}
