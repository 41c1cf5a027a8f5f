// Stands in for the unknowns-analysis method helpers: the default settings of a method table, by column name.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public static class MethodUtils
    {
        /// <summary>Target match defaults: hits must contain the quantifier ion and lie in the target's RT window;
        /// matched by compound name; no concentration estimated, manual response factor 1.</summary>
        public static void GetDefaultTargetMatchMethod(Dictionary<string, object> columnDefaults)
        {
            columnDefaults["TargetFinalConcentrationRequired"] = false;
            columnDefaults["TargetQualifierIonRequired"] = false;
            columnDefaults["TargetResponseRequired"] = false;
            columnDefaults["TargetQualifierIonRatiosWithinRangeRequired"] = false;
            columnDefaults["HitContainsQuantifierIon"] = true;
            columnDefaults["HitContainsQualifierIons"] = false;
            columnDefaults["HitQualifierRatioWithinRange"] = false;
            columnDefaults["HitWithinTargetRTWindow"] = true;
            columnDefaults["MatchCompoundName"] = true;
            columnDefaults["MatchCASNumber"] = false;
            columnDefaults["HitConcentrationEstimation"] = HitConcentrationEstimation.None.ToString();
            columnDefaults["ManualResponseFactor"] = 1.0;
        }
    }
}
