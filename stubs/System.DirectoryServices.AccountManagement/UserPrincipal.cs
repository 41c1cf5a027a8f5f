// Stand-in for System.DirectoryServices.AccountManagement.UserPrincipal: the local account of the current process user.
using System;

namespace System.DirectoryServices.AccountManagement
{
	public class UserPrincipal
	{
		private UserPrincipal(string name)
		{
			Name = name;
			SamAccountName = name;
			DisplayName = name;
		}

		/// <summary>The account the current thread runs as.</summary>
		public static UserPrincipal Current
		{
			get { return new UserPrincipal(Environment.UserName); }
		}

		public string Name { get; private set; }

		/// <summary>The login name; for the local process user the same as Name.</summary>
		public string SamAccountName { get; private set; }

		public string DisplayName { get; private set; }

		/// <summary>Local accounts carry no expiration date here.</summary>
		public DateTime? AccountExpirationDate
		{
			get { return null; }
		}

		public bool IsAccountLockedOut()
		{
			return false;
		}
	}
}
