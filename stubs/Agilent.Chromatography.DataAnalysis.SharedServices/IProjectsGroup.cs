// Stand-in for the data analysis shared services contract IProjectsGroup (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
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
