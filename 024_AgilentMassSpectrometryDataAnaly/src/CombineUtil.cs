/*
 * Holds localized display names for the techniques that can identify a hit-table entry. Each is
 * read once from the resource table when the class is first used and then shared read-only.
 */
using Agilent.MassSpectrometry.DataAnalysis.Core;
using Agilent.TechnicalApplications.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public static class CombineUtil
	{
		// Hit table identification technique descriptions
		public static readonly string MFG_Tech 			= BaseUtilities.GetResourceString("IDMfg", true);
		/// <summary>
		/// These are static readonly fields, so a change of UI culture after first use does not
		/// refresh them.
		/// </summary>
		public static readonly string FBF_Tech 			= BaseUtilities.GetResourceString("IDFindByFormula", true);
		public static readonly string ManualID_Tech 	= BaseUtilities.GetResourceString("IDManual", true);
		public static readonly string LibSearch_Tech	= BaseUtilities.GetResourceString("IDLibSearch", true);
		public static readonly string DBSearch_Tech 	= BaseUtilities.GetResourceString("IDDBSearch", true);
		public static readonly string BioConfirm_Tech 	= BaseUtilities.GetResourceString("IDBioConfirm", true);
		public static readonly string AcqSearch_Tech 	= BaseUtilities.GetResourceString("IDAcqSearch", true);
		public static readonly string AllIons_Tech 		= BaseUtilities.GetResourceString("IDAllIons", true);
	}
}
