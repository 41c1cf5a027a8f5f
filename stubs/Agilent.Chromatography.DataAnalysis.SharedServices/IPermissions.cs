// Stand-in for the data analysis shared services contract IPermissions (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IPermissions
	{
		bool this[string key] { get; }
	}
}
