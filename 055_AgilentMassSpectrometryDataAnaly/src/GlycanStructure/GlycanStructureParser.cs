using System;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	/// <summary>
	/// Reads a glycan structure specification in any of the supported notations, choosing the parser
	/// from the text: GlycoCT (a "RES" section), KEGG KCF ("ENTRY"/"NODE" lines) or LINUCS ("[][...]{...}").
	/// </summary>
	public class GlycanStructureParser : GlycanParser
	{
		public GlycanTree ParseStructureSpec(string structureSpec)
		{
			if (structureSpec == null)
			{
				throw new ArgumentNullException("structureSpec");
			}
			string trimmedSpec = structureSpec.TrimStart();
			GlycanParser parser;
			if (trimmedSpec.StartsWith("RES", StringComparison.Ordinal))
			{
				parser = new GlycanGlycoCTParser();
			}
			else if (trimmedSpec.StartsWith("ENTRY", StringComparison.Ordinal) || trimmedSpec.Contains("\nNODE"))
			{
				parser = new GlycanKeggParser();
			}
			else if (trimmedSpec.StartsWith("[", StringComparison.Ordinal))
			{
				parser = new GlycanLinucsParser();
			}
			else
			{
				throw new FormatException("Unknown glycan structure notation");
			}
			return parser.ParseStructureSpec(trimmedSpec);
		}
	}
}
