// Stand-in for the data analysis shared services contract ISignatureLevel (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface ISignatureLevel
	{
		int Level { get; }
		string Description { get; }
	}
}
