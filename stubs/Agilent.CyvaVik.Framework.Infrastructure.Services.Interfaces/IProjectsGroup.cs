// Stand-in for the CyvaVik framework services contract IProjectsGroup (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface IProjectsGroup : IDisposable
	{
		string Description { get; }
		IEnumerable<IProjectsGroup> Groups { get; }
		int Id { get; }
		string Name { get; }
		IEnumerable<IProject> Projects { get; }
	}
}
