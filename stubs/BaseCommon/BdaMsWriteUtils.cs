// Stands in for the data-system MS write utilities (shared BaseCommon assembly).
// Spectra: each point value array is written in its point value format; a START_DELTA value is written as its
// first value and the step, a SERIES value as all its values, each in the format's data type and divided by the
// scale factor. Only uncompressed spectra are written.
// Devices.xml, MSTS.xml and DefaultMassCal.xml are written in the layouts the repo writes and reads them in
// (041 DevicesManager, 008 MsTimeSegmentWriter, 065 DefaultMassCal).
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BdaMsWriteUtils : IBdaMsWriteUtils
    {
        protected const string AcqDataFolder = "AcqData";

        public virtual void CreateDataFile(string dataFilePath)
        {
            if (Directory.Exists(dataFilePath))
                Directory.Delete(dataFilePath, true);
            Directory.CreateDirectory(Path.Combine(dataFilePath, AcqDataFolder));
        }

        public virtual void ClearDataFile(string dataFilePath, AcqDataClearOptions options)
        {
            string acqData = Path.Combine(dataFilePath, AcqDataFolder);
            if (Directory.Exists(acqData))
                Directory.Delete(acqData, true);
            Directory.CreateDirectory(acqData);
        }

        public virtual void CreateDeviceFile(string dataFilePath, IBdaDevice device)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Devices");
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(root);
            Append(doc, root, "Version", "1");
            XmlElement dev = doc.CreateElement("Device");
            dev.SetAttribute("DeviceID", "1");
            root.AppendChild(dev);
            Append(doc, dev, "Name", device.Name);
            Append(doc, dev, "ModelNumber", device.ModelNumber);
            Append(doc, dev, "OrdinalNumber", device.OrdinalNumber.ToString(CultureInfo.InvariantCulture));
            Append(doc, dev, "SerialNumber", device.SerialNumber);
            Append(doc, dev, "Type", ((int)device.DeviceType).ToString(CultureInfo.InvariantCulture));
            Append(doc, dev, "StoredDataType", ((int)device.StoredDataType).ToString(CultureInfo.InvariantCulture));
            Append(doc, dev, "Delay", device.Delay.ToString(CultureInfo.InvariantCulture));
            Append(doc, dev, "Vendor", ((int)device.Vendor).ToString(CultureInfo.InvariantCulture));
            Append(doc, dev, "DriverVersion", device.DriverVersion);
            Append(doc, dev, "FirmwareVersion", device.FirmwareVersion);
            doc.Save(Path.Combine(Path.Combine(dataFilePath, AcqDataFolder), "Devices.xml"));
        }

        public virtual void WriteTimeSegmentFile(string dataFilePath, IBdaTimeSegmentCollection timeSegments)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("TimeSegments");
            doc.AppendChild(root);
            Append(doc, root, "Version", "3");
            foreach (IBdaTimeSegment ts in timeSegments.TimeSegments)
            {
                XmlElement e = doc.CreateElement("TimeSegment");
                e.SetAttribute("TimeSegmentID", ts.ID.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(e);
                Append(doc, e, "StartTime", ts.StartTime.ToString(CultureInfo.InvariantCulture));
                Append(doc, e, "EndTime", ts.EndTime.ToString(CultureInfo.InvariantCulture));
                Append(doc, e, "NumOfScans", ts.NumberOfScans.ToString(CultureInfo.InvariantCulture));
                Append(doc, e, "FixedCycleLength", ts.FixedCycleLength ? "1" : "0");
                AppendThresholds(doc, e, "MsCentroid", ts.MsAbsPfThreshold, ts.MsRelPfThreshold);
                AppendThresholds(doc, e, "MsMsCentroid", ts.MsMsAbsPfThreshold, ts.MsMsRelPfThreshold);
            }
            if (timeSegments.IrmStatus != IRMStatus.IRMUndefined)
                Append(doc, root, "IRMStatus", ((int)timeSegments.IrmStatus).ToString(CultureInfo.InvariantCulture));
            doc.Save(Path.Combine(Path.Combine(dataFilePath, AcqDataFolder), "MSTS.xml"));
        }

        /// <summary>A threshold element with the thresholds that are set (NaN means unset), none if both are unset.</summary>
        private static void AppendThresholds(XmlDocument doc, XmlElement parent, string name, double abs, double rel)
        {
            if (double.IsNaN(abs) && double.IsNaN(rel))
                return;
            XmlElement e = doc.CreateElement(name);
            if (!double.IsNaN(abs))
                e.SetAttribute("AbsThresh", abs.ToString(CultureInfo.InvariantCulture));
            if (!double.IsNaN(rel))
                e.SetAttribute("RelThresh", rel.ToString(CultureInfo.InvariantCulture));
            parent.AppendChild(e);
        }

        /// <summary>
        /// Adds the calibration to AcqData/DefaultMassCal.xml (made from DefaultMassCal_Example.xml in
        /// templateFolder when there is none yet) and returns the number of calibrations the file holds.
        /// </summary>
        public virtual int WriteTofDefaultCalibration(string templateFolder, string dataFilePath, Agilent.MassSpectrometry.ITofCal calibration)
        {
            if (calibration == null)
                throw new ArgumentNullException("calibration");
            string file = Path.Combine(Path.Combine(dataFilePath, AcqDataFolder), "DefaultMassCal.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(File.Exists(file) ? file : Path.Combine(templateFolder, "DefaultMassCal_Example.xml"));
            XmlNode list = doc.DocumentElement.SelectSingleNode("DefaultCalibrations");
            XmlElement cal = doc.CreateElement("DefaultCalibration");
            list.AppendChild(cal);
            Append(doc, cal, "ApexCalibration", calibration.ApexCalibration() ? "true" : "false");
            for (int i = 0; i < calibration.StepCount(); i++)
            {
                ITofCalStep step = calibration.GetStep(i);
                XmlElement s = doc.CreateElement("Step");
                cal.AppendChild(s);
                XmlElement values = doc.CreateElement("Values");
                ITofCalStepTrad trad = step as ITofCalStepTrad;
                ITofCalStepPoly poly = step as ITofCalStepPoly;
                if (trad != null)
                {
                    Append(doc, s, "CalibrationFormula", "Traditional");
                    Append(doc, values, "Value", trad.A.ToString("R", CultureInfo.InvariantCulture));
                    Append(doc, values, "Value", trad.To.ToString("R", CultureInfo.InvariantCulture));
                }
                else if (poly != null)
                {
                    Append(doc, s, "CalibrationFormula", "Polynomial");
                    Append(doc, s, "ValueUseFlags", ((uint)poly.PowerFlags).ToString(CultureInfo.InvariantCulture));
                    Append(doc, values, "Value", poly.TMin.ToString("R", CultureInfo.InvariantCulture));
                    Append(doc, values, "Value", poly.TMax.ToString("R", CultureInfo.InvariantCulture));
                    if (poly.Coefficients != null)
                        foreach (double c in poly.Coefficients)
                            Append(doc, values, "Value", c.ToString("R", CultureInfo.InvariantCulture));
                }
                Append(doc, s, "Weighting", ((int)step.Weighting).ToString(CultureInfo.InvariantCulture));
                s.AppendChild(values);
            }
            doc.Save(file);
            return list.SelectNodes("DefaultCalibration").Count;
        }

        public virtual long WriteProfileScanData(BinaryWriter writer, Array[] values, IMsSpectrumFmt format,
            out int byteCount, out int pointCount, out int uncompressedByteCount)
        {
            long offset = WriteSpectrum(writer, values, format, out byteCount, out pointCount);
            uncompressedByteCount = byteCount;
            return offset;
        }

        public virtual long WritePeakDetectedScanData(BinaryWriter writer, Array[] values, IMsSpectrumFmt format,
            out int byteCount, out int pointCount)
        {
            return WriteSpectrum(writer, values, format, out byteCount, out pointCount);
        }

        protected long WriteSpectrum(BinaryWriter writer, Array[] values, IMsSpectrumFmt format, out int byteCount, out int pointCount)
        {
            if (values == null || values.Length != format.NumValuesPerPoint)
                throw new ArgumentException("One value array per point value format is needed.");
            if (format.CompressionScheme != CompressionScheme.None)
                throw new NotSupportedException("Compression " + format.CompressionScheme + " is not written by this writer.");
            writer.Flush();
            long offset = writer.BaseStream.Length;
            writer.BaseStream.Seek(0, SeekOrigin.End);
            pointCount = values.Length > 0 ? values[values.Length - 1].Length : 0;
            for (int i = 0; i < values.Length; i++)
            {
                IMsValueFmt valueFmt = format.PointValueFmt(i);
                Array array = values[i];
                double scale = valueFmt.ScaleFactor == 0 ? 1.0 : valueFmt.ScaleFactor;
                if (valueFmt.StorageScheme == PointValueStorageScheme.PSS_XStartXPerPoint)
                {
                    double first = array.Length > 0 ? Convert.ToDouble(array.GetValue(0), CultureInfo.InvariantCulture) : 0;
                    double step = array.Length > 1 ? Convert.ToDouble(array.GetValue(1), CultureInfo.InvariantCulture) - first : 0;
                    WriteValue(writer, first / scale, valueFmt.DataType);
                    WriteValue(writer, step / scale, valueFmt.DataType);
                }
                else
                {
                    foreach (object v in array)
                        WriteValue(writer, Convert.ToDouble(v, CultureInfo.InvariantCulture) / scale, valueFmt.DataType);
                }
            }
            writer.Flush();
            byteCount = (int)(writer.BaseStream.Length - offset);
            return offset;
        }

        protected static void WriteValue(BinaryWriter writer, double value, DataFileValueDataType type)
        {
            switch (type)
            {
                case DataFileValueDataType.DFVT_BYTE: writer.Write((byte)value); break;
                case DataFileValueDataType.DFVT_INT16: writer.Write((short)Math.Round(value)); break;
                case DataFileValueDataType.DFVT_INT32: writer.Write((int)Math.Round(value)); break;
                case DataFileValueDataType.DFVT_INT64: writer.Write((long)Math.Round(value)); break;
                case DataFileValueDataType.DFVT_SINGLE: writer.Write((float)value); break;
                default: writer.Write(value); break;
            }
        }

        protected static void Append(XmlDocument doc, XmlNode parent, string name, string text)
        {
            XmlElement e = doc.CreateElement(name);
            e.InnerText = text ?? string.Empty;
            parent.AppendChild(e);
        }
    }
}
