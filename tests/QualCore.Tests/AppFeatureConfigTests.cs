using System;
using System.IO;
using Agilent.CyvaVik.SharedServices;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>
    /// Feature switches, permissions and customer-home paths. They share the
    /// process-wide feature configuration, so they stay in one class (run one after the other).
    /// </summary>
    public class AppFeatureConfigTests
    {
        [Fact]
        public void KeyExpressions_CombineKeysWithAndOrNotAndParentheses()
        {
            AppFeatureConfig.Clear();
            IAppFeatureConfig config = AppFeatureConfig.Configuration;
            config.SetKeyState(AppFeatureConfig.Key_GcSep, true);
            config.SetKeyState(AppFeatureConfig.Key_LcSep, false);
            config.SetKeyState(AppFeatureConfig.Key_UvData, false);

            Assert.True(config.IsApplicable("GcSep & !LcSep"));
            Assert.False(config.IsApplicable("LcSep | UvData"));
            Assert.True(config.IsApplicable("LcSep | UvData | GcSep"));
            Assert.False(config.IsApplicable("(LcSep | GcSep) & !GcSep"));
            Assert.True(config.IsApplicable(""));
            Assert.Equal("!lcsep & gcsep", config.KeyString(config.KeyCode("GcSep & !LcSep")));
            Assert.Throws<ArgumentException>(() => config.IsApplicable("GcSep &"));
        }

        [Fact]
        public void OrKey_WithNegatedMember_FollowsTheNegation()
        {
            AppFeatureConfig.Clear();
            IAppFeatureConfig config = AppFeatureConfig.Configuration;
            config.AddKey("MyApp", false);   // the first application key: bits 253 and 254
            config.SetKeyState(AppFeatureConfig.Key_LcSep, false);
            config.AddOrKey("NotMyAppOrLc", new[] { "!MyApp", AppFeatureConfig.Key_LcSep });

            Assert.True(config.IsApplicable("NotMyAppOrLc"));
            Assert.False(config.IsApplicable("!NotMyAppOrLc"));
            config.SetKeyState("MyApp", true);
            Assert.False(config.IsApplicable("NotMyAppOrLc"));
            Assert.True(config.IsApplicable("!NotMyAppOrLc"));
            AppFeatureConfig.Clear();
        }

        [Fact]
        public void Permissions_AreOpenOutsideComplianceAndAskTheRepositoryInside()
        {
            AppFeatureConfig.Clear();
            AppFeatureConfig.Configuration.SetKeyState(AppFeatureConfig.Key_BioConfirmApp, true);
            var connection = new Connection();

            Assert.False(AppFeatureConfig.IsCompliant());
            Assert.True(ProjectPermissions.Allowed(connection, "SaveMethod"));

            AppFeatureConfig.Configuration.SetKeyState(AppFeatureConfig.Key_Compliant, true);
            ProjectPermissions.Instance.Update(connection, connection.Projects.Root);
            // The repository stand-in grants nothing, so a defined key is refused and an undefined one is an error.
            Assert.False(ProjectPermissions.Instance.Allowed("SaveMethod"));
            Assert.False(ProjectPermissions.Instance.Allowed("EditSequence"));
            Assert.Throws<ApplicationException>(() => ProjectPermissions.Instance.Allowed("NoSuchKey"));
            Assert.Equal("BioConfirm", ProjectPermissions.ApplicationName);
            AppFeatureConfig.Clear();
        }

        [Fact]
        public void CustomerHome_WithoutRegistry_IsTheProgramFolder_AndGenericPathsRoundTrip()
        {
            AppFeatureConfig.Clear();
            string home = CoreUtilities.GetCustomerHomePath();
            Assert.True(Directory.Exists(home), home);

            string absolute = CoreUtilities.ConvertGenericPathToAbsolutePath(@"#CUSTOMERHOME#\Data\run1.d");
            Assert.StartsWith(home, absolute);
            Assert.Equal(@"#CUSTOMERHOME#" + absolute.Substring(home.Length), CoreUtilities.ConvertAbsolutePathToGenericPath(absolute));
        }

        [Fact]
        public void MethodPaths_InsideADataFolderAreDataMethods()
        {
            Assert.True(CoreUtilities.IsDataDirMethod(@"D:\Data\run1.d\DA Method\Qual.m"));
            Assert.True(CoreUtilities.IsDataDirMethod("/data/run1.D/DaMethod/Qual.m/"));
            Assert.False(CoreUtilities.IsDataDirMethod(@"D:\Methods\Qual.m"));
            var ex = Assert.Throws<ArgumentException>(() => CoreUtilities.IsDataDirMethod(@"D:\Methods\Qual"));
            Assert.Equal("Invalid method path format", ex.Message);
        }
    }
}
