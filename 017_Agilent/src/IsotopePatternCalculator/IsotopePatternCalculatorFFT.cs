/*
 * Builds a profile isotope spectrum for a molecule in Fourier space. For each element, the
 * transform of its isotope distribution is raised to the power of its atom count. This is combined
 * with a phase ramp for the left margin and a Gaussian peak shape, then inverted to a sampled
 * profile. The constructor does all this eagerly, shifts the mass axis by the fixed
 * artificial-isotope mass, divides it by the charge, and records centroid, apex and variance
 * before scaling the apex to 1. Peaks are found lazily on the first read of Peaks or SignalEnd,
 * then thinned and refined.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace IsotopePatternCalculator
{
	public class IsotopePatternCalculatorFFT : CalculatorBase, IIsotopePattern
	{
		private const double TwoPI = 2 * Math.PI;

		private BasicTypes.PeakList _peaks;
		private double _peakWidth;
		private double[] _spectrum;
		private double _m0;
		private double _deltaM;
		private double _mzMono;
		private double _mzCentroid;
		private double _mzAtMax;
		private double _mzStandardDeviationSquared;
		private IsotopePatternCalculatorParameters m_userParemeter;
		private const float PeakExtend = 5f;

		public IsotopePatternCalculatorFFT(Molecule neutralMolecule, short z,
			IsotopePatternCalculatorParameters userParameter)
		{
			m_userParemeter = userParameter;
			Z = z;

			Biochemistry.NaturalMolecule nm = neutralMolecule.NaturalPart;
			// The artificial-isotope mass, less the electrons for charge z, is not part of the
			// convolution. It is added afterwards as a plain shift of the whole axis.
			double artificialMass = neutralMolecule.MassOfArtificialIstopes - z*Biochemistry.Constants.ElectronMass;

			SortedList<byte, ushort> compositionNatural = nm.ElementCounts;

			int count = compositionNatural.Count;

			double first = 0;
			double last = 0;
			double variance = 0;

			string[] elements = new string[count];
			int[] counts = new int[count];

			int jj = 0;
			// first sums the PeriodicTable mass of each atom and last sums each element's heaviest
			// isotope. The variance adds each element's isotope-mass variance once per atom.
			foreach (byte z0 in compositionNatural.Keys)
			{
				int freq = (int)compositionNatural[z0];

				first += freq*PeriodicTable.GetMass(z0);
				last += freq*PeriodicTable.GetHeavestMass(z0);
				double sd = PeriodicTable.GetIsotopeMassDistributionSD(z0);
				variance += freq*(sd*sd);
				elements[jj] = PeriodicTable.GetSymbol(z0);
				counts[jj] = freq;
				jj++;
			}

			// Limits the modelled span to 20 * sqrt(1 + variance). With a variance of 3, the
			// window stops 40 Da above first, even if the all-heaviest mass is further away.
			float delta = 20f*(float)Math.Sqrt(1.0 + variance);
			if (last - first > delta)
			{
				last = first + delta;
			}

			// The peak width is evaluated once, at the middle of the window after the offset, and
			// applies to every peak.
			_peakWidth = userParameter.PeakWidthFunction.Y(0.5*(first + last) + artificialMass);

			_spectrum = Profile(elements, counts, _peakWidth, first, last,
				userParameter.MinSamplingRate, out this._m0, out this._deltaM);

			_mzMono = first;
			_m0 += artificialMass;
			_mzMono += artificialMass;

			// Dividing by |z| turns masses into m/z. The sign of z only matters for the electron
			// correction above, and z = 0 leaves masses unchanged.
			if (z != 0)
			{
				int absoluteCharge = z > 0 ? z : -z;

				_m0 /= absoluteCharge;
				_mzMono /= absoluteCharge;
				_deltaM /= absoluteCharge;
			}

			// Runs after the charge division, so centroid, apex and variance come out in m/z.
			NormlizeAndDoStatistics(_spectrum);
		}

		public double MZMono
		{
			get { return _mzMono; }
		}

		public double MZCentroid
		{
			get { return _mzCentroid; }
		}

		public double MZAtMax
		{
			get { return _mzAtMax; }
		}

		public int Z { get; }

		public double[] Spectrum
		{
			get { return _spectrum; }
		}

		public double StartMZ
		{
			get { return _m0; }
		}

		public double MZStandardDeviationSquared
		{
			get { return _mzStandardDeviationSquared; }
		}

		public double DeltaMZ
		{
			get { return _deltaM; }
		}

		/// <summary>
		/// Returns the last peak apex, pushed further right by the first apex's distance from the
		/// grid start, in samples. With _m0 = 999, peaks at 1000 and 1004 and _deltaM = 0.01: (1004
		/// + 1 - 999) / 0.01 = 600.
		/// </summary>
		public int SignalEnd
		{
			get
			{
				if (_peaks == null)
				{
					DetectPeaks();
				}
				double offset = _peaks[0].Location - _m0;
				return (int)((_peaks[_peaks.Length - 1].Location + offset - _m0) / _deltaM);
			}
		}

		public BasicTypes.PeakList Peaks
		{
			get
			{
				if (_peaks == null)
				{
					DetectPeaks();
				}
				return _peaks;
			}
		}

		/// <summary>
		/// Works out the centroid and variance in sample-index units, weighted by intensity, then
		/// converts them to m/z. The variance is multiplied by _deltaM squared. Finally every
		/// sample is divided by the maximum, so the apex is 1.
		/// </summary>
		private void NormlizeAndDoStatistics(double[] spectrum)
		{
			int count = spectrum.Length;
			double tot = 0;
			int maxIndex = -1;
			double max = 0;
			_mzCentroid = 0;
			for (int i = 0; i < count; i++)
			{
				double val = spectrum[i];

				if (max < val)
				{
					max = val;
					maxIndex = i;
				}

				_mzCentroid += val*i;
				tot += val;
			}
			_mzAtMax = maxIndex*_deltaM + _m0;

			_mzCentroid /= tot;
			_mzStandardDeviationSquared = 0;

			for (int i = 0; i < count; i++)
			{
				double val = spectrum[i];
				double deviation = (i - _mzCentroid);
				_mzStandardDeviationSquared += val*deviation*deviation;
			}
			_mzStandardDeviationSquared /= tot;
			_mzCentroid = _mzCentroid*_deltaM + _m0;
			_mzStandardDeviationSquared = _mzStandardDeviationSquared*_deltaM*_deltaM;

			for (int i = 0; i < count; i++)
			{
				spectrum[i] /= max;
			}
		}

		/// <summary>
		/// Picks the smallest power of two N ≥ 4 whose step M/(N-1) is no larger than
		/// peakWidth/minSamplingRate. For M = 12 Da, width 0.05 and rate 20, the step limit is
		/// 0.0025 and N = 8192 (4095 steps would give about 0.0029). The grid starts one margin
		/// below the lightest mass.
		/// </summary>
		private static double[] Profile(string[] elements, int[] counts, double peakWidth,
			double minMass, double maxMass, float minSamplingRate, out double m0, out double deltaM)
		{
			double margin = GetMargin(maxMass - minMass, peakWidth);
			double M = maxMass - minMass + 2*margin;
			double minDeltaM = peakWidth/minSamplingRate;
			int pow2 = 2;
			while (M/(pow2 - 1) > minDeltaM)
			{
				pow2 *= 2;
			}

			deltaM = M/(pow2 - 1);
			m0 = minMass - margin;
			return
				(SpikeSpectrum(elements, counts, pow2, margin, deltaM)*ShapeSpectrum(pow2, (float)(peakWidth/deltaM)))
					.GetTimeSeries();
		}

		/// <summary>
		/// Builds a Gaussian, sampled in grid units, whose full width at half maximum is peakWidth:
		/// exp(-4 ln2 t²/w²) is 0.5 at t = w/2. It fills outward from the middle and stops once the
		/// value underflows to 0.
		/// </summary>
		private static Mathematics.FFTSpectrum ShapeSpectrum(int N, float peakWidth)
		{
			double[] sigma = new double[N];
			double coef = 4*Math.Log(2)/(peakWidth*peakWidth);
			float mid = -N/2 + 0.5f;
			for (int i = N/2; i < N; i++)
			{
				float t = i + mid;
				double ampl = Math.Exp(-coef*t*t);
				sigma[N - 1 - i] = sigma[i] = ampl;
				if (ampl == 0)
				{
					break;
				}
			}
			Mathematics.FFTSpectrum spectrum = new Mathematics.FFTSpectrum(sigma);

			double[] amp = new double[N/2 + 1];
			double[] phs = new double[N/2 + 1];
			for (int i = 0; i <= N/2; i++)
			{
				amp[i] = 1;
				// A phase of π·i multiplies bin i by (-1)^i, which shifts the kernel circularly by
				// N/2. This moves its centre from mid-array to the start, so convolving with it
				// broadens spikes without moving them.
				phs[i] = TwoPI*i/2;
			}
			Mathematics.FFTSpectrum shift = ConstructFromAmplitudeAndPhase(amp, phs);
			return shift*spectrum;
		}

		/// <summary>
		/// Interleaves the real and imaginary parts of bins 0 to n. It passes 2n, which equals N
		/// for both callers here, as the series length.
		/// </summary>
		private static Mathematics.FFTSpectrum ConstructFromAmplitudeAndPhase(double[] amp, double[] phs)
		{
			int n = amp.Length - 1;
			double[] ons = new double[2*n + 2];
			for (int i = 0; i <= n; i++)
			{
				double a = amp[i];
				double p = phs[i];
				ons[2*i] = a*Math.Cos(p);
				ons[2*i + 1] = a*Math.Sin(p);
			}
			return new Mathematics.FFTSpectrum(ons, 2*n);
		}

		private static Mathematics.FFTSpectrum SpikeSpectrum(string[] elements, int[] counts, int N,
			double margin, double deltaM)
		{
			double[] amp = new double[N/2 + 1];
			double[] phs = new double[N/2 + 1];
			for (int i = 0; i <= N/2; i++)
			{
				amp[i] = 1;
				// This linear phase is a shift of margin/deltaM samples, which puts the lightest
				// combination at _m0 + margin.
				phs[i] = -TwoPI*i*margin/deltaM/(N);
			}
			int dim = elements.Length;
			double[] amp0 = new double[N/2 + 1];
			double[] phs0 = new double[N/2 + 1];
			for (int ii = 0; ii < dim; ii++)
			{
				int count = counts[ii];
				GetSpectra(elements[ii], deltaM, amp0, phs0);

				for (int i = 0; i <= N/2; i++)
				{
					// Convolving count copies of a distribution raises its transform to that
					// power: the amplitude to amp^count and the phase times count.
					amp[i] *= Math.Pow(amp0[i], count);
					phs[i] += phs0[i]*count;
				}
			}

			return ConstructFromAmplitudeAndPhase(amp, phs);
		}

		/// <summary>
		/// Computes the discrete Fourier transform of one element's isotope distribution on the
		/// grid, with each isotope at whole-sample offset floor((m - m[0]) / deltaM).
		/// </summary>
		private static void GetSpectra(string element, double deltaM, double[] amp, double[] phs)
		{
			double[] m, per;
			PeriodicTable.GetIsotopeDistribution(PeriodicTable.GetAtomicNumber(element), out m, out per);
			int n = amp.Length - 1;

			double[] cos = new double[n + 1];
			double[] sin = new double[n + 1];

			int iters = m.Length;

			double coef = TwoPI/(2*n);
			for (int i = 0; i < iters; i++)
			{
				int pos = (int)((m[i] - m[0])/deltaM);
				double arg0Sin = Math.Sin(coef*pos);
				double arg0Cos = Math.Cos(coef*pos);
				double argSin = 0;
				double argCos = 1;
				double per0 = per[i];
				// The phasor for bin j is advanced by angle addition instead of calling sin and
				// cos for every bin. The sine is subtracted, giving e^(-iωk) terms.
				for (int j = 0; j <= n; j++)
				{
					cos[j] += per0*argCos;
					sin[j] -= per0*argSin;

					double newCos = argCos*arg0Cos - argSin*arg0Sin;
					double newSin = argCos*arg0Sin + argSin*arg0Cos;

					argSin = newSin;
					argCos = newCos;
				}
			}
			for (int j = 0; j <= n; j++)
			{
				double c = cos[j];
				double s = sin[j];
				amp[j] = Math.Sqrt(c*c + s*s);
				phs[j] = Math.Atan2(s, c);
			}
		}

		private void DetectPeaks()
		{
			const double minPeak = 0.00005;
			_peaks = new BasicTypes.PeakList();
			int ll = _spectrum.Length;

			for (int i = 1; i < ll - 1; i++)
			{
				double val = _spectrum[i];
				if (val >= minPeak) // discarding really small signals for speeding up.
				{
					// Counts interior local maxima, at or above the left neighbour and strictly
					// above the right, so a flat top counts once at its right end. The 5e-5 floor
					// is relative to the apex, which normalization set to 1.
					if (val >= _spectrum[i - 1] && val > _spectrum[i + 1])
					{
						//peak.
						double location = _m0 + i*_deltaM;
						BasicTypes.Peak peak = new BasicTypes.Peak2D(location, location, (float)val,
							BasicTypes.Peak.Tag.Normal);
						_peaks.Add(peak);
					}
				}
			}

			RemoveCrowdedPeaks();
			CalculatePeakAttributes();
		}

		/// <summary>
		/// Each peak region runs from the previous region's end, or 0.5 m/z left of the first apex,
		/// to the valley near the midpoint with the next peak, or 0.5 m/z right of the last apex.
		/// Adjacent regions share their boundary sample, so its intensity counts toward both areas.
		/// </summary>
		private void CalculatePeakAttributes()
		{
			_peaks.Sort(BasicTypes.PeakList.SortingType.ByLocation);

			int ll = _peaks.Length;
			int lastPeakEnd = -1;
			float maxArea = 0;

			for (int i = 0; i < ll; i++)
			{
				int start;
				if (i == 0)
				{
					start = FindStart(_peaks[0].Location);
				}
				else
				{
					start = lastPeakEnd;
				}

				int end;
				if (i == ll - 1)
				{
					end = FindEnd(_peaks[ll - 1].Location);
				}
				else
				{
					end = FindPeakBoundary(0.5*(_peaks[i].Location + _peaks[i + 1].Location));
				}

				double numerator = 0;
				double denominator = 0;
				double temp = 0;
				for (int j = start; j <= end; j++)
				{
					double amp = _spectrum[j];
					temp += amp;
					// Cubing makes samples near the apex dominate. Samples of 1.0 and 0.5 weigh 1
					// and 0.125 instead of 1 and 0.5.
					amp = amp*amp*amp; // for better weighting
					numerator += j*amp;
					denominator += amp;
				}

				((BasicTypes.Peak2D)(_peaks[i])).SetLocation(_m0 + (numerator/denominator)*_deltaM);
				((BasicTypes.Peak2D)(_peaks[i])).Area = (float)temp;

				if (temp > maxArea)
				{
					maxArea = (float)temp;
				}
				lastPeakEnd = end;
			}

			// Areas are rescaled so the largest region has area 1.
			for (int i = 0; i < ll; i++)
			{
				((BasicTypes.Peak2D)(_peaks[i])).Area = ((BasicTypes.Peak2D)(_peaks[i])).Area/maxArea;
			}
		}

		private int FindStart(double apexMZ)
		{
			int indexStart = (int)((apexMZ - 0.5 - _m0)/_deltaM);
			if (indexStart <= 0)
			{
				return 0;
			}
			return indexStart;
		}

		private int FindEnd(double apexMZ)
		{
			int indexEnd = (int)((apexMZ + 0.5 - _m0)/_deltaM);
			int lastIndex = _spectrum.Length - 1;
			if (indexEnd >= lastIndex)
			{
				return lastIndex;
			}
			return indexEnd;
		}

		/// <summary>
		/// Walks right while the profile falls and then left while it still falls, so it ends at a
		/// local minimum near mz.
		/// </summary>
		private int FindPeakBoundary(double mz)
		{
			int index = (int)((mz - _m0)/_deltaM);
			while (_spectrum[index] > _spectrum[index + 1])
			{
				index++;
			}

			while (_spectrum[index] > _spectrum[index - 1])
			{
				index--;
			}
			return index;
		}

		/// <summary>
		/// Get rid of weak peaks which area close to some other peaks.
		/// </summary>
		private void RemoveCrowdedPeaks()
		{
			int ll = _peaks.Length;
			bool[] flags = new bool[ll];
			for (int i = 0; i < ll; i++)
			{
				flags[i] = PeakIsTooCrowded(i);
			}
			BasicTypes.PeakList newList = new BasicTypes.PeakList();
			for (int i = 0; i < ll; i++)
			{
				if (!flags[i])
				{
					newList.Add(_peaks[i]);
				}
			}
			_peaks = newList;
		}

		/// <summary>
		/// A peak is dropped if a taller one lies within ±width of it. The width is 10% of the peak
		/// width in fine-structure mode, and otherwise 0.5 m/z, or 0.5/|z| when |z| &gt; 1 (0.1667
		/// for z = 3). Peaks of equal height are both kept.
		/// </summary>
		private bool PeakIsTooCrowded(int index)
		{
			BasicTypes.Peak curr = _peaks[index];
			float height = curr.Height;
			double loc = curr.Location;
			double width = 0.5;
			if (m_userParemeter.ResolveFineStructure)
			{
				width = _peakWidth*0.1;
			}
			else
			{
				int z = (Z >= 0) ? Z : -Z;
				if (z > 1)
				{
					width = 0.5f/z;
				}
			}

			double start = loc - width;
			double end = loc + width;

			bool tooCrowded = false;
			// Both scans stop at the first peak outside the window, which relies on DetectPeaks
			// adding peaks in increasing location. The flags are set before anything is removed,
			// so a peak that is dropped can still cause others to be dropped.
			for (int i = index - 1; i >= 0; i--)
			{
				BasicTypes.Peak peak = _peaks[i];
				if (peak.Location < start)
				{
					break;
				}
				if (peak.Height > height)
				{
					tooCrowded = true;
					break;
				}
			}
			if (tooCrowded) return true;

			int peakCount = _peaks.Length;
			for (int i = index + 1; i < peakCount; i++)
			{
				BasicTypes.Peak peak = _peaks[i];
				if (peak.Location > end)
				{
					break;
				}
				if (peak.Height > height)
				{
					tooCrowded = true;
					break;
				}
			}

			return tooCrowded;
		}
	}
}
