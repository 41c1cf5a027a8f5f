/*
 * Holds the text fields of one result entry as strings, each starting as an empty string rather
 * than null until assigned.
 */
using Agilent.MassSpectrometry.MSDChem;

namespace CoreDA
{
    class TABULATE_TEXTRESULTS_INFO
    {
        internal string name = string.Empty;
        internal string casNumber = string.Empty;
        internal string entryNumber = string.Empty;
        internal string molecularFormula = string.Empty;
        internal string miscInfo = string.Empty;
        /// <summary>
        /// Match quality is kept as text like every other field here, not as a number.
        /// </summary>
        internal string matchQuality = string.Empty;
        internal string companyID = string.Empty;
        internal string retentionIndex = string.Empty;
        internal string meltingPoint = string.Empty;
        internal string boilingPoint = string.Empty;
        internal string molecularWeight = string.Empty;
    };
}
