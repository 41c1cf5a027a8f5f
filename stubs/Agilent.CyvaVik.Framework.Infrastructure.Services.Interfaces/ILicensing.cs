// Stand-in for the CyvaVik framework services contract ILicensing (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface ILicensing
	{
		ILicense AcquireLicense(string feature, string version, string groupId);
		bool IsLicenseAcquired(string feature, string version);
		void Release(ILicense license);
		void ReleaseAll();
	}
}
