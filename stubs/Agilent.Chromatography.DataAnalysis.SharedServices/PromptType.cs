// Stand-in for the data analysis shared services contract PromptType (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public enum PromptType
	{
		None,
		PromptForReason,
		PromptForReasonOnlyIfNoneSelected
	}
}
