/*
 * Declares a list of identification results that also tracks merged hits. It exposes them as a
 * DataSet and lets callers suggest, set or clear the best hit and a highlighted hit, and delete
 * hits by ID.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// The id-results list for multiple species
    /// </summary>
    public interface ICombinedIDResultsPlus : ICoreList<IIdentificationResults>, IChangeNotify, IResult, IConvertibleValueContainer
    {
        DataSet GetDataSet();

        /// <summary>
        /// The ref parameter lets the implementation add to or replace the DataSet the caller
        /// passes in.
        /// </summary>
        void GetDataSet(int externalID, int limitOnRows, ref DataSet existingDataSet);

        /// <summary>
        /// SuggestBest and GetBest both return a merged hit; SetAsBest and SetAsBestManual pick one
        /// by its long ID, and the manual form also takes merge settings.
        /// </summary>
        IMergedIDHitPlus SuggestBest();

        IMergedIDHitPlus GetBest();

        void SetAsBest(long mergedIDHitID);

        void SetAsBestManual(long mergedIDHitID, IPSetMergeIDSettings psetMergeSettings);

        void ClearBestFlags();

        IList<IMergedIDHitPlus> MergedIDHitsPlus { get; }

        void SetHighlightedHit(long hitID);
        IMergedIDHitPlus GetHighlightedHit();

        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        string IdentificationTechniques { get; }

        int NumOfBioHits();

        bool ContainBioConfirmResults();

        /// <summary>
        /// Takes 32-bit IDs, while SetAsBest and SetHighlightedHit take long IDs.
        /// </summary>
        Boolean DeleteMergedIdHitsUsingID(Int32[] hitIDs);


        bool ContainAllIonsResults();

        IList<string> GetMergedIdHitFormulaeUsingID(Int32[] hitIDs);

        Int32 CollisionEnergyLibraryHitID { get; set; }
    }
}
