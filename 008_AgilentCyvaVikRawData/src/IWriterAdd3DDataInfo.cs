using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{

    /// <summary>
    /// Interface for writing and appending Spectra data 
    /// </summary>
    public interface IWriterAdd3DDataInfo:IWriterAddDataInfo
    {
        /// <summary>
        /// Type of the detector that was used during acquisition
        /// </summary>
        SpectraDetectorType DetectorType { get; set; }
        /// <summary>
        /// List of Spectrum Records 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Required")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required")]
        List<LCSpectrum> SpectrumRecords { get; set; }
    }

}
