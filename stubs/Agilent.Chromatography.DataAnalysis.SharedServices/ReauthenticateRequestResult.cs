// Stand-in for the data analysis shared services contract ReauthenticateRequestResult (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public enum ReauthenticateRequestResult
	{
		Unknown,
		Success,
		Failed,
		Cancelled
	}
}
