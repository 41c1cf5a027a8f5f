/*
 * Settings shared across users, grouped into sub-objects that each have an initializer, so a newly
 * constructed instance has no null section. FirstUseDate defaults to the local time at which the
 * instance is constructed.
 */
using System;
using AppSettingsCore;
using ICommonSettings = AppSettingsCore.ICommonSettings;

namespace BrilaTro.Data
{
    public class CommonSettings: ICommonSettings
    {
        public ZoomSettings ZoomSettings { get; set; } = new ZoomSettings();
        public SampleSettings SampleSettings { get; set; } = new SampleSettings();
        public UserInterfaceSettings UserInterfaceSettings { get; set; } = new UserInterfaceSettings();
        public ComputingSettings ComputingSettings { get; set; } = new ComputingSettings();
        public string LicenseFolder { get; set; } = AppPaths.DefaultLicenseFolder;
        public DateTime FirstUseDate { get; set; } = DateTime.Now;
        public UrlTemplateSettings UrlTemplateSettings { get; set; } = new UrlTemplateSettings();
        public LoadMethodItems LoadMethodItems { get; set; } = new LoadMethodItems();
    }
}
