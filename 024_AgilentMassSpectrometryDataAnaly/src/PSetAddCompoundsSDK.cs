using System;
using Agilent.CyvaVik.Framework.Common;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis.Preferences;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines a <code>ParameterSet</code> in which much of the data needed to add compounds to a library is stored.
    /// </summary>
    public interface IPSetAddToLibraryLC : IParameterSet
    {
        /// <summary>
        /// Gets or sets the full file path of the target library.
        /// </summary>
        String SpectralLibraryPath { get; set; }
        /// <summary>
        /// Gets or sets the maximum difference in retention time allowed.
        /// </summary>
        double RetentionTimeTolerance { get; set; }
        /// <summary>
        /// Gets or sets the relative mass tolerance.
        /// </summary>
        double RelativeMassTolerance { get; set; }
        /// <summary>
        /// Gets or sets the absolute mass tolerance.
        /// </summary>
        double AbsoluteMassTolerance { get; set; }
        /// <summary>
        /// Gets or sets if is an absolute or a relative mass tolerance.
        /// </summary>
        Boolean UseAbsoluteMassTolerance { get; set; }
        /// <summary>
        /// Gets or sets if the log should contain more detail.
        /// </summary>
        Boolean ShowDetailedLog { get; set; }
        /// <summary>
        /// Gets or sets if the compounds shouldn't be added to the library if there is already a compound with the
        /// same none.
        /// </summary>
        ConflictResolution SpectrumConflict { get; set; }
    }
    /// <summary>
    /// Defines a <code>ParameterSet</code> in which the extra data needed to add a compound to a library is stored.
    /// Displayed in the Add to Library UI.
    /// </summary>
    public interface IPSetAddToLibraryCompoundLC : IPSetAddToLibraryLC
    {
        /// <summary>
        /// When true, duplicate compounds are flagged and still handled by SpectrumConflict.
        /// </summary>
        bool FlagDuplicates { get; set; }
        /// <summary>
        /// Gets or sets the retention time.
        /// </summary>
        double RetentionTime { get; set; }
        /// <summary>
        /// Gets or sets the mass.
        /// </summary>
        double Mass { get; set; }
        /// <summary>
        /// Clone and Equals cover the compound fields as well as the base library settings.
        /// </summary>
        IPSetAddToLibraryCompoundLC Clone();
        Boolean Equals(IPSetAddToLibraryCompoundLC other);
    }
}
