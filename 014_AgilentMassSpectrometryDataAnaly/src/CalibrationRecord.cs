/*
 * Writes one calibration row as a fixed sequence of fields and reads such a sequence back into a
 * new row of a QuantitationDataSet. A null column is written as a sentinel value: an empty string,
 * double.MinValue, byte 255 or Int64 zero. On reading, a field equal to its sentinel is not
 * assigned, so the column stays null. Write returns the byte count that BinaryBatch stores as the
 * record length. Read picks a reader from the schema version and throws for versions it does not
 * list.
 */
using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Class for parsing calibration rows from quantitative analysis results in binary format.
    /// </summary>
    public class CalibrationRecord
    {
        /// <summary>
        /// The field order here must match Read_0x1000F exactly, because nothing in the record
        /// marks where one field ends and the next begins.
        /// </summary>
        public static int Write(QuantitationDataSet.CalibrationRow row, BinaryWriter bw)
        {
            // Remembered so the record length can be taken as the distance the stream has moved,
            // whatever the field sizes turn out to be.
            long origpos = bw.BaseStream.Position;

            // The reader takes these four IDs back with ReadInt16, and treats Int16.MinValue as an
            // absent ID.
            bw.Write(row.BatchID);
            bw.Write(row.SampleID);
            bw.Write(row.CompoundID);
            bw.Write(row.LevelID);

            // A non-null date is converted to UTC before ToBinary, and zero marks null.
            // BinaryBatch.FromBinary turns it back into local time for schema 65568 and later.
            bw.Write(row.IsCalibrationSTDAcquisitionDateTimeNull() ? (Int64)0 : BinaryBatch.ToBinary(row.CalibrationSTDAcquisitionDateTime));
            // BinaryWriter writes each string with a length prefix, so an empty string takes one
            // byte and ReadString recovers it as String.Empty.
            bw.Write(row.IsCalibrationSTDPathNameNull() ? "" : row.CalibrationSTDPathName);

            bw.Write(row.IsCalibrationTypeNull() ? "" : row.CalibrationType);
            bw.Write(row.IsLevelAverageCounterNull() ? double.MinValue : row.LevelAverageCounter);
            bw.Write(row.IsLevelConcentrationNull() ? double.MinValue : row.LevelConcentration);
            // Convert.ToByte of a bool gives 0 or 1, so 255 can only mean a null LevelEnable.
            bw.Write(row.IsLevelEnableNull() ? (byte)255 : Convert.ToByte(row.LevelEnable));
            bw.Write(row.IsLevelLastUpdateTimeNull() ? (Int64)0 : BinaryBatch.ToBinary(row.LevelLastUpdateTime));
            bw.Write(row.IsLevelNameNull() ? "" : row.LevelName);
            bw.Write(row.IsLevelResponseNull() ? double.MinValue : row.LevelResponse);
            bw.Write(row.IsLevelResponseFactorNull() ? double.MinValue : row.LevelResponseFactor);
            bw.Write(row.IsLevelRSDNull() ? double.MinValue : row.LevelRSD);

            // Counts only the record body; the 8-byte type and length header written by
            // BinaryBatch.WriteRecordHeader comes before origpos.
            int reclen = (int)(bw.BaseStream.Position - origpos);
            return reclen;
        }

        /// <summary>
        /// This version of read is dependent on the rules that Read methods never fail
        /// and that the application and binary schema versions are compatible (validated at save/load qresults)
        /// </summary>
        public static QuantitationDataSet.CalibrationRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Schema versions that are not listed, such as 65578 through 65583, fall through to
            // the exception below. All listed versions share one reader, which branches inside on
            // version thresholds.
            switch (schemaVersion)
            {
                // backward compatibility section
                case 65541:     // 1.0.0.5
                case 65542:     // 1.0.0.6
                case 65543:     // 1.0.0.7
                case 65544:     // 1.0.0.8
                case 65545:     // 1.0.0.9
                case 65546:     // 1.0.0.10
                case 65547:     // 1.0.0.11
                case 65548:     // 1.0.0.12
                case 65549:     // 1.0.0.13
                case 65550:     // 1.0.0.14
                case 65551:     // 1.0.0.15
                case 65552:     // 1.0.0.16
                case 65553:     // 1.0.0.17
                case 65554:     // 1.0.0.18
                case 65555:     // 1.0.0.19
                case 65556:     // 1.0.0.20
                case 65557:     // 1.0.0.21
                case 65558:     // 1.0.0.22
                case 65559:     // 1.0.0.23
                case 65560:     // 1.0.0.24
                case 65561:     // 1.0.0.25
                case 65562:     // 1.0.0.26
                case 65563:     // 1.0.0.27
                case 65564:     // 1.0.0.28
                case 65565:     // 1.0.0.29
                case 65566:     // 1.0.0.30
                case 65567:     // 1.0.0.31
                case 65568:     // 1.0.0.32
                case 65569:     // 1.0.0.33
                case 65570:     // 1.0.0.34
                case 65571:     // 1.0.0.35
                case 65572:     // 1.0.0.36
                case 65573:     // 1.0.0.37
                case 65574:     // 1.0.0.38
                case 65575:     // 1.0.0.39
                case 65576:     // 1.0.0.40
                case 65577:     // 1.0.0.41
                case 65584:     // 1.0.0.48
                case 65585:     // 1.0.0.49
                case 65586:     // 1.0.0.50
                case 65587:     // 1.0.0.51
                case 65588:     // 1.0.0.52
                case 65589:     // 1.0.0.53
                case 65590:     // 1.0.0.54
                case 65591:     // 1.0.0.55
                case 65592:     // 1.0.0.56
                case 65593:     // 1.0.0.57
                case 65600:     // 1.0.0.64
                case 65601:     // 1.0.0.65
                case 65602:     // 1.0.0.66
                case 65603:     // 1.0.0.67
                case 65604:     // 1.0.0.68
                case 65605:     // 1.0.0.69
                case 65606:     // 1.0.0.70
                case 65607:     // 1.0.0.71
                case 65608:     // 1.0.0.72
                case 65609:     // 1.0.0.73
                case QuantitativeAnalysisApp.SchemaVersion:
                    return Read_0x1000F(ds, br, schemaVersion);
            }
            throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, QuantitativeAnalysisApp.SchemaVersion));
        }
        /// <summary>
        /// Builds a detached row; the caller (BinaryBatch.ReadImpl) adds it to the Calibration
        /// table.
        /// </summary>
        private static QuantitationDataSet.CalibrationRow Read_0x1000F(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Note: complies with the following assumption:
            //      All Read methods return with a valid row object.
            //      The application and binary schema versions are compatible, enforced by test at load qresults

            QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();

            // Scratch values reused for each field; each one is compared with its type's sentinel
            // before it is assigned.
            Int16 i16 = 0;
            Int64 i64 = 0;
            string s = "";
            double d = 0.0;
            byte b = 0;

            i16 = br.ReadInt16();
            // Int16.MinValue leaves the ID column unassigned rather than storing the sentinel.
            if (Int16.MinValue != i16)
            {
                row.BatchID = i16;
            }

            i16 = br.ReadInt16();
            if (Int16.MinValue != i16)
            {
                row.SampleID = i16;
            }

            i16 = br.ReadInt16();
            if (Int16.MinValue != i16)
            {
                row.CompoundID = i16;
            }

            i16 = br.ReadInt16();
            if (Int16.MinValue != i16)
            {
                row.LevelID = i16;
            }

            // Files with an older schema hold no acquisition date field here, so reading it would
            // shift every later field. For example, with schema 65550 the next read is the path
            // string.
            if (65551 /* 1.0.0.15 */ <= schemaVersion)
            {
                // Schemas before 65551 did not store the time zone used.
                // Which will affect dates of acquisition relative to local times for other
                // columns added in this schema 65551
                i64 = br.ReadInt64();
                if (0L != i64)
                {
                    // For schemas from 65551 up to 65567, the value is taken as written, with no
                    // conversion to local time.
                    row.CalibrationSTDAcquisitionDateTime = BinaryBatch.FromBinary(i64, schemaVersion);
                }
            }

            s = br.ReadString();
            // An empty string means null on reading, so a real empty path cannot be told apart
            // from a missing one.
            if (String.Empty != s)
            {
                row.CalibrationSTDPathName = s;
            }

            s = br.ReadString();
            if (String.Empty != s)
            {
                row.CalibrationType = s;
            }

            d = br.ReadDouble();
            // double.MinValue is the null marker, so a genuine value equal to it would be read
            // back as null.
            if (double.MinValue != d)
            {
                row.LevelAverageCounter = d;
            }

            d = br.ReadDouble();
            if (double.MinValue != d)
            {
                row.LevelConcentration = d;
            }

            b = br.ReadByte();
            if (255 != b)
            {
                // Any byte other than 0 and 255 becomes true.
                row.LevelEnable = Convert.ToBoolean(b);
            }

            // This has the same schema gate as the acquisition date, because both date fields were
            // added together.
            if (65551 /* 1.0.0.15 */ <= schemaVersion)
            {
                // Schemas before 65551 did not store the time zone used.
                // Which will affect dates of acquisition relative to local times for other
                // columns added in this schema 65551
                i64 = br.ReadInt64();
                if (0L != i64)
                {
                    row.LevelLastUpdateTime = BinaryBatch.FromBinary(i64, schemaVersion);
                }
            }

            s = br.ReadString();
            if (String.Empty != s)
            {
                row.LevelName = s;
            }

            d = br.ReadDouble();
            if (double.MinValue != d)
            {
                row.LevelResponse = d;
            }

            d = br.ReadDouble();
            if (double.MinValue != d)
            {
                row.LevelResponseFactor = d;
            }

            d = br.ReadDouble();
            if (double.MinValue != d)
            {
                row.LevelRSD = d;
            }
            // Every remaining field is read even when its value is null, so the stream ends up
            // exactly at the end of this record.
            return row;
        }
    }
}
