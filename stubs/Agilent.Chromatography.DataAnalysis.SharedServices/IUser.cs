// Stand-in for the data analysis shared services contract IUser (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IUser
	{
		string Domain { get; }
		string DomainAndName { get; }
		string FullName { get; }
		bool IsExpired { get; }
		string PrintableName { get; }
		int UserId { get; }
		string UserName { get; }
		DateTime UtcExpirationTime { get; }
	}
}
