/*
 * One merged identification hit: a list of identification results from several techniques, with an
 * overall score, summary formula, structure, library and target spectra, and flags telling which
 * kinds of result it contains. MergeIDHitPlusResult takes another result's attributes and the
 * merge settings and returns a Boolean.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Agilent.MassSpectrometry.DataAnalysis.Preferences;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The hit is itself the IList of results and also exposes MergedHitIdentificationResults with
    /// the same element type.
    /// </summary>
    public interface IMergedIDHitPlus : IList<IIdentificationResults>, ICloneable, IConsistency, IChangeNotify
    {
        Int64 ID { get; set; }
        Boolean Best { get; set; }
        Boolean Highlighted { get; set; }
        IList<IIdentificationResults> MergedHitIdentificationResults { get; }
        IList<ISpecies> IonSpeciesList { get; }
        double MergedIDHitOverallScore { get; }
        String IdentificationTechniques { get; }
        String SummaryMoleculeFormula { get; }
        String Structure { get; set; }
        ISpectrum LibrarySpectrum { get; }
        ISpectrum TargetSpectrum { get; }
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        bool ContainBioMatchResults { get; }
        bool ContainsManualIDResults { get; }
        bool ContainMolecularFormula { get; }
        bool ContainMFGResults { get; }
        bool ContainLibSearchResults { get; }
        /// <summary>
        /// Returns nothing, so it acts only by changing this hit's state.
        /// </summary>
        void FindAndUpdateBestMSMSScore();
        bool HasMultipleSpeciesFromLibSearch { get; }
        string FirstSpeciesFromLibSearch { get; }
        String PCDLHitFlag { get; set; }
        Boolean MergeIDHitPlusResult(IResultAttributes raInterface, IPSetMergeIDSettings psetMergeSettings);

    }
}
