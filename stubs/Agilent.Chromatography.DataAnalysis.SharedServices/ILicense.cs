// Stand-in for the data analysis shared services contract ILicense (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface ILicense
	{
		int ExpirationDays { get; }
		string Feature { get; }
		bool IsDemo { get; }
		bool IsTrial { get; }
		string Version { get; }
	}
}
