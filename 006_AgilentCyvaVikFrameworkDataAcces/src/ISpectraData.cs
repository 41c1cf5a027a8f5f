/*
 * A set of spectra held as a sequence of ISpectrumData that can be set. It can be cloned, report
 * its data point count, and be shifted in time.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ISpectraData
	{
		IEnumerable<ISpectrumData> Data { get; set; }
		ISpectraData Clone();
		int CountDataPoints();
		void Shift(double delta);
		void Shift(double delta, TimeUnit timeUnit);
	}
}
