// Stand-in for the CyvaVik framework storage GenericFileAttributes flags.
using System;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	[Flags]
	public enum GenericFileAttributes
	{
		None = 0,
		Hidden = 1,
		ReadOnly = 2,
		System = 4
	}
}
