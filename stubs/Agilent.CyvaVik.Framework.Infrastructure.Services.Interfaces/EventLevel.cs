// Stand-in for the CyvaVik framework services contract EventLevel (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public enum EventLevel
	{
		Information,
		Warning,
		Error
	}
}
