// Stand-in for the CyvaVik framework services contract ILicense (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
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
