/*
 * Finds section names that contain a given substring, keeping the order in which GetSectionNames
 * returns them. FindFirstMatchingSectionName takes the first such name, or an empty string when
 * nothing matches.
 */
namespace Agilent.MassSpectrometry.PeltetecWS {
	internal partial class PeltetecFile : IPeltetecFile {
		protected unsafe sbyte* mFileName;
		protected msclr.interop.marshal_context mMarshalContext;
		protected string[] mSectionNames;

		public string FindFirstMatchingSectionName(string aStringToFind)
		{
			string[] sections = this.FindSections(aStringToFind);
			if (sections.Length > 0)
			{
				return sections[0];
			}
			return "";
		}

		public virtual string[] FindSections(string aStringToFind)
		{
			string[] sectionNames = this.GetSectionNames();
			int matchCount = 0;
			foreach (string sectionName in sectionNames)
			{
				if (sectionName.Contains(aStringToFind))
				{
					matchCount++;
				}
			}

			// The first pass counted the matches, so this array has exactly the right size. Zero
			// matches give an empty array, not null.
			string[] matches = new string[matchCount];
			int matchIndex = 0;
			foreach (string sectionName in sectionNames)
			{
				if (sectionName.Contains(aStringToFind))
				{
					matches[matchIndex] = sectionName;
					matchIndex++;
				}
			}

			return matches;
		}
	}
}
