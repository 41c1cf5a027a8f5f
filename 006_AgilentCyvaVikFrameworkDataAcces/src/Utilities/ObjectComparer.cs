/*
 * Each Compare call copies the settings held on this object into a new CompareLogic and runs it.
 * The result text stays in DifferencesString until the next call.
 */
using System.Collections.Generic;
using KellermanSoftware.CompareNetObjects;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities
{
	/// <summary>
	/// Deep comparison of two object trees by reflection, with a text of the differences found.
	/// </summary>
	public class ObjectComparer
	{
		public ObjectComparer()
		{
			CompareFields = true;
			ComparePrivateFields = false;
			// By default the comparison stops at the first difference found, so DifferencesString
			// describes at most one.
			MaxDifferences = 1;
			ElementsToIgnore = new List<string>();
		}

		public bool CompareFields { get; set; }

		public bool ComparePrivateFields { get; set; }

		public int MaxDifferences { get; set; }

		public List<string> ElementsToIgnore { get; set; }

		public string DifferencesString { get; private set; }

		public bool Compare(object object1, object object2)
		{
			var logic = new CompareLogic();
			logic.Config.CompareFields = CompareFields;
			logic.Config.ComparePrivateFields = ComparePrivateFields;
			logic.Config.MaxDifferences = MaxDifferences;
			// A null ignore list is replaced by an empty list instead of being passed on.
			logic.Config.MembersToIgnore = ElementsToIgnore ?? new List<string>();
			var result = logic.Compare(object1, object2);
			DifferencesString = result.DifferencesString;
			return result.AreEqual;
		}
	}
}
