// Stand-in for the data analysis shared services contract UserChangedEventArgs (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public class UserChangedEventArgs : EventArgs
	{
		public UserChangedEventArgs(string userName, string password)
		{
			UserName = userName;
			Password = password;
		}

		public string UserName { get; private set; }

		public string Password { get; private set; }
	}
}
