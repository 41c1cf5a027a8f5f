using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// File selection for the batch extractor.
    /// </summary>
    public interface IBatchExtractorFileSelect : System.ICloneable {
        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Gets or sets whether the file is shown automatically.
        /// </summary>
        bool AutoShow { get; set; }

        /// <summary>
        /// Gets or sets the sample groups.
        /// </summary>
        List<string> SampleGroups { get; set; }

        /// <summary>
        /// Creates a copy of this object as an interface.
        /// </summary>
        IBatchExtractorFileSelect Clone();

        /// <summary>
        /// Determines whether the specified selection is equal to this one.
        /// </summary>
        bool Equals( IBatchExtractorFileSelect other );
    }
}
