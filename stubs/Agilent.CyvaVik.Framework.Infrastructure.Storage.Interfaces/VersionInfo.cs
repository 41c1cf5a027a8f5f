// Stand-in for the CyvaVik framework storage VersionInfo: the label of one version of a stored file.
namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public class VersionInfo
	{
		public VersionInfo(string versionLabel)
		{
			VersionLabel = versionLabel;
		}

		public string VersionLabel { get; private set; }

		public override string ToString()
		{
			return VersionLabel;
		}
	}
}
