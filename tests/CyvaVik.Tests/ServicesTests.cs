/*
 * Exercises the two default service containers and the work-area storage. Settings written through
 * one container instance are read back through a new instance, so values outlive Dispose. Each key
 * carries a fresh guid, so values kept from earlier runs cannot match it.
 */
using System;

using System.IO;
using System.Linq;
using System.Text;
using Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Storage;
using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;
using Xunit;
using CyvaVikServices = Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Services;
using DataAnalysisServices = Agilent.Chromatography.DataAnalysis.DefaultServices.Services;
using SharedServices = Agilent.Chromatography.DataAnalysis.SharedServices;

namespace CyvaVik.Tests
{
	public class ServicesTests
	{
		[Fact]
		public void CyvaVikServices_KeepSettingsGrantLicencesAndRefuseLogOn()
		{
			var key = "test." + Guid.NewGuid().ToString("N");
			using (var services = new CyvaVikServices())
			{
				services.Application.Settings.SetValue(key, 42);
				Assert.Equal(42, services.Application.Settings.GetValue(key, 0));
				// Defaults the test expects: a project named Default with a database path, every
				// permission granted, a non-trial licence and a refused log-on.
				Assert.Equal("Default", services.CurrentProject.Name);
				Assert.False(string.IsNullOrEmpty(services.CurrentProject.Settings.DataBasePath));
				Assert.True(services.Permissions["AnyPermission"]);
				Assert.False(services.Licensing.AcquireLicense("Feature", "1.0", null).IsTrial);
				Assert.Equal(AuthenticationCheckResult.IncorrectUsernameOrPassword, services.CheckAuthentication("user", "password"));
				// The current user is the account the test process runs as.
				Assert.Equal(Environment.UserName, services.CurrentUser.UserName);
				Assert.NotNull(services.StorageProvider);
			}
			using (var services = new CyvaVikServices())
				Assert.Equal(42, services.Application.Settings.GetValue(key, 0));
		}

		[Fact]
		public void CyvaVikServices_KeepValueSetAfterSettingsReset()
		{
			var key = "test." + Guid.NewGuid().ToString("N");
			using (var services = new CyvaVikServices())
			{
				// Reset runs before SetValue, and the value set afterwards must still reach the
				// next instance.
				services.CurrentProject.Settings.Reset();
				services.CurrentProject.Settings.SetValue(key, 42);
			}
			using (var services = new CyvaVikServices())
				Assert.Equal(42, services.CurrentProject.Settings.GetValue(key, 0));
		}

		[Fact]
		public void EventLog_WithoutEventSource_IsDisabledAndSilentLogPasses()
		{
			using (var services = new CyvaVikServices())
			{
				// With no event source the log reports itself disabled, and a logging call still
				// completes without throwing.
				Assert.False(services.Log.IsEnabled);
				services.Log.LogMessage(EventLevel.Warning, "message", "details", true);
			}
		}

		[Fact]
		public void DataAnalysisServices_KeepSettingsAndDenyUnlock()
		{
			var key = "test." + Guid.NewGuid().ToString("N");
			using (var services = new DataAnalysisServices())
			{
				services.Application.Settings.SetValue(key, "value");
				Assert.Equal("value", services.Application.Settings.GetValue(key, string.Empty));
				// This container's project has Id 0, unlocking the user interface is denied, and
				// the user has a fixed expiry time.
				Assert.Equal(0, services.CurrentProject.Id);
				Assert.True(services.Permissions["AnyPermission"]);
				Assert.Equal(SharedServices.UnlockUserInterfaceRequestResult.Deny, services.TryUnlockUserInterface("user", "password"));
				Assert.Equal(Environment.UserName, services.CurrentUser.UserName);
				Assert.Equal(new DateTime(2999, 12, 31), services.CurrentUser.UtcExpirationTime);
			}
		}

		[Fact]
		public void WorkArea_KeepsWorkCopyAndUploadsItToItsPath()
		{
			var root = Path.Combine(Path.GetTempPath(), "cyvavik_wa_" + Guid.NewGuid().ToString("N"));
			var target = Path.Combine(root, "data", "result.txt");
			// Both the work area and the target folder are removed in finally, whatever the
			// outcome.
			var workArea = new WorkAreaAccess("wa_" + Guid.NewGuid().ToString("N"));
			try
			{
				// SaveFile keeps the content in the work area only: the target path is absent on
				// disk until the upload.
				workArea.SaveFile(target, new MemoryStream(Encoding.UTF8.GetBytes("content")));
				Assert.True(workArea.Exists(target));
				Assert.False(File.Exists(target));

				// Wait blocks until the asynchronous upload finishes, after which the file sits at
				// its target path.
				workArea.UploadFileAsync(target).Wait();

				Assert.Equal("content", File.ReadAllText(target));
			}
			finally
			{
				workArea.CleanUp();
				if (Directory.Exists(root))
					Directory.Delete(root, true);
			}
		}
	}
}
