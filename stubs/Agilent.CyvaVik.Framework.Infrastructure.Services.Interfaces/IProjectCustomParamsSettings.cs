// Stand-in for the CyvaVik framework services contract IProjectCustomParamsSettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	/// <summary>A custom parameter defined for samples or compounds of a project.</summary>
	public interface IProjectCustomParamsSettings
	{
		string Name { get; }
	}
}
