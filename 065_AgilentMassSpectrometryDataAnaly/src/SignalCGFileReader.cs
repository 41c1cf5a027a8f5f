/*
 * Reads the x/y points of one signal from a device's AcqData/<deviceKey>.cg file, using the
 * offset, point count and formats in a SignalInfo from the matching .cd directory. The file is
 * opened in the constructor and held until Dispose, so one instance can read several signals by
 * seeking.
 */
using System;
using System.Linq;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SignalCGFileReader : IDisposable
    {
        string m_deviceKey;
        string m_deviceFile;
        BinaryReader m_br;

        public SignalCGFileReader(IStreamProvider streamProvider, string sampleDirPath, string deviceKey)
            : this(sampleDirPath, deviceKey)
        {
        }

        public SignalCGFileReader(string sampleDirPath, string deviceKey)
        {
            m_deviceKey = deviceKey;
            m_deviceFile = Path.Combine(sampleDirPath, "AcqData/" + deviceKey + ".cg");
            // Because the file opens here, a missing file throws from the constructor, outside the
            // wrapping in ReadSignalChromatogram.
            m_br = new BinaryReader(new FileStream(m_deviceFile, FileMode.Open, FileAccess.Read));
        }

        public void ReadSignalChromatogram(SignalInfo signalInfo, ref double[] xArray, ref float[] yArray)
        {
            try
            {
                // File pointer to the start of stream data.
                m_br.BaseStream.Position = signalInfo.SignalDataOffset;

                SignalPointValueFormat[] pointValueFormat = signalInfo.PointValueFormats;
                // Exactly two formats are required, the first for x and the second for y. Only
                // irregular sampling is handled. Anything else is rejected before any data is
                // read.
                if (pointValueFormat.Length != 2)
                {
                    throw new ApplicationException("Invalid point value format length: expected 2, got " + pointValueFormat.Length);
                }
                XSamplingType samplingType = signalInfo.XSamplingType;
                if (samplingType != XSamplingType.Irregular)
                {
                    throw new ApplicationException("Unsupported XSamplingType: " + samplingType.ToString());
                }

                // X values are read first and y values second, so the y block must follow the x
                // block directly in the file.
                xArray = XYDataReader.ReadXArray(m_br, signalInfo.NumDataPoints, pointValueFormat[0]);
                yArray = XYDataReader.ReadYArray(m_br, signalInfo.NumDataPoints, pointValueFormat[1]);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failed to read signal data from file " + m_deviceFile, ex);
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
                // After Dispose the reader is null, so further reads fail.
                m_br.Close();
                m_br = null;
            }
        }
    }
}
