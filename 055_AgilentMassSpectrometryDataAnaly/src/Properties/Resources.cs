/*
 * Gives typed access to this assembly's resource strings: ResourceManager is created on first use,
 * and each property looks its key up in Culture, where null means the current UI culture.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.Properties
{
	/// <summary>
	/// Strongly typed access to this assembly's Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					// The base name must match the embedded resource's full name, or lookups throw
					// MissingManifestResourceException.
					resourceMan = new System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture { get; set; }

		/// <summary>Looks up "Mol Files".</summary>
		internal static string MolFilesFilterString
		{
			get { return ResourceManager.GetString("MolFilesFilterString", Culture); }
		}
	}
}
