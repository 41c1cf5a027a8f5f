using System;
using System.IO;

namespace AppSettingsCore
{
    /// <summary>
    /// Central table of every folder and file location; all fields are built once, when the class
    /// is first touched, from ProductNameService.ProductName.
    /// </summary>
    public static class AppPaths
    {
        /// <summary>
        /// Machine-wide data shared by all users; CreateFolders grants the built-in Users group
        /// modify rights here so non-admin users can save common settings.
        /// </summary>
        public static readonly string CommonAppPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            ProductNameService.ProductName);

        /// <summary>
        /// Per-user folder; no access change is made here because the user already owns it.
        /// </summary>
        public static readonly string UserAppPath =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                ProductNameService.ProductName);

        public static readonly string CommonDocPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) is string d && d.Length > 0 ? d : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), // Mono has no CommonDocuments
            ProductNameService.ProductName);

        public static readonly string MethodPath = Path.Combine(CommonDocPath, "Methods");

        /// <summary>
        /// Despite the ".m" suffix this is a directory, and the method files below live in a
        /// subfolder named after the product.
        /// </summary>
        public static readonly string CurrentMethodPath = Path.Combine(MethodPath, "current.m");
        public static readonly string CurrentMethodProductPath = Path.Combine(CurrentMethodPath, ProductNameService.ProductName);
        public static readonly string IntegratorParameterListFileName = Path.Combine(CurrentMethodProductPath, "IntegratorParameterList.tsv");
        public static readonly string LibraryListFileName = Path.Combine(CurrentMethodProductPath, "LibraryList.tsv");
        public static readonly string LineupParametersListFileName = Path.Combine(CurrentMethodProductPath, "LineupParametersList.tsv");
        public static readonly string RiCalFileName = Path.Combine(CurrentMethodProductPath, "RiCal.csv");
        /// <summary>
        /// The current method's settings, loaded and saved by AppSettingsService alongside the user
        /// and common files.
        /// </summary>
        public static readonly string CurrentMethodFileName = Path.Combine(CurrentMethodProductPath, "Settings.xml");
        
        /// <summary>
        /// Lives under a "Settings" subfolder, which CreateFolders makes before any save so
        /// StreamWriter finds its directory.
        /// </summary>
        public static readonly string CommonSettingsFileName = Path.Combine(CommonAppPath, "Settings", "CommonSettings.xml");
        public static readonly string UserSettingsFileName = Path.Combine(UserAppPath, "Settings", "UserSettings.xml");

        public static readonly string WellKnownCompoundsFileName = Path.Combine(CurrentMethodProductPath, "WellKnownCompounds.tsv");
        public static readonly string WellKnownGroupsFileName = Path.Combine(CurrentMethodProductPath, "WellKnownGroups.tsv");

        public static readonly string AlkanesFileName = Path.Combine(CurrentMethodProductPath, "Alkanes.tsv");

        public static readonly string DefaultLicenseFolder = Path.Combine(CommonDocPath, "License");
        public static readonly string DefaultReportTemplatePath = Path.Combine(CommonDocPath, "Report Templates");
        public static readonly string DefaultExportTemplatePath = Path.Combine(CommonDocPath, "Export Templates");
    }
}
