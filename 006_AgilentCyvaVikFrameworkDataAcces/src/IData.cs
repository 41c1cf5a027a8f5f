/*
 * Point data held as x and y value arrays. It can be cloned, shifted by a delta, and reduced by
 * other data.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IData : ICloneableData<IData>
	{
		double[] XValues { get; }
		double[] YValues { get; }
		void Shift(double delta);
		void Subtract(IData dataToSubtract);
	}
}
