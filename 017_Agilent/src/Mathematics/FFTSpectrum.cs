/*
 * Computes the real spectrum of a time series, filters or multiplies it in the frequency domain,
 * and turns it back into samples. The constructor zero-pads the series to a power-of-two length L
 * and runs a complex FFT on the samples packed as L/2 complex pairs. It then unpacks the result
 * into L/2+1 bins, and GetTimeSeries reverses those two steps. BandPass, LowPass and the *
 * operator work in place on the shared _spectrum array between construction and GetTimeSeries,
 * which must come last because it releases the array.
 */
using System;

namespace Mathematics
{
	public class FFTSpectrum
	{
		const double TWO_PI = 2.0 * Math.PI;
		const double HALF_PI = 0.5 * Math.PI;

		/// <summary>
		/// Interleaved real and imaginary parts of bins 0 through L/2, so its length is L+2. The
		/// forward reordering sets the imaginary parts of bin 0 and bin L/2 to zero.
		/// </summary>
		double[] _spectrum;
		/// <summary>
		/// Number of samples before zero padding; GetTimeSeries returns exactly this many.
		/// </summary>
		int m_iTimeSeriesLength;

		/// <summary>
		/// Used only by the * operator, which fills both fields itself.
		/// </summary>
		private FFTSpectrum()
		{}

		/// <summary>
		/// Pads to the smallest power of two that is at least the length, with a minimum of 2. For
		/// example, 1000 samples give L = 1024 and a 1026-element array whose tail stays zero.
		/// FFTTransform must run before ReorderingForward, which expects the packed complex result.
		/// </summary>
		public FFTSpectrum(double[] aTimeSeries)
		{
			m_iTimeSeriesLength = aTimeSeries.Length;

			int iSpectrumLength = 2;
			while (iSpectrumLength < m_iTimeSeriesLength)  iSpectrumLength *= 2;

			// The two extra slots receive the Nyquist bin that ReorderingForward moves out of slot
			// 1.
			_spectrum = new double[iSpectrumLength + 2];
			for (int i = 0; i < m_iTimeSeriesLength; ++i)
				_spectrum[i] = aTimeSeries[i];

			FFTTransform(1);
			ReorderingForward();
		}

		/// <summary>
		/// Keeps a reference to the caller's array, so BandPass and GetTimeSeries modify that array
		/// in place. Its length must be a power of two plus 2, e.g. 1026 for L = 1024, and
		/// timeSeriesLength may not exceed L.
		/// </summary>
		public FFTSpectrum(double[] spectrum, int timeSeriesLength)
		{
			int iSpectrumLength = spectrum.Length - 2;

			if ( ! IsPowerOf2(iSpectrumLength) )
				throw new Exception();

			if (timeSeriesLength > iSpectrumLength)
				throw new Exception();

			_spectrum = spectrum;
			m_iTimeSeriesLength = timeSeriesLength;
		}

		/// <summary>
		/// Arguments are periods in samples: bin n of an L-point spectrum has period L/n, so a
		/// period T maps to bin L/T. Periods below dT1 are removed, dT1 to dT2 fade in with a
		/// cosine, dT2 to dT3 pass unchanged, dT3 to dT4 fade out, and periods above dT4 are
		/// removed.
		/// </summary>
		public void BandPass(double dT1, double dT2, double dT3, double dT4)
		{
			if (! (0.0 < dT1 && dT1 <= dT2 && dT2 <= dT3 && dT3 <= dT4))
				throw new Exception("FFTSpectrum.BandPass: illegal argument");

			int iSpectrumLength = _spectrum.Length;

			// The short-period side runs only when dT2 is at least 2, the period of the Nyquist
			// bin. With L = 1024, dT1 = 4 and dT2 = 8, N_1 = 256 and N_2 = 128. Bins 128 to 256
			// are scaled from 1 through 0.707 at bin 192 down to 0 at bin 256, and bins 257 to 512
			// are zeroed.
			if (dT2 >= 2.0)
			{
				double N_1 = (iSpectrumLength - 2)/2 * 2.0/dT1;
				double N_2 = (iSpectrumLength - 2)/2 * 2.0/dT2;

				int N2 = (int)N_1;
				// Clamps to bin L/2 so neither loop indexes past the Nyquist pair at the end of
				// the array.
				if (N2 > iSpectrumLength/2 - 1)  N2 = iSpectrumLength/2 - 1;

				for (int n = (int)N_2; n <= N2; ++n)
				{
					double dn = (double)n;
					// When N_1 equals N_2 there is no taper width, so those bins keep full weight
					// instead of dividing by zero.
					double dCoef = (N_1 > N_2) ? Math.Cos(HALF_PI * (dn - N_2) / (N_1 - N_2)) : 1.0;
					_spectrum[2*n] *= dCoef;
					_spectrum[2*n+1] *= dCoef;
				}

				for (int n = N2 + 1; n < iSpectrumLength/2; ++n)
				{
					_spectrum[2*n] = 0.0;
					_spectrum[2*n+1] = 0.0;
				}
			}

			// The long-period side is skipped unless dT3 is below L+2. For a spectrum built from a
			// series of at least two samples, L is less than twice the length, so LowPass's dT3 of
			// twice the length always skips it.
			if (dT3 < iSpectrumLength)
			{
				// With L = 1024, dT3 = 256 and dT4 = 512, N_3 = 4 and N_4 = 2. Bins 0 and 1 are
				// zeroed, bin 2 gets 0, bin 3 gets 0.707 and bin 4 keeps full weight.
				double N_3 = (iSpectrumLength - 2)/2 * 2.0/dT3;
				double N_4 = (iSpectrumLength - 2)/2 * 2.0/dT4;

				int N3 = (int)N_3;
				int N4 = (int)N_4;

				for (int n = 0; n < N4; ++n)
				{
					_spectrum[2*n] = 0.0;
					_spectrum[2*n+1] = 0.0;
				}

				for (int n = N4; n <= N3; ++n)
				{
					double dn = (double)n;
					// The cosine is 1 at N_3 and 0 at N_4; with no taper width the range is zeroed
					// instead.
					double dCoef = (N_3 > N_4) ? Math.Cos(HALF_PI * (dn - N_3) / (N_4 - N_3)) : 0.0;
					_spectrum[2*n] *= dCoef;
					_spectrum[2*n+1] *= dCoef;
				}
			}
		}

		/// <summary>
		/// Sets both upper periods to twice the series length, which leaves the long-period side
		/// open, so only the cosine cut between dT1 and dT2 applies. dT2 may not exceed that value,
		/// or BandPass throws.
		/// </summary>
		public void LowPass(double dT1, double dT2)
		{
			double dT4 = 2 * m_iTimeSeriesLength;

			BandPass(dT1, dT2, dT4, dT4);
		}

		/// <summary>
		/// Multiplies the two spectra bin by bin as complex numbers, which corresponds to circular
		/// convolution of the padded series; both must have the same L. The result gets a new array
		/// and keeps the shorter of the two series lengths.
		/// </summary>
		public static FFTSpectrum operator *(FFTSpectrum f1, FFTSpectrum f2)
		{
			int iSpectrumLength = f1._spectrum.Length;
			if (iSpectrumLength != f2._spectrum.Length)
				throw new Exception();

			if ( ! IsPowerOf2(iSpectrumLength - 2) )
				throw new Exception();

			FFTSpectrum fC = new FFTSpectrum();

			fC._spectrum = new double[iSpectrumLength];
			int m = (iSpectrumLength - 2) / 2;
			// Runs through n = L/2 inclusive so the Nyquist pair is multiplied too.
			for (int n = 0; n <= m; ++n)
			{
				int k = 2 * n;
				double ca = f1._spectrum[k];
				double cb = f1._spectrum[k + 1];
				double cc = f2._spectrum[k];
				double cd = f2._spectrum[k + 1];
				fC._spectrum[k] = ca * cc - cb * cd;
				fC._spectrum[k+1] = ca * cd + cc * cb;
			}

			fC.m_iTimeSeriesLength = (f1.m_iTimeSeriesLength < f2.m_iTimeSeriesLength) ? f1.m_iTimeSeriesLength : f2.m_iTimeSeriesLength;

			return fC;
		}

		/// <summary>
		/// Halves the value while it is above 2 and fails on the first odd quotient. For example,
		/// 12 gives 6 then 3 and returns false, while 8 gives 4 then 2 and returns true. Values
		/// below 2 return false.
		/// </summary>
		static bool IsPowerOf2(int i)
		{
			bool rc = true;
			if (i < 2)
				rc = false;
			else
				while (i > 2)
				{
					if (i % 2 > 0)
					{
						rc = false;
						break;
					}
					i /= 2;
				}
			return rc;
		}

		/// <summary>
		/// Undoes the constructor's steps in reverse order: reordering first, then the inverse
		/// transform.
		/// </summary>
		public double[] GetTimeSeries()
		{
			ReorderingInverse();
			FFTTransform(-1);

			int L = _spectrum.Length - 2;

			double[] timeSeries = new double[m_iTimeSeriesLength];

			// Scales by 2/L, 1/512 for L = 1024, and copies only the unpadded samples.
			double dScaler = 2.0 / (double)L;
			for (int i = 0; i < m_iTimeSeriesLength; ++i)
				timeSeries[i] = dScaler * _spectrum[i];

			// The spectrum is released, so no member that touches it, including a second call
			// here, can be used afterwards.
			_spectrum = null;

			return timeSeries;
		}

		/// <summary>
		/// Turns the complex FFT of L/2 packed pairs into the spectrum of the L real samples. Bin 0
		/// and bin L/2 come from the sum and difference of the first pair. The loop treats bins k-1
		/// and L/2-(k-1) together, starting with bins 1 and L/2-1, and rotates the twiddle factor
		/// by 2π/L on each step.
		/// </summary>
		void ReorderingForward()
		{
			int iLength = _spectrum.Length - 2;
			int m = iLength / 2;

			double dTemp = _spectrum[0];
			_spectrum[0] += _spectrum[1];
			_spectrum[iLength]   =  dTemp - _spectrum[1];
			_spectrum[1]         =  0.0;
			_spectrum[iLength+1] =  0.0;
			// Bin L/4 falls outside the loop's pairs and is handled here by negating its imaginary
			// part alone.
			_spectrum[m+1]      = -_spectrum[m+1];

			double theta = TWO_PI / (double)iLength;
			int j = m;
			double ur = 1.0;
			double ui = 0.0;
			double s = Math.Cos(theta);
			double dS = -Math.Sin(theta);

			for (int n = m/2, k = 2; k <= n; ++k)
			{
				double q = ur * s - ui * dS;
				ui = ur * dS + ui * s;
				ur = q;
				
				int i1 = 2 * j - 1; int i2 = 2 * k - 1;
				int i3 = 2 * j;     int i4 = 2 * k;
				
				double du1 = 0.5 * (_spectrum[i2 - 1] + _spectrum[i1 - 1]);
				double du2 = 0.5 * (_spectrum[i4 - 1] - _spectrum[i3 - 1]);
				double du3 = 0.5 * (-_spectrum[i2 - 1] + _spectrum[i1 - 1]);
				double du4 = 0.5 * (-_spectrum[i4 - 1] - _spectrum[i3 - 1]);
				
				dTemp = du3;
				du3 = du3 * ur + du4 * ui;
				du4 = du4 * ur - dTemp * ui;
				
				_spectrum[i2 - 1] = du1 - du4;	_spectrum[i4 - 1] = -du2 - du3;
				_spectrum[i1 - 1] = du1 + du4;	_spectrum[i3 - 1] = du2 - du3;
				
				--j;
			}
		}

		/// <summary>
		/// Folds the L/2+1 bins back into L/2 packed complex values so FFTTransform(-1) can run on
		/// them. The DC and Nyquist bins go into slots 0 and 1 as half their sum and half their
		/// difference, and the loop processes the same bin pairs as ReorderingForward.
		/// </summary>
		void ReorderingInverse()
		{
			int iLength = _spectrum.Length - 2;
			int m = iLength / 2;

			double dTemp = _spectrum[0];
			_spectrum[0] = 0.5 * (_spectrum[0] + _spectrum[iLength]);
			_spectrum[1] = 0.5 * (dTemp - _spectrum[iLength]);
			_spectrum[m+1] = -_spectrum[m+1];

			double theta = TWO_PI / iLength;
			int j = m;
			double ur = 1.0;
			double ui = 0.0;
			double s = Math.Cos(theta);
			double dS = -Math.Sin(theta);

			for (int n = m/2, k = 2; k <= n; ++k)
			{
				double q = ur * s - ui * dS;
				ui = ur * dS + ui * s;
				ur = q;
				
				int i1 = 2 * j - 1; int i2 = 2 * k - 1;
				int i3 = 2 * j;     int i4 = 2 * k;
				
				double du1 = 0.5 * (_spectrum[i2 - 1] + _spectrum[i1 - 1]);
				double du2 = 0.5 * (_spectrum[i4 - 1] - _spectrum[i3 - 1]);
				double du3 = 0.5 * (-_spectrum[i2 - 1] + _spectrum[i1 - 1]);
				double du4 = 0.5 * (-_spectrum[i4 - 1] - _spectrum[i3 - 1]);
				
				dTemp = du3;
				du3 = du3 * ur + du4 * ui;
				du4 = du4 * ur - dTemp * ui;
				
				_spectrum[i2 - 1] = du1 - du4;	_spectrum[i4 - 1] = -du2 - du3;
				_spectrum[i1 - 1] = du1 + du4;	_spectrum[i3 - 1] = du2 - du3;

				j--;
			}
		}

		// output[k] = sum over n of (input[n] * e^((2 pi i n k / N) iFlag))
		void FFTTransform(int iFlag)
		{
			// Only +1 and -1 are accepted; the sign enters the transform through theta below.
			if (iFlag != 1 && iFlag != -1)
				throw new Exception("FFTSpectrum.FFT: illegal argument");

			// The transform covers L doubles as L/2 complex values; the two trailing slots are not
			// touched.
			int iLength = _spectrum.Length - 2;

			// Do the rearrangement of the data so that the Fourier transform
			// can occur "in place."

			int i, j;
			// Bit-reversal permutation: j is the bit-reversed partner of i, both 1-based indexes
			// of real parts. Swapping only when i < j moves each pair exactly once.
			for (i = 1, j = 1; i <= iLength; i += 2)
			{
				int k;

				if (i < j)
				{
					double real = _spectrum[i-1];
					double imag = _spectrum[i];
					_spectrum[i-1] = _spectrum[j-1];
					_spectrum[i]   = _spectrum[j];
					_spectrum[j-1] = real;
					_spectrum[j]   = imag;
				}

				k = iLength / 2;

				while (k >= 2 && j > k)
				{
					j -= k;
					k /= 2;
				}

				j += k;
			}

			// Do the actual FFT.

			int m;
			// Butterfly passes with spans m = 2, 4, ... doubles, merging transforms of 1, 2, ...
			// complex values until a single transform of L/2 values remains.
			for (m = 2; m < iLength; m = 2*m)
			{
				double theta = TWO_PI / (iFlag * m);
				// wpr = -2 sin²(θ/2) and wpi = sin θ drive a recurrence that rotates (wr, wi) by θ
				// per step without calling Cos or Sin inside the loops.
				double wpr = Math.Sin(0.5 * theta);
				wpr = -2.0 * wpr * wpr;
				double wpi = Math.Sin(theta);
				double wr = 1.0;
				double wi = 0.0;

				for (i = 1; i <= m; i += 2)
				{
					for (j = i; j < iLength; j += 2*m)
					{
						int jm = j + m;
						double temp = wr * _spectrum[jm - 1] - wi * _spectrum[jm];
						double itemp = wr * _spectrum[jm] + wi * _spectrum[jm - 1];

						_spectrum[j-1 + m] = _spectrum[j-1] - temp;
						_spectrum[j + m]   = _spectrum[j] - itemp;
						_spectrum[j-1] += temp;
						_spectrum[j] += itemp;
					}

					double dTemp = wr;
					wr = wr * wpr - wi * wpi + wr;
					wi = wi * wpr + dTemp * wpi + wi;
				}
			}
		}
	}
}
