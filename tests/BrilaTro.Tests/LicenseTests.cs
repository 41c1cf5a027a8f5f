/*
 * Checks LicenseChecker's three ways to allow loading: the grace time after first use, data older
 * than thirty days, and a licensed serial number. MayLoad joins them with or, so a test expecting
 * a refusal must fail all three. The second constructor argument is the first-use time, and the
 * folder is where the checker keeps its files.
 */
using System;
using System.IO;
using Licensing;
using Xunit;

namespace BrilaTro.Tests
{
    public class LicenseTests
    {
        // The gate the analysis (013) puts before loading a sample's traces.
        static bool MayLoad(LicenseChecker checker, DateTime acquired, string serial) =>
            checker.IsInInstallationGraceTime || checker.AllowedOlderData(acquired) || checker.IsSerialNumberLicensed(serial);

        [Fact]
        public void NewDataWithoutLicensePastTheGraceTimeIsRefused()
        {
            using (var folder = new TempFolder())
            {
                // First use 30 days ago puts the checker past its grace time, and data from
                // yesterday is too new to be allowed as older data.
                var checker = new LicenseChecker(folder.Path, DateTime.Now.AddDays(-30));

                Assert.False(MayLoad(checker, DateTime.Now.AddDays(-1), "SN0001"));
                Assert.Equal(0, checker.DemoDaysLeft);
                // The refused serial is listed (and kept on disk) for the licence request.
                Assert.Contains("SN0001", checker.WithoutLicense);
                // The refused serial goes to withoutlicense.txt, and a second checker on the same
                // folder reads it back.
                Assert.Contains("SN0001", File.ReadAllLines(Path.Combine(folder.Path, "withoutlicense.txt")));
                Assert.Contains("SN0001", new LicenseChecker(folder.Path, DateTime.Now.AddDays(-30)).WithoutLicense);
            }
        }

        [Fact]
        public void TheGraceTimeRunsTwentyOneDaysFromFirstUse()
        {
            using (var folder = new TempFolder())
            {
                var checker = new LicenseChecker(folder.Path, DateTime.Now.AddDays(-10));
                Assert.True(checker.IsInInstallationGraceTime);
                // 21 days from first use 10 days ago leave just under 11 days, since Now moves on
                // between the two calls, so 10 whole days remain.
                Assert.Equal(10, checker.DemoDaysLeft); // whole days left, rounded down
                Assert.True(MayLoad(checker, DateTime.Now, "SN0001"));

                // 22 days after first use is past the grace time.
                Assert.False(new LicenseChecker(folder.Path, DateTime.Now.AddDays(-22)).IsInInstallationGraceTime);
            }
        }

        [Fact]
        public void DataOlderThanThirtyDaysOpensWithoutLicense()
        {
            using (var folder = new TempFolder())
            {
                var checker = new LicenseChecker(folder.Path, DateTime.Now.AddDays(-100));
                // The limit lies between 29 and 31 days of data age.
                Assert.True(checker.AllowedOlderData(DateTime.Now.AddDays(-31)));
                Assert.False(checker.AllowedOlderData(DateTime.Now.AddDays(-29)));
                Assert.True(MayLoad(checker, DateTime.Now.AddDays(-31), "SN0001"));
            }
        }

        [Fact]
        public void AnUnreadableLicenseFileGrantsNothing()
        {
            using (var folder = new TempFolder())
            {
                // A license file with plain text in it must not list the serial as licensed.
                File.WriteAllText(folder.File("company.lic"), "SN0001 licensed");
                var checker = new LicenseChecker(folder.Path, DateTime.Now.AddDays(-30));

                Assert.Empty(checker.WithLicense);
                Assert.False(MayLoad(checker, DateTime.Now, "SN0001"));
            }
        }
    }
}
