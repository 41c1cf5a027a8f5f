// Stand-in for the data analysis shared services contract IProjectCustomParamsSettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	/// <summary>A custom parameter defined for samples or compounds of a project.</summary>
	public interface IProjectCustomParamsSettings
	{
		string Name { get; }
	}
}
