/*
 * Holds the one process-wide settings object, split into a per-user section, a section shared
 * across users and the current method's section. The static constructor prepares folders and
 * renames the default method through AppSettingsService, then either fills the three sections with
 * plain defaults in design mode or loads each one through the service. It then publishes the
 * object as GenericAppSettings.Instance. Load refreshes all three sections, LoadMethod refreshes
 * only the method section, and Save writes all three back together. A small extension picks the
 * FID or TIC zoom range for a chromatogram type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using AppSettingsCore;
using AppSettingsCore.PropertySorter;
using BrilaTro.Data;
using BrilaTro.Utils;

namespace BrilaTro
{
    [TypeConverter(typeof(PropertySorter))]
    public class AppSettings : IAppSettings
    {
        public UserSettings User { get; set; }        // user session file, once per system user
        public CommonSettings Common { get; set; }    // common settings used across users
        public MethodSettings CurrentMethod { get; set; }

        public static bool IsMassHunterWorkstationInstalled = false;

        /// <summary>
        /// Runs once, before the first use of the class; folder creation and the rename are done
        /// before any section is loaded.
        /// </summary>
        static AppSettings()
        {
            var service = new AppSettingsService();
            service.CreateFolders();
            service.RenameDefaultMethodToCurrentMethod();

            Instance = new AppSettings();

            // In design mode nothing is loaded through the service, so each section is just a
            // freshly constructed object with its initializer defaults.
            if (Designing.IsInDesignMode)
            {
                Instance.User = new UserSettings();
                Instance.Common = new CommonSettings();
                Instance.CurrentMethod = new MethodSettings();
            }
            else
            {
                Instance.Load();
            }
            // Assigned only after the sections are filled, so GenericAppSettings never sees an
            // instance with null sections.
            GenericAppSettings.Instance = Instance;
        }

        //IAppSettings Members

        public static AppSettings Instance { get; }

        /// <summary>
        /// These interface members return the same objects as User, Common and CurrentMethod, so
        /// replacing a section through Load or LoadMethod also changes what they return.
        /// </summary>
        public ICommonSettings CommonSettings => Common;
        public IUserSettings UserSettings => User;
        public IMethodSettings CurrentMethodSettings => CurrentMethod;

        // Save current in memory settings to appsettings.json

        public void Save()
        {
            AppSettingsService.Save(User, Common, CurrentMethod);
        }

        /// <summary>
        /// Replaces only CurrentMethod; User and Common keep their in-memory values, including
        /// unsaved changes.
        /// </summary>
        public void LoadMethod()
        {
            var service = new AppSettingsService();
            CurrentMethod = service.LoadMethodSettings<MethodSettings>();
            GC.Collect();
        }

        // Load current appsettings.json

        public void Load()
        {
            var service = new AppSettingsService();
            User = service.LoadUserSettings<UserSettings>();
            Common = service.LoadCommonSettings<CommonSettings>();
            CurrentMethod = service.LoadMethodSettings<MethodSettings>();
            GC.Collect();
        }
    }

    /// <summary>
    /// Extension methods to help with zoom settings
    /// </summary>
    public static class ZoomSettingsExtensions
    {
        /// <summary>
        /// Any chromatogram type other than FID or TIC falls through the switch and returns null,
        /// so callers must handle a null range.
        /// </summary>
        public static ZoomRange GetZoomRange(this ZoomSettings settings, ChromatogramType type)
        {
            switch (type)
            {
                case ChromatogramType.FID:
                    return settings.FidZoomRange;

                case ChromatogramType.TIC:
                    return settings.TicZoomRange;
            }
            return null;
        }
    }
}
