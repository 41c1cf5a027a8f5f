// Stand-in for the data analysis shared services contract IAuthentication (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IAuthentication
	{
		Uri ConnectionUri { get; set; }
		bool IsAuthenticated { get; }
		bool IsDomainRequired { get; }
		bool IsLogOnRequired { get; }
		bool IsSingleSignOnEnabled { get; }
		void Authenticate(string user, string password);
		void Authenticate(string user, string domain, string password);
		void Authenticate(string token);
		void Authenticate();
		bool CheckAuthentication(string user, string domain, string password);
	}
}
