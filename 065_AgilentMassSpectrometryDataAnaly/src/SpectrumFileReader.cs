/*
 * Reads the x/y points of single spectra from a device's AcqData/<deviceKey>.sp file, which is
 * opened in the constructor and held until Dispose. ReadSpectrum seeks to a SpectrumRecord's
 * offset and reads its PointCount x values, then the same number of y values, in the formats given
 * by the SpectrumHeader.
 */
using System;
using System.Linq;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SpectrumFileReader : IDisposable
    {
        string m_deviceKey;
        string m_deviceFile;
        BinaryReader m_br;

        public SpectrumFileReader(IStreamProvider streamProvider, string sampleDirPath, string deviceKey)
            : this(sampleDirPath, deviceKey)
        {
        }

        public SpectrumFileReader(string sampleDirPath, string deviceKey)
        {
            m_deviceKey = deviceKey;
            m_deviceFile = Path.Combine(sampleDirPath, "AcqData/" + deviceKey + ".sp");
            // A missing file throws here, from the constructor, not from ReadSpectrum.
            m_br = new BinaryReader(new FileStream(m_deviceFile, FileMode.Open, FileAccess.Read));
        }

        public void ReadSpectrum(SpectrumHeader header, SpectrumRecord spectrumRecord, ref double[] xArray, ref float[] yArray)
        {
            try
            {
                // File pointer to the start of point data.
                m_br.BaseStream.Position = spectrumRecord.SpectrumOffset;

                int numDataPoints = spectrumRecord.PointCount;
                xArray = XYDataReader.ReadXArray(m_br, numDataPoints, header.XPointValueFormat);
                yArray = XYDataReader.ReadYArray(m_br, numDataPoints, header.YPointValueFormat);
            }
            catch (Exception ex)
            {
                // Errors from seeking or reading surface as an ApplicationException naming the
                // file.
                throw new ApplicationException("Failed to read spectrum data from file " + m_deviceFile, ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_br.Close();
                m_br = null;
            }
        }
    }
}
