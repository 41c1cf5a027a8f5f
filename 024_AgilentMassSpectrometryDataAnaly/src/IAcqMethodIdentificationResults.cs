using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// interface for IAcqMethod search result data structure
    /// </summary>
    /// <remarks>
    /// a collection of IAcqMethodIdentificationHit
    /// </remarks>
    public interface IAcqMethodIdentificationResults : ICloneable {
        /// <summary>
        /// Hit - IAcqMethodIdentificationHit
        /// </summary>
        IList<IAcqMethodIdentificationHit> Hits { get; }
        /// <summary>
        /// IAcqMethodIdentificationHit's key attribute and definition
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        /// <summary>
        /// set all IAcqMethodIdentificationHit attribute as none-best
        /// </summary>
        void ClearBestFlags();
        /// <summary>
        /// high light a IAcqMethodIdentificationHit, and only one item will be selected at the moment
        /// </summary>
        void SetHighlightedHit(long hitID);
        /// <summary>
        /// sets one IAcqMethodIdentificationHit as best
        /// </summary>
        void SetAsBest(long hitID);
        /// <summary>
        /// gets the best hit
        /// </summary>
        /// <returns>the best hit</returns>
        IAcqMethodIdentificationHit GetBest();
        /// <summary>
        /// gets the highlighted hit
        /// </summary>
        /// <returns>A <see cref="IAcqMethodIdentificationHit"/></returns>
        IAcqMethodIdentificationHit GetHighlightedHit();
        /// <summary>
        /// gets the GetDataSet
        /// </summary>
        /// <returns>A dataset</returns>
        DataSet GetDataSet();
    }
}
