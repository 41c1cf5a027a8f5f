// Stand-in for the data analysis shared services contract IServices (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IServices : IDisposable
	{
		IApplication Application { get; }
		ICollection<string> AssignedRoles { get; }
		IAuthentication Authentication { get; }
		IProject CurrentProject { get; }
		IUser CurrentUser { get; }
		bool IsConnected { get; }
		int UserAutoLockTimeMinutes { get; }
		ILicensing Licensing { get; }
		ILog Log { get; }
		IPermissions Permissions { get; }
		IProjectsGroup RootProjectsGroup { get; }
		bool MustResetUserSettings { get; set; }
		event EventHandler<UserChangedEventArgs> UserChangedEvent;
		void CloseConnection();
		void EstablishConnection();
		void EstablishConnection(string userName, string domain, string password, string id);
		void EstablishConnection(string[] parameters);
		void ChangeUser(string newUserName, string newUserPassword);
		void ResetUserSettings();
		void RegisterLogFile(string id, string path);
		void SetCurrentProject(int projectId);
		UnlockUserInterfaceRequestResult TryUnlockUserInterface(string userName, string password);
	}
}
