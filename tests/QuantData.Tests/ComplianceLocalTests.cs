/*
 * Exercises the local compliance provider end to end against a configuration file the tests write
 * themselves. Each test builds an instance through LocalCompliance, which saves a configuration
 * granting roles to the current account's operating-system group and to "Reviewer", then asks the
 * factory for the local provider. The tests drive logon, command permissions, batch file paths and
 * the audit trail through the interfaces that provider returns. The configuration sits at one
 * shared default path, so it is written before the factory call and deleted in Dispose, while each
 * test gets its own temporary folder for batches and samples.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Xunit;

namespace QuantData.Tests
{
    /// <summary>
    /// The local compliance provider (066) as the Quant programs get it from the compliance factory: "Local" enforces the
    /// ComplianceConfiguration.xml beside the compliance assembly.
    /// </summary>
    public class ComplianceLocalTests : IDisposable
    {
        /// <summary>
        /// A new folder name per instance; xUnit constructs the class once for every test, so the
        /// Guid keeps tests from sharing batch or sample files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "compliance-" + Guid.NewGuid().ToString("N"));

        public ComplianceLocalTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // The configuration file is at a fixed path used by every test in the class, so it is
            // removed after each one.
            File.Delete(ComplianceConfigurationFile.DefaultFilePath);
            // The delete is recursive, and an IOException is ignored so cleanup does not fail the
            // test.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>The operating-system group of the account running the tests (its roles under the logon stand-in).</summary>
        private static string CurrentGroup()
        {
            // Runs the id command with -gn, which prints the name of the effective group, with
            // output redirected so it can be read here.
            var info = new ProcessStartInfo("id", "-gn") { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process p = Process.Start(info))
            {
                // All output is read before WaitForExit so the child cannot block on a full output
                // pipe; Trim drops the trailing newline.
                string group = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return group;
            }
        }

        private static ICompliance LocalCompliance(params Command[] commands)
        {
            // The file is saved before CreateInstance below, and the tests rely on the new
            // provider seeing it. Logon is required, the roles are the current group and
            // "Reviewer", and the given commands form a single "Batch" group, which is empty when
            // none are passed.
            ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, new ComplianceConfiguration
            {
                LogonRequired = true,
                Roles = new[] { CurrentGroup(), "Reviewer" },
                Groups = new[] { new CommandGroup { Name = "Batch", Commands = commands } },
            });
            return ComplianceFactory.CreateInstance(ComplianceFactory.ComplianceName_Local);
        }

        /// <summary>
        /// A minimal command: only Name, ActionString and EntityName can be set, the entity version
        /// is fixed at "1.0", the method entity members are null and LogActivity does nothing.
        /// </summary>
        private sealed class BatchCommand : IComplianceCommand, IComplianceLightCommand
        {
            public string Name { get; set; }
            public string ActionString { get; set; }
            public string EntityName { get; set; }
            public string EntityRevisionNumber { get { return null; } }
            public string EntityAppVersion { get { return "1.0"; } }
            public string MethodEntityName { get { return null; } }
            public string MethodEntityAppVersion { get { return null; } }
            public string MethodEntityRevisionNumber { get { return null; } }
            public void LogActivity(Exception ex) { }
        }

        /// <summary>
        /// Answers every column lookup with no custom format, so a command context can be built
        /// without number formatting.
        /// </summary>
        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        /// <summary>A batch saved in the batch folder through the Quant batch data set (compliance off).</summary>
        private string SavedBatch()
        {
            var ctx = new AppCommandContext { NumberFormat = new NoFormats() };
            // NewBatchTable returns the id of the new batch table, which the save takes;
            // CloseAllTables then releases the table before the path is returned.
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "b.batch.bin", "1.0", false);
            ctx.BatchDataSet.SaveBatchTable(batchId, null, "1.0");
            ctx.BatchDataSet.CloseAllTables();
            // The path comes from the context's own compliance object, not the test's provider;
            // DataStoragePathsAreLocalFiles expects it under a QuantResults subfolder of m_dir.
            return ctx.Compliance.BatchFileService.GetBatchFilePath(m_dir, "b.batch.bin");
        }

        /// <summary>The logon request the host program hands the logon service.</summary>
        private sealed class LogonParameters : ILogonParameters
        {
            public string User { get; set; }
            public string Domain { get; set; }
            public SecureString Password { get; set; }
            public string ConnectionTicket { get; set; }
            public bool Silent { get; set; }
            public IntPtr ParentWindow { get; set; }
            public bool ErrorHasUserWhileNotRequired { get; set; }
            public ILicenseRequest LicenseRequest { get; set; }
            public ILicense License { get; set; }
            /// <summary>
            /// Logon writes its outcome back here; the logon test expects 1 for an unknown user and
            /// 2 when no user is given.
            /// </summary>
            public int ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public Exception Exception { get; set; }
        }

        [Fact]
        public void LogonThroughTheStandInAcceptsOnlyTheProcessAccount()
        {
            // No commands are configured because this test only logs on.
            ICompliance compliance = LocalCompliance();
            Assert.True(compliance.IsActive);
            ILogonService logon = compliance.GetService<ILogonService>();
            // An account other than the process account is refused and ErrorCode is set to 1.
            var refused = new LogonParameters { User = "nobody-here", Password = new SecureString(), Silent = true };
            Assert.False(logon.Logon(refused));
            Assert.Equal(1, refused.ErrorCode);
            // A request with neither user nor password is refused with ErrorCode 2.
            var missing = new LogonParameters { Silent = true };
            Assert.False(logon.Logon(missing));
            Assert.Equal(2, missing.ErrorCode);
            // The process account logs on with an empty password; UserName is then only checked to
            // end with that account name, which leaves room for a prefix such as a domain.
            Assert.True(logon.Logon(new LogonParameters { User = Environment.UserName, Password = new SecureString(), Silent = true }));
            Assert.EndsWith(Environment.UserName, compliance.UserName);
        }

        [Fact]
        public void PermissionFollowsTheRolesOfTheCommand()
        {
            // CmdSaveBatchTable lists the current group and is granted; CmdSignBatchTable lists
            // only "Reviewer", so the test holds only while the account's group is not named
            // Reviewer.
            ICompliance compliance = LocalCompliance(
                new Command { Name = "CmdSaveBatchTable", Roles = new[] { "Reviewer", CurrentGroup() } },
                new Command { Name = "CmdSignBatchTable", Roles = new[] { "Reviewer" }, RequireReason = true });
            ICommandPermission permission = compliance.CommandPermission;
            Assert.True(permission.HasPermission("CmdSaveBatchTable"));
            // Returns without throwing because the command is configured and allowed.
            permission.CheckPreCommandCondition(new BatchCommand { Name = "CmdSaveBatchTable" });
            Assert.False(permission.HasPermission("CmdSignBatchTable"));
            // HasPermission only reports the refusal, while DemandPermission throws
            // CommandPermissionException for the same command.
            Assert.Throws<CommandPermissionException>(() => permission.DemandPermission("CmdSignBatchTable"));
            // A command the configuration does not name is refused while compliance is on.
            Assert.Throws<CommandPermissionException>(() => permission.CheckPreCommandCondition(new BatchCommand { Name = "CmdDeleteBatch" }));
        }

        [Fact]
        public void DataStoragePathsAreLocalFiles()
        {
            // The provider is created first, although SavedBatch writes the batch through its own
            // context.
            ICompliance compliance = LocalCompliance();
            string batch = SavedBatch();
            Assert.Equal(Path.Combine(m_dir, "QuantResults", "b.batch.bin"), batch);
            // The new s1.d folder is what GetSampleFileNames reports, as a bare name;
            // GetBatchFiles likewise returns only b.batch.bin.
            Directory.CreateDirectory(Path.Combine(m_dir, "s1.d"));
            Assert.Equal(new[] { "s1.d" }, compliance.BatchFileService.GetSampleFileNames(m_dir));
            Assert.Equal(new[] { "b.batch.bin" }, compliance.BatchFileService.GetBatchFiles(m_dir));
            Assert.True(compliance.BatchFileService.BatchFileExists(m_dir, "b.batch.bin"));
            IDataStorage storage = compliance.DataStorage;
            // With local storage, translating the batch path leaves it unchanged, and the folder
            // of the batch is its QuantResults folder.
            Assert.Equal(batch, storage.TranslateToLocalPath(batch));
            Assert.Equal(Path.Combine(m_dir, "QuantResults"), storage.GetFolderPathName(batch));
            // Opening info.txt for Create through the sample's stream provider and closing it at
            // once must leave an empty file inside s1.d.
            using (ISampleStreamProvider sample = storage.StreamProvider.OpenSampleStreamProvider(Path.Combine(m_dir, "s1.d")))
            using (Stream s = sample.Open("info.txt", FileMode.Create, FileAccess.Write, FileShare.None))
            {
            }
            Assert.True(File.Exists(Path.Combine(m_dir, "s1.d", "info.txt")));
        }

        [Fact]
        public void AuditTrailRecordsTheCommandAndRefusesAChangedTrail()
        {
            // The batch is saved first so its path can serve as the entity the audit entry belongs
            // to.
            string batch = SavedBatch();
            var command = new BatchCommand { Name = "CmdSetSampleAttribute", ActionString = "Set comment of S1 to checked", EntityName = batch };
            // The cast to IDisposable lets the using block dispose the provider before the trail
            // file is edited below.
            using (var compliance = (IDisposable)LocalCompliance(new Command { Name = command.Name, Roles = new string[0], RequireReason = true }))
            {
                var local = (ICompliance)compliance;
                // The reason is set before AddEntry and consumed by it: afterwards CommandReason
                // reads null, so each reason goes into one entry.
                local.CommandPermission.CommandReason = "Routine check";
                IAuditTrail trail = local.GetService<IAuditTrail>();
                trail.AddEntry(command, null);
                Assert.True(trail.IsAuditTrailing);
                Assert.Null(local.CommandPermission.CommandReason);
                // The entry is saved to the trail file before it is read back.
                trail.SaveAuditTrail();
                // LockAuditTrail hands out the trail's data set; it is unlocked straight after the
                // Entry table is taken, and the row is checked afterwards.
                var entries = trail.LockAuditTrail().Tables["Entry"];
                trail.UnlockAuditTrail();
                Assert.Equal(1, entries.Rows.Count);
                Assert.Equal("Set comment of S1 to checked", entries.Rows[0]["Action"]);
                Assert.Equal("Routine check", entries.Rows[0]["Reason"]);
            }

            // Changing one letter of the saved reason alters the trail's content without breaking
            // its format.
            string path = AuditTrail.GetAuditTrailFilePath(batch);
            File.WriteAllText(path, File.ReadAllText(path).Replace("Routine check", "Routine chock"));
            // A fresh provider is created without writing the configuration again; the file saved
            // earlier in this test is still on disk, since Dispose only removes it at the end.
            using (var compliance = (IDisposable)ComplianceFactory.CreateInstance(ComplianceFactory.ComplianceName_Local))
            {
                IAuditTrail trail = ((ICompliance)compliance).GetService<IAuditTrail>();
                // The altered trail is refused on the first AddEntry, and auditing is then
                // reported as off.
                Assert.Throws<AuditTrailException>(() => trail.AddEntry(command, null));
                Assert.False(trail.IsAuditTrailing);
            }
        }

        [Fact]
        public void AuditTrailSaveReportsAMissingBatchFile()
        {
            string batch = SavedBatch();
            var command = new BatchCommand { Name = "CmdSetSampleAttribute", ActionString = "Set comment of S1 to checked", EntityName = batch };
            // RequireReason is not set here, and AddEntry runs without a CommandReason.
            using (var compliance = (IDisposable)LocalCompliance(new Command { Name = command.Name, Roles = new string[0] }))
            {
                IAuditTrail trail = ((ICompliance)compliance).GetService<IAuditTrail>();
                trail.AddEntry(command, null);
                // Deleting the batch after the entry is added makes the later save fail with
                // FileNotFoundException.
                File.Delete(batch);
                Assert.Throws<FileNotFoundException>(() => trail.SaveAuditTrail());
            }
        }
    }
}
