using System;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Parameter holding a line style; ColorValue, PatternValue and WeightValue read from Value.
	/// </summary>
	public interface ILineDefinitionParameter : IParameter
	{
		// very, very strange to have a setter on the Value property, but there's an existing need to set the
		// member directly in the Result plotting code (XYGridResult)
		new ILineDefinition Value { get; set; }
		/// <summary>
		/// DefaultValue is kept apart from Value so the setting can be reset.
		/// </summary>
		ILineDefinition DefaultValue { get; set; }
		Boolean Equals(ILineDefinitionParameter other);
        new ILineDefinitionParameter Clone();
		System.Drawing.Color ColorValue { get; }
		LinePattern PatternValue { get; }
		Double WeightValue { get; }
	}
}
