/*
 * Holds the settings needed to create a 3D spectral trace: device name and number, spectra
 * description, scale factor and units.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class Writer3DCreateInfo : IWriter3DCreateInfo
    {
        /// <summary>
        /// Assigns each argument to the matching property. Description has no parameter and stays
        /// null unless set afterwards.
        /// </summary>
        public Writer3DCreateInfo(string traceId, string deviceName, string deviceNumber, string spectraDescription, double scaleFactor, string units)
        {
            TraceId = traceId;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;
            SpectraDescription = spectraDescription;
            ScaleFactor = scaleFactor;
            Units = units;
        }

        public Writer3DCreateInfo() { }

        public string DeviceName { get; set; }

        public string DeviceNumber { get; set; }

        public string SpectraDescription { get; set; }

        public double ScaleFactor { get; set; }

        public string Units { get; set; }

        public string TraceId { get; set; }

        public string Description { get; set; }
    }
}
