using System;
using System.Data;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for ISpectralLibrarySearchResult.
    /// </summary>
    public interface ISpectralLibrarySearchResult : System.ICloneable
    {
        /// <summary>
        /// Returns the list of search hits
        /// </summary>
        IList<ISpectralLibrarySearchHit> Hits { get; }

        /// <summary>
        /// Returns the result attributes.
        /// </summary>  
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        /// <summary>
        /// Gets the compound hit that was determined to be the 'best' hit
        /// </summary>
        ISpectralLibrarySearchHit GetBest();

        /// <summary>
        /// Returns all hit information in a dataset
        /// </summary>
        System.Data.DataSet GetDataSet();

        /// <summary>
        /// Sets the input ID as the best hit.  Requires a unique calibration assignmentId.       
        /// </summary>
        void SetAsBest(long libraryHitID);

        /// <summary>
        /// Clears the BEST flags on all hits in the CompoundLibraryHits list and sets
        /// this value to false.
        /// </summary>
        void ClearBestFlags();

        /// <summary>
        /// Suggests the best hit to use.  It is primarily used to allow the user to change the result.
        /// This methods finds the first hit with a non-empty CompoundName property and marks it as the best hit.
        /// If no non-empty CompoundName property hits are found, the hit with the highest MatchFactor is chosen
        /// as the best hit.  If both of those methods fail to find a best hit, null is returned.
        /// </summary>
        ISpectralLibrarySearchHit SuggestBest();

        /// <summary>
        /// Allows the user to change the result.
        /// </summary>
        void SetHighlightedHit(long libraryHitID);

        /// <summary>
        /// Gets the Highlighted compound hit 
        /// </summary>
        ISpectralLibrarySearchHit GetHighlightedHit();

        /// <summary>
        /// Returns Type of Library Search using LibrarySearchType Emum defined by Agilent Library.
        /// </summary>
        LibrarySearchType LibrarySearchType { get; }

    }

}
