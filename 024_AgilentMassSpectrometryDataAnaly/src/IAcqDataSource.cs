namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// The acquisition specific data source interface.  Any data object whose DataSource is of
    /// this type indicates that the object came as a result of an acquisition prior to reaching
    /// this peak processing software.
    /// </summary>
    public interface IAcqDataSource : IDataSource {
        /// <summary>
        /// Gets the name of the batch directory.
        /// </summary>
        /// <value>The name of the batch directory.</value>
        string BatchDirName { get; }

        /// <summary>
        /// Gets the name of the data path.
        /// </summary>
        /// <value>The name of the data path.</value>
        string DataDirName { get; }

        /// <summary>
        /// The analysis number for this data source as defined in the acquisition sequence for the
        /// batch of runs.  If analyzing samples other than a batch run (like manual mode data),
        /// this would generally be left at the default value of 0, the special case indicating an
        /// unknown analysis number.
        /// </summary>
        int AnalysisNumber { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        int DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        DeviceType DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        int DeviceNumber { get; set; }

        /// <summary>
        /// Gets the device name (acq_method).
        /// </summary>
        string DeviceName { get; set; }
    }
}
