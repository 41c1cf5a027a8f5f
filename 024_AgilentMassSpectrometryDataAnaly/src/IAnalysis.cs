namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// An analysis with its file and data access.
    /// </summary>
    public interface IAnalysis {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the data access.
        /// </summary>
        IDataAccess DataAccess { get; }
    }
}
