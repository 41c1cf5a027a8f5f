/*
 * Checks settings files that live at the program's AppPaths locations and are shared across tests,
 * so the collection makes these tests run one after another. The first test saves values, clears
 * one, loads and expects all three files back. The method-list test deletes its files first so
 * each list starts from its defaults, then writes changes and reads them again.
 */
using System;
using System.IO;
using System.Linq;
using AppSettingsCore;
using Xunit;

namespace BrilaTro.Tests
{
    /// <summary>
    /// The settings files live where the program keeps them (AppPaths); these tests change them,
    /// so they run one after another.
    /// </summary>
    [Collection("settings files")]
    public class SettingsTests
    {
        [Fact]
        public void ApplicationAndMethodSettingsAreSavedAndReadBack()
        {
            var settings = AppSettings.Instance; // creates the folders and loads the three files
            // The program's settings object and the generic instance are expected to be the same
            // object.
            Assert.Same(settings, GenericAppSettings.Instance);
            // A GUID in the method name keeps a value left from an earlier run from passing the
            // test.
            var name = "method " + Guid.NewGuid().ToString("N");
            settings.CurrentMethod.MethodName = name;
            settings.Common.ZoomSettings.PeakWindow = 0.125;
            settings.User.BatchName = "batch " + name;
            settings.Save();

            // Cleared after Save so the value asserted afterwards can only come from Load.
            settings.CurrentMethod.MethodName = null;
            settings.Load();

            Assert.Equal(name, settings.CurrentMethod.MethodName);
            Assert.Equal(0.125, settings.Common.ZoomSettings.PeakWindow);
            Assert.Equal("batch " + name, settings.User.BatchName);
            Assert.True(File.Exists(AppPaths.CurrentMethodFileName));
            Assert.True(File.Exists(AppPaths.UserSettingsFileName));
            Assert.True(File.Exists(AppPaths.CommonSettingsFileName));
            // Lookups by chromatogram type return the same objects as the named properties, not
            // copies.
            Assert.Same(settings.Common.ZoomSettings.TicZoomRange, settings.Common.ZoomSettings.GetZoomRange(ChromatogramType.TotalIonCurrent));
            Assert.Same(settings.CurrentMethod.FidPeakFilter, settings.CurrentMethod.GetPeakFilter(ChromatogramType.Fid));
        }

        [Fact]
        public void AnUnreadableSettingsFileGivesDefaults()
        {
            using (var folder = new TempFolder())
            {
                File.WriteAllText(folder.File("broken.xml"), "<UserSettings><BatchName>");
                // A cut-off XML file and a missing file both give a default object with a null
                // BatchName instead of throwing.
                Assert.Null(ObjectXml.ReadFromXmlFile<Data.UserSettings>(folder.File("broken.xml")).BatchName);
                Assert.Null(ObjectXml.ReadFromXmlFile<Data.UserSettings>(folder.File("missing.xml")).BatchName);
            }
        }

        [Fact]
        public void MethodListsAreWrittenAndReadWithTheirDefaults()
        {
            new AppSettingsService().CreateFolders();
            // Deleting the files makes each FromFile start from its defaults.
            foreach (var file in new[] { AppPaths.IntegratorParameterListFileName, AppPaths.LibraryListFileName, AppPaths.LineupParametersListFileName })
                File.Delete(file);

            // Without files each list starts with its defaults.
            var integrators = IntegratorDefinitionList.FromFile();
            // The defaults are one FID and one TIC integrator, one library and two lineup
            // parameter sets.
            Assert.Equal(new[] { ChromatogramType.FID, ChromatogramType.TIC }, integrators.Select(i => i.ChromatogramType).OrderBy(t => t).ToArray());
            var libraries = LibraryDefinitionList.FromFile();
            Assert.Single(libraries);
            var lineups = LineupParametersList.FromFile();
            Assert.Equal(2, lineups.Count);

            integrators.Single(i => i.ChromatogramType == ChromatogramType.TIC).Threshold = 11;
            integrators.WriteToFile();
            libraries[0].MsMatch = 77;
            libraries.WriteToFile();
            lineups[1].MinDeltaRetentionTime = 0.25;
            lineups.WriteToFile();

            Assert.Equal(11, IntegratorDefinitionList.FromFile().Single(i => i.ChromatogramType == ChromatogramType.TIC).Threshold);
            // ForChromatogramType reads through a cache; RefreshCache comes first so the threshold
            // written above is seen.
            IntegratorDefinitionList.RefreshCache();
            // The lookup by TotalIonCurrent finds the definition saved as TIC.
            Assert.Equal(11, IntegratorDefinitionList.ForChromatogramType(ChromatogramType.TotalIonCurrent).Single().Threshold);
            Assert.Single(IntegratorDefinitionList.ForChromatogramType(ChromatogramType.FlameIonizationDetector));
            Assert.Equal(77, LibraryDefinitionList.FromFile().Single().MsMatch);
            Assert.Equal(0.25, LineupParametersList.FromFile()[1].MinDeltaRetentionTime);
        }
    }
}
