/*
 * Carries a batch of spectra for one 3D trace, tagged with the trace ID and the detector type they
 * come from.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class WriterAdd3DDataInfo : IWriterAdd3DDataInfo
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Required")]
        public WriterAdd3DDataInfo(string traceId, SpectraDetectorType detectorType, List<LCSpectrum> spectrumRecords)
        {
            TraceId = traceId;
            DetectorType = detectorType;
            // Keeps the caller's list object itself, so spectra added to that list later also
            // appear in SpectrumRecords.
            SpectrumRecords = spectrumRecords;
        }
        /// <summary>
        /// The parameterless form leaves SpectrumRecords null until it is assigned.
        /// </summary>
        public WriterAdd3DDataInfo() { }

        public SpectraDetectorType DetectorType { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Required")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required")]
        public List<LCSpectrum> SpectrumRecords { get; set; }

        public string TraceId { get; set; }

        public string Description { get; set; }
    }
}
