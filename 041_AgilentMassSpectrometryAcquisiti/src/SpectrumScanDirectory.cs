using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.Acquisition
{
    using TraceMe = Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe;

    /// <summary>
    /// Writes the spectra of one device: the points go to &lt;Name&gt;&lt;Ordinal&gt;.sp as they are added,
    /// the directory of the spectra to &lt;Name&gt;&lt;Ordinal&gt;.sd on Close.
    /// .sd layout: int version, 64 checksum bytes, int device number, int ordinal number, the x and the y
    /// point formats (DataPoint), int record count, then per spectrum: int scan id, double scan time,
    /// double total y, double sampling period, int format id (1), long offset in the .sp, int byte count,
    /// int point count, double min x, max x, min y, max y.
    /// .sp: per spectrum, x start and x step (double), then the y values (double). The caller gives no
    /// x step, so the points of a spectrum lie one x unit apart (one nm for a diode array).
    /// </summary>
    internal class SpectrumScanDirectory
    {
        internal const int FileVersion = 1;
        internal const int SpectrumFormatId = 1;
        internal const double XStep = 1.0;

        class Record
        {
            public double ScanTime, TotalY, SamplingPeriod, MinX, MaxX, MinY, MaxY;
            public long Offset;
            public int ByteCount, PointCount;
        }

        readonly string m_AcqDataDir;
        readonly List<Record> m_Records = new List<Record>();
        string m_DeviceKey;
        int m_OrdinalNumber;
        int m_DeviceNumber;
        FileStream m_DataStream;
        BinaryWriter m_DataWriter;

        public SpectrumScanDirectory(string acqDataDir)
        {
            m_AcqDataDir = acqDataDir;
        }

        public void SetDeviceInfo(string deviceName, int ordinalNumber, int deviceNumber)
        {
            TraceMe.Entry(1, "SpectrumScanDirectory::SetDeviceInfo");
            m_DeviceKey = deviceName + ordinalNumber;
            m_OrdinalNumber = ordinalNumber;
            m_DeviceNumber = deviceNumber;
            m_DataStream = new FileStream(Path.Combine(m_AcqDataDir, m_DeviceKey + ".sp"), FileMode.Create, FileAccess.Write);
            m_DataWriter = new BinaryWriter(m_DataStream);
            TraceMe.Exit(1, "SpectrumScanDirectory::SetDeviceInfo");
        }

        public void AddSpectrum(double scanTime, double samplingPeriod, double xStart, double[] yArray)
        {
            if (m_DataWriter == null)
                throw new InvalidOperationException("SetDeviceInfo must be called first.");
            if (yArray == null)
                throw new ArgumentNullException("yArray");
            Record r = new Record { ScanTime = scanTime, SamplingPeriod = samplingPeriod, Offset = m_DataStream.Position,
                PointCount = yArray.Length, MinX = xStart, MaxX = xStart + XStep * Math.Max(0, yArray.Length - 1),
                MinY = yArray.Length > 0 ? double.MaxValue : 0, MaxY = yArray.Length > 0 ? double.MinValue : 0 };
            m_DataWriter.Write(xStart);
            m_DataWriter.Write(XStep);
            foreach (double y in yArray)
            {
                m_DataWriter.Write(y);
                r.TotalY += y;
                r.MinY = Math.Min(r.MinY, y);
                r.MaxY = Math.Max(r.MaxY, y);
            }
            r.ByteCount = (int)(m_DataStream.Position - r.Offset);
            m_Records.Add(r);
        }

        public void Close()
        {
            if (m_DataWriter == null)
                return;
            m_DataWriter.Close();
            m_DataWriter = null;
            using (BinaryWriter dir = new BinaryWriter(new FileStream(Path.Combine(m_AcqDataDir, m_DeviceKey + ".sd"), FileMode.Create)))
            {
                dir.Write(FileVersion);
                dir.Write(new byte[SignalDirectory.MaxChecksumBytes]);
                dir.Write(m_DeviceNumber);
                dir.Write(m_OrdinalNumber);
                new DataPoint(0, (int)DataValueType.Wavelength, (int)DataFileValueDataType.DFVT_DOUBLE,
                    (int)PointValueStorageScheme.PSS_XStartXPerPoint, null).WriteDataPointInfo(dir);
                new DataPoint(1, (int)DataValueType.OpticalAbsorption, (int)DataFileValueDataType.DFVT_DOUBLE,
                    (int)PointValueStorageScheme.PSS_ArrayOfXyValues, null).WriteDataPointInfo(dir);
                dir.Write(m_Records.Count);
                for (int i = 0; i < m_Records.Count; i++)
                {
                    Record r = m_Records[i];
                    dir.Write(i + 1);
                    dir.Write(r.ScanTime);
                    dir.Write(r.TotalY);
                    dir.Write(r.SamplingPeriod);
                    dir.Write(SpectrumFormatId);
                    dir.Write(r.Offset);
                    dir.Write(r.ByteCount);
                    dir.Write(r.PointCount);
                    dir.Write(r.MinX);
                    dir.Write(r.MaxX);
                    dir.Write(r.MinY);
                    dir.Write(r.MaxY);
                }
            }
            m_Records.Clear();
        }
    }
}
