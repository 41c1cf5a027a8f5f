namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ISpectraData
	{
		IEnumerable<ISpectrumData> Data { get; set; }
		string SpectraDescription { get; set; }
		string SpectraName { get; set; }
		ISpectraData Clone();
		int CountDataPoints();
		ISpectrumData GetSpectrum(double time);
		ISpectrumData GetSpectrum(double time, TimeUnit timeUnit);
		ISpectrumData GetSpectrum(SpectrumExtractionParameters spectrumExtractionParameters);
		void Shift(double delta);
		void Shift(double delta, TimeUnit timeUnit);
	}
}
