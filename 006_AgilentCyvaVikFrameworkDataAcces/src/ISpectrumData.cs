/*
 * One spectrum: its point data, name, description, an optional time with its unit, and its x and y
 * units. It can be cloned and shifted by a delta in a given or default time unit.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ISpectrumData : IShiftableData
	{
		IData Data { get; }
		string Description { get; set; }
		string Name { get; set; }
		double? Time { get; }
		TimeUnit TimeUnit { get; set; }
		XUnit XUnit { get; }
		string YUnit { get; }
		ISpectrumData Clone();
		void Shift(double delta, TimeUnit timeUnit);
		void Shift(double delta);
	}
}
