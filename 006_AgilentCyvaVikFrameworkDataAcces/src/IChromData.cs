/*
 * Declares a chromatogram signal with its point data, signal name and x and y units. The signal
 * can be shifted by a delta, in a given or default time unit, and another chromatogram can be
 * subtracted from it.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IChromData : IShiftableData, ICloneableData<IChromData>
	{
		IData Data { get; }
		string SignalName { get; set; }
		XUnit XUnit { get; }
		string YUnit { get; }
		void Shift(double delta, TimeUnit timeUnit);
		void Shift(double delta);
		void Subtract(IChromData dataToSubtract);
	}
}
