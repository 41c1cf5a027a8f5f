namespace AppSettingsCore
{
    /// <summary>
    /// One instance is shared through GenericAppSettings.Instance.
    /// </summary>
    public interface IAppSettings
    {
        ICommonSettings CommonSettings { get; }
        IUserSettings UserSettings { get; }
        IMethodSettings CurrentMethodSettings { get; }

        void Save();
    }

    public interface ICommonSettings
    {
        string LicenseFolder { get; set; }
        System.DateTime FirstUseDate { get; set; }
    }

    public interface IMethodSettings
    {
        GridDictionary Grids { get; }
    }

    public interface IUserSettings
    {
        RectDictionary FormRectangles { get; }
    }
}
