// Stand-in for the data analysis shared services contract ILicensing (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface ILicensing
	{
		ILicense AcquireLicense(string feature, string version, string groupId);
		bool IsLicenseAcquired(string feature, string version);
		void Release(ILicense license);
		void ReleaseAll();
	}
}
