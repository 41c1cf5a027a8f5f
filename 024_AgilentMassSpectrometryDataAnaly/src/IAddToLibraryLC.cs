using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Add To Library for LC methods
    /// </summary>
    public interface IAddToLibraryLC {
        /// <summary>
        /// Add the sample spectrum to a library.
        /// </summary>
        /// <param name="ds">input dataset</param>
        /// <param name="spec">spectrum</param>
        /// <param name="pset">algorithm parameter set</param>
        void Add( DataSet ds, ISpectrum[] spec, IPSetAddToLibraryLC pset );

        /// <summary>
        /// Seacrches the compound.
        /// </summary>
        /// <param name="cpdParams">The CPD params.</param>
        /// <returns>A search compond.</returns>
        DataSet SearchCompound( IPSetAddToLibraryUserSpectraLC cpdParams );

        /// <summary>
        /// Check for duplicates in library.
        /// </summary>
        /// <param name="cpds">The compounds.</param>
        /// <param name="pset">The parameter set.</param>
        DataSet CheckForDuplicates( DataSet cpds, IPSetAddToLibraryCompoundLC pset );

        /// <summary>
        /// Returns true when specified add-to-library LC parameters are allowed 
        /// by algorithm.
        /// </summary>
        /// <param name="param">object from which data source results are generated.</param>
        /// <returns>true if allowed.</returns>
        bool IsAllowed( IDataItem[] param );
    }
}
