/*
 * Declares compound-database search by mass, by mass and retention time, by formula, by a whole
 * compound, or by peaks of a spectrum, each returning ICpdDbSearchResults. Every search takes
 * search settings plus identity scoring. The overloads differ in whether a single database setting
 * or a multiple-library selection is given, whether a spectrum is supplied, and which species and
 * charge-state settings apply.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    public interface ICpdDatabase {
        #region SearchCompounds
        /// <summary>
        /// Takes one probable-species setting, whereas the compound and peak searches take separate
        /// positive and negative species settings.
        /// </summary>
        ICpdDbSearchResults SearchMass(double mass, IPSetCpdDatabase psetDatabase, IPSetCpdDbSearch psetSearch,
                                        IPSetIdentityScoring psetIdScoring, IPSetProbableSpecies psetSpecies);

        ICpdDbSearchResults SearchMassAndRT(double mass, double retentionTime, IPSetCpdDatabase psetDatabase,
                                            IPSetCpdDbSearch psetSearch, IPSetIdentityScoring psetIdScoring,
                                            IPSetProbableSpecies psetSpecies);

        /// <summary>
        /// Takes the observed retention time and mass along with the formula, and no species
        /// settings.
        /// </summary>
        ICpdDbSearchResults SearchFormula(string formula, double observedRt, double observedMass,
                                          IPSetCpdDatabase psetDatabase, IPSetCpdDbSearch psetSearch,
                                          IPSetIdentityScoring psetIdScoring);

        ICpdDbSearchResults SearchCompound(ICompound cpdToSearch, IPSetCpdDatabase psetDatabase,
                                           IPSetCpdDbSearch psetSearch, IPSetIdentityScoring psetIdScoring,
                                           IPSetProbableSpecies psetPositiveSpecies,
                                           IPSetProbableSpecies psetNegativeSpecies);

        /// <summary>
        /// Adds a spectrum and a charge-state setting to the compound overload above it.
        /// </summary>
        ICpdDbSearchResults SearchCompound(ICompound cpdToSearch, IMassSpectrum spectrum,
                                           IPSetCpdDatabase psetDatabase, IPSetCpdDbSearch psetSearch,
                                           IPSetIdentityScoring psetIdScoring, IPSetProbableSpecies psetPositiveSpecies,
                                           IPSetProbableSpecies psetNegativeSpecies,
                                           IPSetChargeStateAssignment psetCharge);

        /// <summary>
        /// Takes a spectrum and an array of m/z values, adds TOF peak-finder settings, and ends
        /// with a compound argument that defaults to null and may be omitted.
        /// </summary>
        ICpdDbSearchResults SearchPeak(IMassSpectrum spectrumToSearch, double[] mzValuesToSearch,
                                       IPSetCpdDatabase psetDatabase, IPSetCpdDbSearch psetSearchParameters,
                                       IPSetIdentityScoring psetIdScoring, IPSetProbableSpecies psetPositiveSpecies,
                                       IPSetProbableSpecies psetNegativeSpecies,
                                       IPSetChargeStateAssignment psetChargeState,
                                       IPSetTofPeakFinder psetTofPeakFinder, ICompound compound = null);

        /// <summary>
        /// Same as the SearchPeak above, but takes IPSetMultipleLibrarySelection in place of
        /// IPSetCpdDatabase.
        /// </summary>
        ICpdDbSearchResults SearchPeak(IMassSpectrum spectrumToSearch, double[] mzValuesToSearch,
                                       IPSetMultipleLibrarySelection psetMultiLibSelection,
                                       IPSetCpdDbSearch psetSearchParameters, IPSetIdentityScoring psetIdScoring,
                                       IPSetProbableSpecies psetPositiveSpecies,
                                       IPSetProbableSpecies psetNegativeSpecies,
                                       IPSetChargeStateAssignment psetChargeState,
                                       IPSetTofPeakFinder psetTofPeakFinder, ICompound compound = null);

        /// <summary>
        /// Same as the first SearchCompound, but takes IPSetMultipleLibrarySelection in place of
        /// IPSetCpdDatabase.
        /// </summary>
        ICpdDbSearchResults SearchCompound(ICompound cpdToSearch, IPSetMultipleLibrarySelection psetMultiLibSelection,
                                           IPSetCpdDbSearch psetSearch, IPSetIdentityScoring psetIdScoring,
                                           IPSetProbableSpecies psetPositiveSpecies,
                                           IPSetProbableSpecies psetNegativeSpecies);

        /// <summary>
        /// Multiple-library form of the SearchCompound that also takes a spectrum and charge-state
        /// settings.
        /// </summary>
        ICpdDbSearchResults SearchCompound(ICompound cpdToSearch, IMassSpectrum spectrum,
                                           IPSetMultipleLibrarySelection psetMultiLibSelection,
                                           IPSetCpdDbSearch psetSearch, IPSetIdentityScoring psetIdScoring,
                                           IPSetProbableSpecies psetPositiveSpecies,
                                           IPSetProbableSpecies psetNegativeSpecies,
                                           IPSetChargeStateAssignment psetCharge);
        #endregion
    }
}
