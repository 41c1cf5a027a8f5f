/*
 * IData described by a start, XMin, and a step, XStep. It declares the y values, Shift and
 * Subtract again and adds its own typed Clone.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IEquidistantData : IData, ICloneableData<IEquidistantData>
	{
		double XMin { get; }
		double XStep { get; }
		double[] YValues { get; }
		void Shift(double delta);
		void Subtract(IData dataToSubtract);
	}
}
