using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Agilent.CyvaVik.SharedServices;
using Agilent.CyvaVik.SharedServices.Security;
namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Controls permissions for features used in BioConfirm Software
	/// </summary>
	public class ProjectPermissions
	{
        /// <summary>
        /// Name of the permission definitions file.
        /// </summary>
        public const string BioConfirmPermissionsFileName = "BioConfirmPermissions.XML";
        
        /// <summary>
        /// Both caches are null until Update or DisablePermissions runs. Until then, regular keys
        /// give false in compliance mode.
        /// </summary>
        private Dictionary<string, bool> m_permissionStatus;
        private Dictionary<string, bool> m_projectPermissionStatus;
        
        private static ProjectPermissions s_instance;
        private static string s_applicationKey;
        /// <summary>
		/// List of permission names
		/// </summary>
		private static List<string> s_permissionNames;
        private static List<string> s_projectPermissionKeys;
		/// <summary>
        /// Key/Value pairs of ApplicationKeys / permission names
        /// KEY - ApplicationKey, VALUE - PermissionName
		/// </summary>
        private static Dictionary<string, string> s_permissionKeys;

		/// <summary>
		/// Definitions load once, before any static member is first used.
		/// </summary>
		static ProjectPermissions()
		{
			InitializePermissionDefinitions();
		}
		private ProjectPermissions()
		{            
		}
        /// <summary>
        /// Provide singleton - create an instance if needed. 
        /// </summary>
		public static ProjectPermissions Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new ProjectPermissions();
				}
				return s_instance;
			}
		}
        /// <summary>
        /// Updates the project permission status cache from repository. 
        /// </summary>
        public void Update(Connection connection, Project project)
        {
            // Regular permissions are tied to the application found by key. Project permissions
            // below use a null application.
            Application app = connection.Applications.Find (s_applicationKey);

            // regular permssions
            m_permissionStatus = new Dictionary<string, bool>();
			foreach (string permName in s_permissionNames)
			{
				Permission perm = new Permission(app, permName);
				bool allowed = project.DoesUserHavePermissions(perm);
				m_permissionStatus.Add(perm.Name, allowed);
			}
            // project permssions
            m_projectPermissionStatus = new Dictionary<string, bool>();
            foreach (string projPermName in s_projectPermissionKeys)
			{
				Permission perm = new Permission((Application)null, projPermName);
				bool allowed = project.DoesUserHavePermissions(perm);
				m_projectPermissionStatus.Add(projPermName, allowed);
			}
                       
            
        }
        /// <summary>
        /// Check if the operation is allowed based on the specified project and it's permissions. 
        /// </summary>
        /// <param name="permissionKey">Name of the operation for which permission is/is not
        /// available.</param>
        /// <returns>true if operation is allowed, false otherwise.</returns>
        /// <remarks>This should be called only after updating the permissions cache by calling Update.</remarks>
        public bool Allowed(string permissionKey)
        {
            // Outside compliance mode every key is allowed without lookup, even undefined ones.
            bool allowed = !AppFeatureConfig.IsCompliant();

            if (!allowed)
            {
                // In compliance mode an undefined key throws rather than returning false.
                if (!s_permissionKeys.ContainsKey(permissionKey) && !s_projectPermissionKeys.Contains(permissionKey))
                {
                    throw new ApplicationException("Permission '" + permissionKey + "' is not defined");
                }
                // A key present in both sets is treated as a project permission.
                if (s_projectPermissionKeys.Contains(permissionKey))
                { 
                    // project permission check
                    allowed = m_projectPermissionStatus != null && m_projectPermissionStatus[permissionKey];
                }
                else
                {  // regular permission
                    string name = s_permissionKeys[permissionKey];
                    // Regular keys map from AppKey to permission name, and the cache is keyed by
                    // name. A missing cache or name gives false.
                    allowed = (m_permissionStatus != null && m_permissionStatus.ContainsKey(name)) ? m_permissionStatus[name] : false;

                }
            }

            return allowed;            
        }
		/// <summary>
		/// Check if the operation is allowed based on the specified
		/// project and it's permissions.
		/// </summary>
		/// <param name="connection">Connection to LIMS</param>
		/// <param name="permissionKey">Name of the operation for which permission is/is not 
		/// available.</param>
		/// <returns>true if operation is allowed, false otherwise.</returns>
		/// <remarks>This is a convenience function to do the above two operations. For better
		/// performance use the Update and Allowed pair of functions.</remarks>
		public static bool Allowed(Connection connection, string permissionKey)
		{
			// Each call asks the repository directly, checking against the root project instead of
			// a given one.
			bool allowed = !AppFeatureConfig.IsCompliant();

			if (!allowed)
			{
				if (!s_permissionKeys.ContainsKey(permissionKey) && !s_projectPermissionKeys.Contains(permissionKey))
				{
					throw new ApplicationException("Permission '" + permissionKey + "' is not defined");
				}
				// get the app to lookup the Permission object.
			    Permission permission = null;
                if (s_projectPermissionKeys.Contains(permissionKey))
                {
                    permission = new Permission((Application)null, permissionKey);
                }
                else
                {
                    string name = s_permissionKeys[permissionKey];
                    Application app = connection.Applications.Find(s_applicationKey);

                    permission = new Permission(app, name);
                }

				// get the project from the Root
				Project root = connection.Projects.Root;

				// check for the permission
				allowed = root.DoesUserHavePermissions(permission);
			}

			return allowed;
		}				
		/// <summary>
		/// Name of the application as registered with LIMS and in the XML definition file. 
		/// </summary>
		public static string ApplicationName
		{
			get
			{
				return s_applicationKey;
			}
		}

		/// <summary>
        /// Initializes all the permission definitions to be used in the applications.
		/// </summary>
		/// <remarks>All XML repository ApplicationKeys should be collected here and
		/// converted into Permission objects.</remarks>
		private static void InitializePermissionDefinitions()
		{
            // In other builds the static lists and application key stay null.
            if (!AppFeatureConfig.IsBioconfirm() && !AppFeatureConfig.IsSequenceManager())
                return;

            // Load the XML definitions from a file.
            XDocument definitions;
			// The resource name must match the embedded file's namespace path.
			using (Stream stream = typeof(ProjectPermissions).Assembly.GetManifestResourceStream(
                "Agilent.MassSpectrometry.DataAnalysis.Permissions.BioConfirmPermissions.xml"))
			{
				definitions = XDocument.Load(stream);
			}
            // Only the first Application element is used. First throws if there is none.
            XElement rootElement = definitions.Descendants("Application").First();


			s_applicationKey = rootElement.Attribute("Key").Value;
            // Permission elements without Name are skipped. The remaining ones must also carry
            // AppKey.
            var permissions = from permission in rootElement.Descendants("Permission")
                              where permission.Attribute("Name") != null
                              select new { Name = permission.Attribute("Name").Value, AppKey = permission.Attribute("AppKey").Value };
            s_permissionNames = new List<string>();
            s_permissionKeys = new Dictionary<string, string>();
            foreach (var elem in permissions)
            {
                // Entries are keyed by AppKey, so a repeated AppKey makes Add throw during type
                // initialization.
                s_permissionKeys.Add(elem.AppKey, elem.Name);
                s_permissionNames.Add(elem.Name);
            }

            var projectpermissions = from permission in rootElement.Descendants("ProjectPermission")
                              where permission.Attribute("Key") != null
                              select permission.Attribute("Key").Value;
            s_projectPermissionKeys = new List<string>();
            // Project permission keys keep document order, and duplicates are kept.
            s_projectPermissionKeys.AddRange(projectpermissions);
		}

        /// <summary>
        /// Sets every defined permission to false, so Allowed denies all of them in compliance mode
        /// without asking the repository.
        /// </summary>
        public void DisablePermissions(Connection connection)
        {
            Application app = connection.Applications.Find(s_applicationKey);

            m_permissionStatus = new Dictionary<string, bool>();
            foreach (string permName in s_permissionNames)
            {
                Permission perm = new Permission(app, permName);
                m_permissionStatus.Add(perm.Name, false);
            }

            m_projectPermissionStatus = new Dictionary<string, bool>();
            foreach (string projPermName in s_projectPermissionKeys)
            {
                Permission perm = new Permission((Application)null, projPermName);
                m_projectPermissionStatus.Add(projPermName, false);
            }


        }
    }
}
