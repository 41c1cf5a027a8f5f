// Stand-in for the CyvaVik framework services contract UserChangedEventArgs (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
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
