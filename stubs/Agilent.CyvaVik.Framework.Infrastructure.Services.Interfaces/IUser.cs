// Stand-in for the CyvaVik framework services contract IUser (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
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
