// Stand-in for the CyvaVik framework services contract IServices (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface IServices : IDisposable
	{
		IApplication Application { get; }
		ICollection<string> AssignedRoles { get; }
		IAuthentication Authentication { get; }
		IProject CurrentProject { get; }
		IUser CurrentUser { get; }
		IStorageProvider StorageProvider { get; }
		bool IsConnected { get; }
		int UserAutoLockTimeMinutes { get; }
		ILicensing Licensing { get; }
		ILog Log { get; }
		IPermissions Permissions { get; }
		IProjectsGroup RootProjectsGroup { get; }
		bool MustResetUserSettings { get; set; }
		void CloseConnection();
		void EstablishConnection();
		void EstablishConnection(string userName, string domain, string password, string id);
		void EstablishConnection(string[] parameters);
		string[] GetConnectionParameters();
		void EstablishConnection(string serverUri, string userToken, int? projectId);
		void ChangeUser(string newUserName, string newUserPassword);
		AuthenticationCheckResult CheckAuthentication(string userName, string password);
		AuthenticationCheckResult CheckAuthentication(string userName, string domain, string password);
		void ResetUserSettings();
		void RegisterLogFile(string id, string path);
		void SetCurrentProject(int projectId);
		ReauthenticateRequestResult Reauthenticate(string userName, string password, string permissionToCheck, Func<string, bool> checkAdditionalConditionsFunc);
		event EventHandler<UserChangedEventArgs> UserChangedEvent;
	}
}
