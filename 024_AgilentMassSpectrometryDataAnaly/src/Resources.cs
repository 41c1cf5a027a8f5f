/*
 * Supplies result-attribute display texts as static read-only string properties, each of which
 * looks up one fixed resource key through the class's shared ResourceManager and the shared
 * resourceCulture field. Nothing is cached or computed in these getters: every read runs a fresh
 * GetString call, so the text returned follows whatever culture and resource sets are in effect at
 * that moment. Most attributes come as a trio of a base key plus _A and _D keys, and each member
 * of a trio is fetched by its own independent lookup. No accessor writes resourceCulture or any
 * other field, so they can be read in any order and any number of times.
 */
using System.Runtime.ExceptionServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    internal partial class Resources
    {
        /// <summary>
        /// The string literal passed to GetString is the lookup key, and it is spelled exactly like
        /// the property name. Renaming the property through a refactoring leaves the literal and
        /// the lookup unchanged. Editing only the literal makes the lookup miss the matching entry
        /// in the resources. Both the accessor and its resource entry have to change together.
        /// </summary>
        internal static string ResultAttribute_ManualIDScore
        {
            get
            {
                // GetString searches the resource set for resourceCulture first, then that
                // culture's parents, then the neutral resources, and it returns the first match.
                // For a culture of fr-CA the search runs fr-CA, then fr, then neutral. When
                // resourceCulture is null the search starts from the calling thread's current UI
                // culture instead.
                return ResourceManager.GetString("ResultAttribute_ManualIDScore", resourceCulture);
            }
        }

        /// <summary>
        /// The _A companion uses its own key and its own fallback search. It can therefore come
        /// from a different culture's resource set than the base text. For example, if only the
        /// base key has been translated, the base text is localized while this one falls back to
        /// the neutral resources.
        /// </summary>
        internal static string ResultAttribute_ManualIDScore_A
        {
            get
            {
                // resourceCulture is read at the moment of the call, not captured when the class
                // loads. Setting it to a different culture between two reads of this property
                // makes the second read return the other language.
                return ResourceManager.GetString("ResultAttribute_ManualIDScore_A", resourceCulture);
            }
        }
        /// <summary>
        /// This _D accessor closes the ManualIDScore trio. Code that shows all three texts together
        /// makes three separate GetString calls, one per property, because no grouped lookup
        /// exists.
        /// </summary>
        internal static string ResultAttribute_ManualIDScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManualIDScore_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditFormula
        {
            get
            {
                // If no resource set in the fallback chain holds this key, GetString returns null
                // rather than throwing. Callers that concatenate, measure or compare the text must
                // handle a null result.
                return ResourceManager.GetString("ResultAttribute_ManuallyEditFormula", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditFormula_A
        {
            get
            {
                // If no usable resources can be found at all, even neutral ones, GetString throws
                // MissingManifestResourceException. That exception surfaces from this property
                // getter, not from the code that set up the resource manager.
                return ResourceManager.GetString("ResultAttribute_ManuallyEditFormula_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditFormula_D
        {
            get
            {
                // GetString throws InvalidOperationException when the entry stored under this key
                // is not a string. Turning a resource into another type breaks every read of this
                // property.
                return ResourceManager.GetString("ResultAttribute_ManuallyEditFormula_D", resourceCulture);
            }
        }
        /// <summary>
        /// ManuallyEditIonSpecies sorts ahead of ManuallyEditIonType because S comes before T. Each
        /// member of the group repeats the same prefix, and its literal must repeat it character
        /// for character.
        /// </summary>
        internal static string ResultAttribute_ManuallyEditIonSpecies
        {
            get
            {
                // The text comes back exactly as stored, because no formatting step runs here. Any
                // composition with other values is left to the caller.
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonSpecies", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditIonSpecies_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonSpecies_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditIonSpecies_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonSpecies_D", resourceCulture);
            }
        }
        /// <summary>
        /// Each property has a getter and no setter. The displayed text can only be changed by
        /// editing the resources, not by assigning to the property at run time.
        /// </summary>
        internal static string ResultAttribute_ManuallyEditIonType
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonType", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditIonType_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonType_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_ManuallyEditIonType_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ManuallyEditIonType_D", resourceCulture);
            }
        }
        /// <summary>
        /// The Mass trio starts here. Each read triggers a resource lookup, so a loop that reads
        /// this property once per row repeats the search every time. Holding the returned string in
        /// a local variable avoids those repeats while the culture stays fixed.
        /// </summary>
        internal static string ResultAttribute_Mass
        {
            get
            {
                // The first lookup for a given culture may load that culture's resource set. Later
                // lookups for the same culture reuse the loaded set, so only the first read of any
                // accessor pays that cost.
                return ResourceManager.GetString("ResultAttribute_Mass", resourceCulture);
            }
        }
        internal static string ResultAttribute_Mass_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Mass_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_Mass_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Mass_D", resourceCulture);
            }
        }
        /// <summary>
        /// MassDefect has a single key and no _A or _D companions. Code that builds companion key
        /// names by adding a suffix would find no accessor for this attribute.
        /// </summary>
        internal static string ResultAttribute_MassDefect
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassDefect", resourceCulture);
            }
        }
        /// <summary>
        /// MassDifference follows MassDefect because, after the shared MassD, e sorts before i.
        /// This is also a single key with no companions.
        /// </summary>
        internal static string ResultAttribute_MassDifference
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassDifference", resourceCulture);
            }
        }
        /// <summary>
        /// MassMatchProbability opens another three-key group. Its key literals are independent of
        /// the single MassDefect and MassDifference keys above, even though all of them share the
        /// Mass prefix.
        /// </summary>
        internal static string ResultAttribute_MassMatchProbability
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassMatchProbability", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassMatchProbability_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassMatchProbability_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassMatchProbability_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassMatchProbability_D", resourceCulture);
            }
        }
        /// <summary>
        /// In the MassStdDev trio the literals keep the mixed case StdDev exactly. Lookups compare
        /// keys case-sensitively unless IgnoreCase is turned on for the resource manager, so
        /// MassStdDev and MassSTDDEV would count as different keys.
        /// </summary>
        internal static string ResultAttribute_MassStdDev
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassStdDev", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassStdDev_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassStdDev_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassStdDev_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassStdDev_D", resourceCulture);
            }
        }

        /// <summary>
        /// MassType sorts after MassStdDev because S comes before T. It is the last Mass group
        /// before the Match keys.
        /// </summary>
        internal static string ResultAttribute_MassType
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassType", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassType_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassType_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MassType_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MassType_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchedIonScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchedIonScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchedIonScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore_D", resourceCulture);
            }
        }
        /// <summary>
        /// MatchedMSMSIons forms its own trio, and its literals repeat the uppercase MSMS exactly.
        /// Writing MsMs in any of the three literals would miss the entry.
        /// </summary>
        internal static string ResultAttribute_MatchedMSMSIons
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedMSMSIons", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchedMSMSIons_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedMSMSIons_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchedMSMSIons_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchedMSMSIons_D", resourceCulture);
            }
        }
        /// <summary>
        /// MatchScore is a separate trio from MatchedIonScore, MfgMatchScore, OverallMatchScore and
        /// MergedIDOverallMatchScore. Each of those reads its own key, so changing one text never
        /// changes the others.
        /// </summary>
        internal static string ResultAttribute_MatchScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MatchScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MatchScore_D", resourceCulture);
            }
        }
        /// <summary>
        /// MaxAbundance is a single key with no companions, as are MaxArea and MaxHeight that
        /// follow it.
        /// </summary>
        internal static string ResultAttribute_MaxAbundance
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxAbundance", resourceCulture);
            }
        }
        /// <summary>
        /// MaxArea sorts after MaxAbundance because, after the shared MaxA, b comes before r.
        /// </summary>
        internal static string ResultAttribute_MaxArea
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxArea", resourceCulture);
            }
        }

        /// <summary>
        /// MaxHeight comes before MaximumEntropyPeakHeight because, ignoring case, the H after Max
        /// sorts before the i.
        /// </summary>
        internal static string ResultAttribute_MaxHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxHeight", resourceCulture);
            }
        }
        /// <summary>
        /// The MaximumEntropyPeakHeight trio reads three distinct keys. It is unrelated to
        /// PeakModelingPeakHeight, PkHeight and MSHeight, which read their own keys further down.
        /// </summary>
        internal static string ResultAttribute_MaximumEntropyPeakHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaximumEntropyPeakHeight_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaximumEntropyPeakHeight_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight_D", resourceCulture);
            }
        }
        /// <summary>
        /// MaxMergeHeight sorts after MaximumEntropyPeakHeight because, ignoring case, the i of
        /// Maximum comes before the M of MaxMerge.
        /// </summary>
        internal static string ResultAttribute_MaxMergeHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaxMergeHeight_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaxMergeHeight_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight_D", resourceCulture);
            }
        }
        /// <summary>
        /// MaxY is a single key, while MaxZ just below has _A and _D companions. The two axis-style
        /// names do not share a pattern of variants.
        /// </summary>
        internal static string ResultAttribute_MaxY
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxY", resourceCulture);
            }
        }
        /// <summary>
        /// The MaxZ trio pairs by name with the MinZ trio further down. Each of the six keys is
        /// still looked up on its own, with its own fallback.
        /// </summary>
        internal static string ResultAttribute_MaxZ
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxZ", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaxZ_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxZ_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MaxZ_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MaxZ_D", resourceCulture);
            }
        }
        /// <summary>
        /// MedianMass and MedianRT are single keys without companions. The RT in MedianRT is
        /// matched in uppercase, exactly as written.
        /// </summary>
        internal static string ResultAttribute_MedianMass
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MedianMass", resourceCulture);
            }
        }
        internal static string ResultAttribute_MedianRT
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MedianRT", resourceCulture);
            }
        }
        /// <summary>
        /// MergedIDOverallMatchScore reads keys distinct from the plain OverallMatchScore trio.
        /// Localizing one group leaves the other group's text in whatever culture its own lookup
        /// finds.
        /// </summary>
        internal static string ResultAttribute_MergedIDOverallMatchScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_MergedIDOverallMatchScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MergedIDOverallMatchScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_MergedPeakCount
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount", resourceCulture);
            }
        }
        internal static string ResultAttribute_MergedPeakCount_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MergedPeakCount_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount_D", resourceCulture);
            }
        }
        /// <summary>
        /// MetlinId spells Id in lowercase, while OligoID and NCBIID use uppercase ID. Each literal
        /// must match its resource entry's exact casing for the lookup to succeed.
        /// </summary>
        internal static string ResultAttribute_MetlinId
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MetlinId", resourceCulture);
            }
        }
        /// <summary>
        /// MfApexIndex sorts before MfgMatchScore because, ignoring case, A comes before g. The two
        /// are separate trios despite the shared Mf start.
        /// </summary>
        internal static string ResultAttribute_MfApexIndex
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex", resourceCulture);
            }
        }
        internal static string ResultAttribute_MfApexIndex_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MfApexIndex_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_MfgMatchScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_MfgMatchScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MfgMatchScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore_D", resourceCulture);
            }
        }
        /// <summary>
        /// MinZ sorts after the Mf keys because i comes after f. Its trio mirrors MaxZ but uses its
        /// own three literals.
        /// </summary>
        internal static string ResultAttribute_MinZ
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MinZ", resourceCulture);
            }
        }
        internal static string ResultAttribute_MinZ_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MinZ_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MinZ_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MinZ_D", resourceCulture);
            }
        }
        /// <summary>
        /// The MissedCleavages trio follows MinZ because, after the shared Mi, n comes before s.
        /// </summary>
        internal static string ResultAttribute_MissedCleavages
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages", resourceCulture);
            }
        }
        internal static string ResultAttribute_MissedCleavages_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MissedCleavages_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages_D", resourceCulture);
            }
        }
        /// <summary>
        /// Modifications comes before ModifiedByUser because, after the shared Modifi, c sorts
        /// before e. Modifications has companions and ModifiedByUser does not.
        /// </summary>
        internal static string ResultAttribute_Modifications
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Modifications", resourceCulture);
            }
        }
        internal static string ResultAttribute_Modifications_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Modifications_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_Modifications_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Modifications_D", resourceCulture);
            }
        }
        /// <summary>
        /// ModifiedByUser is a single key. A caller expecting _A or _D text for it has no accessor
        /// to read.
        /// </summary>
        internal static string ResultAttribute_ModifiedByUser
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ModifiedByUser", resourceCulture);
            }
        }
        /// <summary>
        /// ModsProfiles sorts after ModifiedByUser because, ignoring case, the i after Mod comes
        /// before s.
        /// </summary>
        internal static string ResultAttribute_ModsProfiles
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ModsProfiles", resourceCulture);
            }
        }
        internal static string ResultAttribute_ModsProfiles_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ModsProfiles_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_ModsProfiles_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ModsProfiles_D", resourceCulture);
            }
        }
        /// <summary>
        /// MonoisotopicMass is a single key, while MonoisotopicMz right after it is a trio. The
        /// shared prefix does not link their lookups.
        /// </summary>
        internal static string ResultAttribute_MonoisotopicMass
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMass", resourceCulture);
            }
        }
        internal static string ResultAttribute_MonoisotopicMz
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz", resourceCulture);
            }
        }
        internal static string ResultAttribute_MonoisotopicMz_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MonoisotopicMz_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz_D", resourceCulture);
            }
        }
        /// <summary>
        /// MPPID sorts after MonoisotopicMz because, ignoring case, n comes before P. Its literals
        /// keep all five capitals.
        /// </summary>
        internal static string ResultAttribute_MPPID
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MPPID", resourceCulture);
            }
        }
        internal static string ResultAttribute_MPPID_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MPPID_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MPPID_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MPPID_D", resourceCulture);
            }
        }
        /// <summary>
        /// MSArea and MSHeight sort after MPPID because P comes before S. Both read their own trios
        /// of keys.
        /// </summary>
        internal static string ResultAttribute_MSArea
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSArea", resourceCulture);
            }
        }
        internal static string ResultAttribute_MSArea_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSArea_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MSArea_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSArea_D", resourceCulture);
            }
        }
        /// <summary>
        /// MSHeight is separate from MaxHeight, PkHeight and the other height-named keys. Editing
        /// one resource entry leaves the others unchanged.
        /// </summary>
        internal static string ResultAttribute_MSHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSHeight", resourceCulture);
            }
        }
        internal static string ResultAttribute_MSHeight_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSHeight_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_MSHeight_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_MSHeight_D", resourceCulture);
            }
        }
        /// <summary>
        /// Mz is matched as written with a lowercase z. PrecursorMZ further down uses an uppercase
        /// Z, so these are different keys even under a culture that has entries for both.
        /// </summary>
        internal static string ResultAttribute_Mz
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Mz", resourceCulture);
            }
        }
        internal static string ResultAttribute_Mz_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Mz_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_Mz_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Mz_D", resourceCulture);
            }
        }
        /// <summary>
        /// NCBIID starts the N keys because, ignoring case, c comes before e, o and u. All of its
        /// key literals are uppercase.
        /// </summary>
        internal static string ResultAttribute_NCBIID
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NCBIID", resourceCulture);
            }
        }
        internal static string ResultAttribute_NCBIID_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NCBIID_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NCBIID_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NCBIID_D", resourceCulture);
            }
        }
        /// <summary>
        /// NeutralLossMass has a base key and an _A key. The next accessor in this listing is
        /// NoChange, not a _D variant.
        /// </summary>
        internal static string ResultAttribute_NeutralLossMass
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NeutralLossMass", resourceCulture);
            }
        }
        internal static string ResultAttribute_NeutralLossMass_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NeutralLossMass_A", resourceCulture);
            }
        }
        /// <summary>
        /// NoChange and None are attribute-prefixed keys like the others. Their text depends on the
        /// resources, so comparing it against a hard-coded English word would break under other
        /// cultures.
        /// </summary>
        internal static string ResultAttribute_NoChange
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NoChange", resourceCulture);
            }
        }
        /// <summary>
        /// None sorts after NoChange because, after the shared No, C comes before n when case is
        /// ignored.
        /// </summary>
        internal static string ResultAttribute_None
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_None", resourceCulture);
            }
        }
        /// <summary>
        /// NormalizedHeightPct sorts after None because, after the shared No, n comes before r. It
        /// forms a trio.
        /// </summary>
        internal static string ResultAttribute_NormalizedHeightPct
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct", resourceCulture);
            }
        }
        internal static string ResultAttribute_NormalizedHeightPct_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NormalizedHeightPct_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct_D", resourceCulture);
            }
        }
        /// <summary>
        /// NormalizedScore follows NormalizedHeightPct because H comes before S. It has its own
        /// three keys.
        /// </summary>
        internal static string ResultAttribute_NormalizedScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_NormalizedScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NormalizedScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore_D", resourceCulture);
            }
        }
        /// <summary>
        /// Notes is a single key. It follows the Normalized keys because, after the shared No, r
        /// comes before t.
        /// </summary>
        internal static string ResultAttribute_Notes
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Notes", resourceCulture);
            }
        }
        /// <summary>
        /// NumMSMSSpectra opens the Num keys. Among them, M sorts before S, which places it ahead
        /// of NumSpecPeaks and NumSpectra.
        /// </summary>
        internal static string ResultAttribute_NumMSMSSpectra
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumMSMSSpectra_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumMSMSSpectra_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra_D", resourceCulture);
            }
        }
        /// <summary>
        /// NumSpecPeaks comes before NumSpectra because, after the shared NumSpec, P sorts before
        /// t. The two trios read six distinct keys.
        /// </summary>
        internal static string ResultAttribute_NumSpecPeaks
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumSpecPeaks_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumSpecPeaks_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumSpectra
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpectra", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumSpectra_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpectra_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_NumSpectra_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_NumSpectra_D", resourceCulture);
            }
        }
        /// <summary>
        /// ObservedIonType is a separate trio from ManuallyEditIonType. Changing one group's text
        /// leaves the other's alone.
        /// </summary>
        internal static string ResultAttribute_ObservedIonType
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType", resourceCulture);
            }
        }
        internal static string ResultAttribute_ObservedIonType_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_ObservedIonType_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType_D", resourceCulture);
            }
        }
        /// <summary>
        /// OligoID follows ObservedIonType because b comes before l. Its literals use uppercase ID.
        /// </summary>
        internal static string ResultAttribute_OligoID
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OligoID", resourceCulture);
            }
        }
        internal static string ResultAttribute_OligoID_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OligoID_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_OligoID_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OligoID_D", resourceCulture);
            }
        }
        /// <summary>
        /// OverAllConfirmationStatus spells All with a capital A, while OverallMatchScore below
        /// uses all. The literals reproduce each spelling exactly, because lookup is case-sensitive
        /// by default. They sort in this order because, ignoring case, C comes before M.
        /// </summary>
        internal static string ResultAttribute_OverAllConfirmationStatus
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverAllConfirmationStatus", resourceCulture);
            }
        }
        internal static string ResultAttribute_OverAllConfirmationStatus_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverAllConfirmationStatus_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_OverAllConfirmationStatus_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverAllConfirmationStatus_D", resourceCulture);
            }
        }
        /// <summary>
        /// The OverallMatchScore trio reads keys independent of MergedIDOverallMatchScore, even
        /// though one name ends with the other.
        /// </summary>
        internal static string ResultAttribute_OverallMatchScore
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore", resourceCulture);
            }
        }
        internal static string ResultAttribute_OverallMatchScore_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_OverallMatchScore_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore_D", resourceCulture);
            }
        }
        /// <summary>
        /// The Peak keys start here: Error, Mass, ModelingPeakHeight, Number, Status and Type. They
        /// follow in that order because E comes before M, N, S and T.
        /// </summary>
        internal static string ResultAttribute_PeakError
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakError", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakError_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakError_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakError_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakError_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakMass
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakMass", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakMass_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakMass_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakMass_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakMass_D", resourceCulture);
            }
        }
        /// <summary>
        /// PeakModelingPeakHeight follows PeakMass because, after the shared PeakM, a comes before
        /// o.
        /// </summary>
        internal static string ResultAttribute_PeakModelingPeakHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakModelingPeakHeight", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakModelingPeakHeight_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakModelingPeakHeight_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakModelingPeakHeight_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakModelingPeakHeight_D", resourceCulture);
            }
        }
        /// <summary>
        /// PeakNumber is a trio like its neighbours. Each of the three reads may fall back to a
        /// different culture if only some of them are localized.
        /// </summary>
        internal static string ResultAttribute_PeakNumber
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakNumber", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakNumber_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakNumber_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakNumber_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakNumber_D", resourceCulture);
            }
        }
        /// <summary>
        /// PeakStatus is separate from OverAllConfirmationStatus. Each group has its own resource
        /// entries.
        /// </summary>
        internal static string ResultAttribute_PeakStatus
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakStatus", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakStatus_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakStatus_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakStatus_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakStatus_D", resourceCulture);
            }
        }
        /// <summary>
        /// PeakType closes the Peak group and sorts after PeakStatus because S comes before T.
        /// </summary>
        internal static string ResultAttribute_PeakType
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakType", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakType_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakType_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeakType_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeakType_D", resourceCulture);
            }
        }
        /// <summary>
        /// The Peptide keys sort by their next word: AreaAverage, HeightAverage, then the RSD keys,
        /// then VolumeAverage, because A, H, R and V come in that order. Each forms a trio.
        /// </summary>
        internal static string ResultAttribute_PeptideAreaAverage
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideAreaAverage", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideAreaAverage_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideAreaAverage_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideAreaAverage_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideAreaAverage_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideHeightAverage
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideHeightAverage", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideHeightAverage_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideHeightAverage_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideHeightAverage_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideHeightAverage_D", resourceCulture);
            }
        }
        /// <summary>
        /// Among the PeptideRSD keys, Area, Height and Volume sort in that order by their first
        /// letter. The uppercase RSD must appear in each literal exactly.
        /// </summary>
        internal static string ResultAttribute_PeptideRSDAreaPercent
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDAreaPercent", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDAreaPercent_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDAreaPercent_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDAreaPercent_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDAreaPercent_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDHeightPercent
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDHeightPercent", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDHeightPercent_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDHeightPercent_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDHeightPercent_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDHeightPercent_D", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDVolumePercent
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDVolumePercent", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDVolumePercent_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDVolumePercent_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideRSDVolumePercent_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideRSDVolumePercent_D", resourceCulture);
            }
        }
        /// <summary>
        /// PeptideVolumeAverage comes after all the RSD keys because R sorts before V.
        /// </summary>
        internal static string ResultAttribute_PeptideVolumeAverage
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideVolumeAverage", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideVolumeAverage_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideVolumeAverage_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PeptideVolumeAverage_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PeptideVolumeAverage_D", resourceCulture);
            }
        }
        /// <summary>
        /// PkHeight sorts after the Peptide keys because, ignoring case, e comes before k. Its text
        /// is independent of PeakModelingPeakHeight.
        /// </summary>
        internal static string ResultAttribute_PkHeight
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PkHeight", resourceCulture);
            }
        }
        internal static string ResultAttribute_PkHeight_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PkHeight_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PkHeight_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PkHeight_D", resourceCulture);
            }
        }
        /// <summary>
        /// Plates is a single key, while PlatesPerMeter right after it is a trio. Plates sorts
        /// first because it is a prefix of PlatesPerMeter.
        /// </summary>
        internal static string ResultAttribute_Plates
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_Plates", resourceCulture);
            }
        }
        internal static string ResultAttribute_PlatesPerMeter
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter", resourceCulture);
            }
        }
        internal static string ResultAttribute_PlatesPerMeter_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PlatesPerMeter_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter_D", resourceCulture);
            }
        }
        /// <summary>
        /// PrecursorMZ, PrecursorTargetedMZ and PrecursorZ sort in that order because, after the
        /// shared Precursor, M comes before T and T comes before Z.
        /// </summary>
        internal static string ResultAttribute_PrecursorMZ
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorMZ_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorMZ_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ_D", resourceCulture);
            }
        }
        /// <summary>
        /// PrecursorTargetedMZ is a trio separate from PrecursorMZ. The longer key does not fall
        /// back to the shorter one when its own entry is missing.
        /// </summary>
        internal static string ResultAttribute_PrecursorTargetedMZ
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorTargetedMZ_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorTargetedMZ_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ_D", resourceCulture);
            }
        }
        /// <summary>
        /// PrecursorZ is its own trio and sorts after PrecursorTargetedMZ because T comes before Z.
        /// </summary>
        internal static string ResultAttribute_PrecursorZ
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorZ_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ_A", resourceCulture);
            }
        }
        internal static string ResultAttribute_PrecursorZ_D
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ_D", resourceCulture);
            }
        }
        /// <summary>
        /// PredictedModifications follows the Precursor keys because, after the shared Pre, c comes
        /// before d. Its key is separate from the Modifications trio.
        /// </summary>
        internal static string ResultAttribute_PredictedModifications
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications", resourceCulture);
            }
        }
        /// <summary>
        /// The _A key for PredictedModifications goes through the same lookup, so under a culture
        /// without this entry it falls back to the neutral text or returns null.
        /// </summary>
        internal static string ResultAttribute_PredictedModifications_A
        {
            get
            {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications_A", resourceCulture);
            }
        }
    }
}
