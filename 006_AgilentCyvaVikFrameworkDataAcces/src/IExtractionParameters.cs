/*
 * Extraction settings that serialize to a string and can shift their time values, optionally in a
 * given unit.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IExtractionParameters
	{
		string Serialize();
		void ShiftTimeValues(double delta);
		void ShiftTimeValues(double delta, TimeUnit timeUnit);
	}
}
