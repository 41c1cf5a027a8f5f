/*
 * Serializes a batch row from the quantitation data set into a fixed-order binary record, and
 * rebuilds rows from records written under several schema versions. Write emits the row's columns
 * in one fixed order and replaces each null column with a marker: an empty string, 0 for Int64
 * date-times, the type's MinValue for numbers, or 255 for booleans. Read chooses one of three
 * private readers by schema version. Each reader consumes fields in exactly the order its layout
 * used, and leaves a column unset when it reads that column's marker. The newest reader also
 * checks the version before reading some fields, so its read order and version checks must stay in
 * step with Write, or every later field is read from the wrong bytes.
 */
using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Helper class for handling serialization of <see cref="QuantitationDataSet.BatchRow"/> objects.
    /// </summary>
    public class BatchRecord
    {
        /// <summary>
        /// Writes the specified <see cref="QuantitationDataSet.BatchRow"/> to the supplied
        /// <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="row">
        /// A reference to the <see cref="QuantitationDataSet.BatchRow"/> to be written.
        /// </param>
        /// <param name="bw">
        /// A reference to the <see cref="BinaryWriter"/> that will be used to write the row.
        /// </param>
        /// <returns>
        /// The number of bytes written.
        /// </returns>
        public static int Write(QuantitationDataSet.BatchRow row, BinaryWriter bw)
        {
            // The stream position is captured before any field is written, so the byte count
            // returned at the end can be taken as a difference; reading Position needs a seekable
            // base stream.
            long startOfRow = bw.BaseStream.Position;

            // BatchID and SampleID are written with no null check, while all three readers read
            // them as Int16 and treat short.MinValue as unset. The field order from here to Vial
            // is the record layout and matches the read order in Read_0x10009 field for field.
            bw.Write(row.BatchID);
            bw.Write(row.SampleID);
            // A null date-time is written as 0, and a present one as the value from
            // BinaryBatch.ToBinary. The readers read this slot as Int64 and call FromBinary only
            // when it is nonzero.
            bw.Write(row.IsAcqDateTimeNull() ? 0 : BinaryBatch.ToBinary(row.AcqDateTime));
            // AcqDateTimeLocal differs from the other date-times: it goes through the ToBinary
            // overload whose result is a string, so it is stored length-prefixed with an empty
            // string for null. Read_0x10009 reads this slot only from schema 0x10027 on.
            bw.Write(row.IsAcqDateTimeLocalNull() ? "" : BinaryBatch.ToBinary(row.AcqDateTimeLocal));
            // Nullable strings use the empty string as the null marker, so a column that holds an
            // empty string is also read back as unset rather than as an empty value.
            bw.Write(row.IsAcqMethodFileNameNull() ? "" : row.AcqMethodFileName);
            bw.Write(row.IsAcqMethodPathNameNull() ? "" : row.AcqMethodPathName);
            bw.Write(row.IsAcqOperatorNull() ? "" : row.AcqOperator);
            bw.Write(row.IsBalanceOverrideNull() ? "" : row.BalanceOverride);
            bw.Write(row.IsBarcodeNull() ? "" : row.Barcode);
            // Nullable short columns use short.MinValue as their marker, so a stored value of
            // -32768 is read back as unset.
            bw.Write(row.IsCalibrationReferenceSampleIDNull() ? short.MinValue : row.CalibrationReferenceSampleID);
            bw.Write(row.IsCommentNull() ? "" : row.Comment);
            // Booleans take one byte: Convert.ToByte maps false to 0 and true to 1, and 255 marks
            // null, which the readers test before Convert.ToBoolean turns the byte back into a
            // bool.
            bw.Write(row.IsCompletedNull() ? (byte)255 : Convert.ToByte(row.Completed));
            bw.Write(row.IsDADateTimeNull() ? 0 : BinaryBatch.ToBinary(row.DADateTime));
            bw.Write(row.IsDAMethodFileNameNull() ? "" : row.DAMethodFileName);
            bw.Write(row.IsDAMethodPathNameNull() ? "" : row.DAMethodPathName);
            bw.Write(row.IsDataFileNameNull() ? "" : row.DataFileName);
            bw.Write(row.IsDataPathNameNull() ? "" : row.DataPathName);
            // Nullable doubles use double.MinValue as their marker; the readers compare with exact
            // equality, which matches because the marker is written bit for bit, while a NaN
            // passes the check and is assigned.
            bw.Write(row.IsDilutionNull() ? double.MinValue : row.Dilution);
            bw.Write(row.IsDualInjectorNull() ? (byte)255 : Convert.ToByte(row.DualInjector));
            // Read_0x10009 consumes this Int64 slot only when the version is at least 0x10024, and
            // the DualInjectorBarcode string after it only from 0x10031.
            bw.Write(row.IsDualInjectorAcqDateTimeNull() ? 0 : BinaryBatch.ToBinary(row.DualInjectorAcqDateTime));
            bw.Write(row.IsDualInjectorBarcodeNull() ? "" : row.DualInjectorBarcode);
            bw.Write(row.IsDualInjectorExpectedBarcodeNull() ? "" : row.DualInjectorExpectedBarcode);
            // Nullable int columns use int.MinValue as their marker.
            bw.Write(row.IsDualInjectorVialNull() ? int.MinValue : row.DualInjectorVial);
            bw.Write(row.IsDualInjectorVolumeNull() ? double.MinValue : row.DualInjectorVolume);
            bw.Write(row.IsEquilibrationTimeNull() ? double.MinValue : row.EquilibrationTime);
            bw.Write(row.IsExpectedBarcodeNull() ? "" : row.ExpectedBarcode);
            bw.Write(row.IsGraphicSampleChromatogramNull() ? "" : row.GraphicSampleChromatogram);
            bw.Write(row.IsInjectionsPerPositionNull() ? int.MinValue : row.InjectionsPerPosition);
            bw.Write(row.IsInjectorVolumeNull() ? double.MinValue : row.InjectorVolume);
            bw.Write(row.IsInstrumentNameNull() ? "" : row.InstrumentName);
            bw.Write(row.IsInstrumentTypeNull() ? "" : row.InstrumentType);
            bw.Write(row.IsISTDDilutionNull() ? double.MinValue : row.ISTDDilution);
            bw.Write(row.IsLevelNameNull() ? "" : row.LevelName);
            bw.Write(row.IsLockedNull() ? (byte)255 : Convert.ToByte(row.Locked));
            // MatrixSpikeDilution, like SurrogateDilution further down, is read back only for
            // schema versions from 0x1000C on.
            bw.Write(row.IsMatrixSpikeDilutionNull() ? double.MinValue : row.MatrixSpikeDilution);
            bw.Write(row.IsMatrixSpikeGroupNull() ? "" : row.MatrixSpikeGroup);
            // MatrixType is read back only for schema 0x10028 and later.
            bw.Write(row.IsMatrixTypeNull() ? "" : row.MatrixType);
            bw.Write(row.IsOutlierCCTimeNull() ? "" : row.OutlierCCTime);
            bw.Write(row.IsPlateCodeNull() ? "" : row.PlateCode);
            bw.Write(row.IsPlatePositionNull() ? "" : row.PlatePosition);
            bw.Write(row.IsQuantitationMessageNull() ? "" : row.QuantitationMessage);
            bw.Write(row.IsRackCodeNull() ? "" : row.RackCode);
            bw.Write(row.IsRackPositionNull() ? "" : row.RackPosition);
            // The four valve-position strings form one group that Read_0x10009 reads only when the
            // version is at least 0x10035; below that all four are skipped together.
            bw.Write(row.IsRunStartValvePositionDescriptionNull() ? "" : row.RunStartValvePositionDescription);
            bw.Write(row.IsRunStartValvePositionNumberNull() ? "" : row.RunStartValvePositionNumber);
            bw.Write(row.IsRunStopValvePositionDescriptionNull() ? "" : row.RunStopValvePositionDescription);
            bw.Write(row.IsRunStopValvePositionNumberNull() ? "" : row.RunStopValvePositionNumber);
            bw.Write(row.IsSampleAmountNull() ? double.MinValue : row.SampleAmount);
            bw.Write(row.IsSampleApprovedNull() ? (byte)255 : Convert.ToByte(row.SampleApproved));
            bw.Write(row.IsSampleGroupNull() ? "" : row.SampleGroup);
            bw.Write(row.IsSampleInformationNull() ? "" : row.SampleInformation);
            bw.Write(row.IsSampleNameNull() ? "" : row.SampleName);
            bw.Write(row.IsSamplePositionNull() ? "" : row.SamplePosition);
            // The SamplePrep names are absent from the 0x10005 and 0x10006 layouts but are read
            // with no version check by Read_0x10009.
            bw.Write(row.IsSamplePrepFileNameNull() ? "" : row.SamplePrepFileName);
            bw.Write(row.IsSamplePrepPathNameNull() ? "" : row.SamplePrepPathName);
            bw.Write(row.IsSampleTypeNull() ? "" : row.SampleType);
            bw.Write(row.IsSamplingDateTimeNull() ? 0 : BinaryBatch.ToBinary(row.SamplingDateTime));
            bw.Write(row.IsSamplingTimeNull() ? double.MinValue : row.SamplingTime);
            // SequenceFileName and SequencePathName are read back only from schema 0x10024 on.
            bw.Write(row.IsSequenceFileNameNull() ? "" : row.SequenceFileName);
            bw.Write(row.IsSequencePathNameNull() ? "" : (row.SequencePathName));
            bw.Write(row.IsSurrogateDilutionNull() ? double.MinValue : row.SurrogateDilution);
            bw.Write(row.IsTotalSampleAmountNull() ? double.MinValue : row.TotalSampleAmount);
            bw.Write(row.IsTrayNameNull() ? "" : row.TrayName);
            // The reader takes the tune timestamp and tune file name from 0x1000F on, and the tune
            // path name from 0x10011 on.
            bw.Write(row.IsTuneFileLastTimeStampNull() ? 0 : BinaryBatch.ToBinary(row.TuneFileLastTimeStamp));
            bw.Write(row.IsTuneFileNameNull() ? "" : row.TuneFileName);
            bw.Write(row.IsTunePathNameNull() ? "" : row.TunePathName);
            bw.Write(row.IsUserDefinedNull() ? "" : row.UserDefined);
            bw.Write(row.IsUserDefined1Null() ? "" : row.UserDefined1);
            bw.Write(row.IsUserDefined2Null() ? "" : row.UserDefined2);
            bw.Write(row.IsUserDefined3Null() ? "" : row.UserDefined3);
            bw.Write(row.IsUserDefined4Null() ? "" : row.UserDefined4);
            bw.Write(row.IsUserDefined5Null() ? "" : row.UserDefined5);
            bw.Write(row.IsUserDefined6Null() ? "" : row.UserDefined6);
            bw.Write(row.IsUserDefined7Null() ? "" : row.UserDefined7);
            bw.Write(row.IsUserDefined8Null() ? "" : row.UserDefined8);
            bw.Write(row.IsUserDefined9Null() ? "" : row.UserDefined9);
            // Vial closes the record, and nothing marks the end, so a reader that consumes one
            // field too many or too few runs into the bytes of the next record.
            bw.Write(row.IsVialNull() ? int.MinValue : row.Vial);

            // The count is the distance the stream moved, cast to int, and varies with the string
            // lengths; for example, a start at 1,000 and an end at 1,412 returns 412.
            return ((int)(bw.BaseStream.Position - startOfRow));
        }

        /// <summary>
        /// Reads the current <see cref="QuantitationDataSet.BatchRow"/> from the supplied
        /// <see cref="BinaryReader"/>.
        /// </summary>
        /// <param name="ds">
        /// A reference to the <see cref="QuantitationDataSet"/> associated with the
        /// <see cref="BinaryReader"/>.
        /// </param>
        /// <param name="br">
        /// A reference to the <see cref="BinaryReader"/> that will be used to read the row.
        /// </param>
        /// <param name="schemaVersion">
        /// The schema version; used for handling records written with previous versions
        /// of the QuantitationDataSet schema.
        /// </param>
        /// <returns>
        /// A <see cref="QuantitationDataSet.BatchRow"/> representing the row read from the
        /// supplied <see cref="BinaryReader"/>.
        /// </returns>
        public static QuantitationDataSet.BatchRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Dispatch is by exact value, not by range. 0x10005 has its own layout, 0x10006 to
            // 0x10008 share a second one, and the listed versions from 0x10009 to 0x10050 share
            // the newest reader, which receives the version so it can skip fields that its layout
            // lacked.
            switch (schemaVersion)
            {
                case 0x10005:
                    return Read_0x10005(ds, br);
                // Read_0x10006 takes no version, so 0x10007 and 0x10008 records are decoded
                // exactly like 0x10006 ones, including the version handed to
                // BinaryBatch.FromBinary.
                case 0x10006:
                case 0x10007:
                case 0x10008:
                    return Read_0x10006(ds, br);
                // Only the listed hexadecimal values match; for example, 0x1002A is not listed and
                // reaches the default branch.
                case 0x10009:
                case 0x1000A:
                case 0x1000B:
                case 0x1000C:
                case 0x1000D:
                case 0x1000E:
                case 0x1000F:
                case 0x10010:
                case 0x10011:
                case 0x10012:
                case 0x10013:
                case 0x10014:
                case 0x10015:
                case 0x10016:
                case 0x10017:
                case 0x10018:
                case 0x10019:
                case 0x1001A:
                case 0x1001B:
                case 0x1001C:
                case 0x1001D:
                case 0x1001E:
                case 0x1001F:
                case 0x10020:
                case 0x10021:
                case 0x10022:
                case 0x10023:
                case 0x10024:
                case 0x10025:
                case 0x10026:
                case 0x10027:
                case 0x10028:
                case 0x10029:
                case 0x10030:
                case 0x10031:
                case 0x10032:
                case 0x10033:
                case 0x10034:
                case 0x10035:
                case 0x10036:
                case 0x10037:
                case 0x10038:
                case 0x10039:
                case 0x10040:
                case 0x10041:
                case 0x10042:
                case 0x10043:
                case 0x10044:
                case 0x10045:
                case 0x10046:
                case 0x10047:
                case 0x10048:
                case 0x10049:
                case 0x10050:
                    return Read_0x10009(ds, br, schemaVersion);
                default:
                    // Any other version, including anything below 0x10005 or above 0x10050, raises
                    // ApplicationCommandException before any byte is read. Its message is
                    // formatted in the current UI culture from the version received and 0x10050.
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture,
                        ExceptionMessages.IncompatibleSchemaVersions,
                        schemaVersion,
                        0x10050));
            }
        }

        /// <summary>
        /// Initial schema handler.
        /// </summary>
        /// <param name="ds">
        /// A reference to the <see cref="QuantitationDataSet"/> associated with the
        /// <see cref="BinaryReader"/>.
        /// </param>
        /// <param name="br">
        /// A reference to the <see cref="BinaryReader"/> that will be used to read the row.
        /// </param>
        /// <returns>
        /// A <see cref="QuantitationDataSet.BatchRow"/> representing the row read from the
        /// supplied <see cref="BinaryReader"/>.
        /// </returns>
        private static QuantitationDataSet.BatchRow Read_0x10005(QuantitationDataSet ds, BinaryReader br)
        {
            // The row comes from the Batch table's factory, so it carries that table's schema, but
            // nothing in these methods adds it to ds.Batch; that is left to the caller.
            QuantitationDataSet.BatchRow row = ds.Batch.NewBatchRow();

            // One local per stored type is reused for every field of that type. Each value is
            // compared with its marker before assignment, so unset columns keep whatever
            // NewBatchRow gave them.
            Int16 sVal;
            Int32 nVal;
            Int64 lVal;
            double dVal;
            String strVal;
            byte b;
            // The 0x10005 layout has no DualInjector, MatrixSpikeGroup, OutlierCCTime, TrayName,
            // UserDefined1 to UserDefined9 or Vial slots, so this reader never assigns those
            // columns.
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.BatchID = sVal;
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.SampleID = sVal;
            // Date-times are converted with the constant 0x10005 passed to FromBinary, since this
            // reader has no version parameter.
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.AcqDateTime = BinaryBatch.FromBinary(lVal, 0x10005);
            // Strings are read with BinaryReader.ReadString, the length-prefixed counterpart of
            // BinaryWriter.Write(string), and an empty result leaves the column unset.
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqMethodFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqMethodPathName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqOperator = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.BalanceOverride = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.Barcode = strVal;
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.CalibrationReferenceSampleID = sVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.Comment = strVal;
            // 255 marks an unset flag; any other byte, not only 1, becomes true through
            // Convert.ToBoolean.
            b = br.ReadByte();
            if (b != 255)
                row.Completed = Convert.ToBoolean(b);
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.DADateTime = BinaryBatch.FromBinary(lVal, 0x10005);
            strVal = br.ReadString();
            if (strVal != "")
                row.DAMethodFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DAMethodPathName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DataFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DataPathName = strVal;
            // In this layout Dilution is followed directly by EquilibrationTime, with no
            // dual-injector fields between them.
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.Dilution = dVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.EquilibrationTime = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.ExpectedBarcode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.GraphicSampleChromatogram = strVal;
            // InjectionsPerPosition uses int.MinValue as its marker.
            nVal = br.ReadInt32();
            if (nVal != int.MinValue)
                row.InjectionsPerPosition = (Int32)nVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.InjectorVolume = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.InstrumentName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.InstrumentType = strVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.ISTDDilution = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.LevelName = strVal;
            // Locked is followed directly by PlateCode here; the MatrixSpikeGroup and
            // OutlierCCTime slots of later layouts are absent.
            b = br.ReadByte();
            if (b != 255)
                row.Locked = Convert.ToBoolean(b);
            strVal = br.ReadString();
            if (strVal != "")
                row.PlateCode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.PlatePosition = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.QuantitationMessage = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.RackCode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.RackPosition = strVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.SampleAmount = dVal;
            b = br.ReadByte();
            if (b != 255)
                row.SampleApproved = Convert.ToBoolean(b);
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleGroup = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleInformation = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SamplePosition = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleType = strVal;
            // SamplingDateTime uses the same 0 marker as the other Int64 date-time slots.
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.SamplingDateTime = BinaryBatch.FromBinary(lVal, 0x10005);
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.SamplingTime = dVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.TotalSampleAmount = dVal;
            // UserDefined is the last field of this layout, so the stream is left just past it, at
            // the start of whatever follows.
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined = strVal;
            return row;
        }

        /// <summary>
        /// Handler for schema versions 0x10006 to 0x10008.
        /// </summary>
        /// <param name="ds">
        /// A reference to the <see cref="QuantitationDataSet"/> associated with the
        /// <see cref="BinaryReader"/>.
        /// </param>
        /// <param name="br">
        /// A reference to the <see cref="BinaryReader"/> that will be used to read the row.
        /// </param>
        /// <returns>
        /// A <see cref="QuantitationDataSet.BatchRow"/> representing the row read from the
        /// supplied <see cref="BinaryReader"/>.
        /// </returns>
        private static QuantitationDataSet.BatchRow Read_0x10006(QuantitationDataSet ds, BinaryReader br)
        {
            // This layout extends 0x10005 with dual-injector, MatrixSpikeGroup, OutlierCCTime,
            // TrayName, UserDefined1 to UserDefined9 and Vial fields. It still lacks
            // AcqDateTimeLocal, DualInjectorAcqDateTime, the DualInjector barcodes,
            // MatrixSpikeDilution, MatrixType, the valve, SamplePrep, sequence, SurrogateDilution
            // and tune fields.
            QuantitationDataSet.BatchRow row = ds.Batch.NewBatchRow();

            Int16 sVal;
            Int32 nVal;
            Int64 lVal;
            double dVal;
            String strVal;
            byte b;
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.BatchID = sVal;
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.SampleID = sVal;
            // The version 0x10006 is fixed for FromBinary here, even when the record came from
            // 0x10007 or 0x10008.
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.AcqDateTime = BinaryBatch.FromBinary(lVal, 0x10006);
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqMethodFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqMethodPathName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.AcqOperator = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.BalanceOverride = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.Barcode = strVal;
            sVal = br.ReadInt16();
            if (sVal != short.MinValue)
                row.CalibrationReferenceSampleID = sVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.Comment = strVal;
            b = br.ReadByte();
            if (b != 255)
                row.Completed = Convert.ToBoolean(b);
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.DADateTime = BinaryBatch.FromBinary(lVal, 0x10006);
            strVal = br.ReadString();
            if (strVal != "")
                row.DAMethodFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DAMethodPathName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DataFileName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.DataPathName = strVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.Dilution = dVal;
            // The DualInjector byte, DualInjectorVial and DualInjectorVolume sit between Dilution
            // and EquilibrationTime, in that order; there is no DualInjectorExpectedBarcode slot
            // yet.
            b = br.ReadByte();
            if (b != 255)
                row.DualInjector = Convert.ToBoolean(b);
            // DualInjectorVial uses the int.MinValue marker like the other int columns.
            nVal = br.ReadInt32();
            if (nVal != int.MinValue)
                row.DualInjectorVial = nVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.DualInjectorVolume = dVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.EquilibrationTime = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.ExpectedBarcode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.GraphicSampleChromatogram = strVal;
            nVal = br.ReadInt32();
            if (nVal != int.MinValue)
                row.InjectionsPerPosition = (Int32)nVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.InjectorVolume = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.InstrumentName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.InstrumentType = strVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.ISTDDilution = dVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.LevelName = strVal;
            b = br.ReadByte();
            if (b != 255)
                row.Locked = Convert.ToBoolean(b);
            // MatrixSpikeGroup and OutlierCCTime come right after Locked in this layout.
            strVal = br.ReadString();
            if (strVal != "")
                row.MatrixSpikeGroup = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.OutlierCCTime = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.PlateCode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.PlatePosition = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.QuantitationMessage = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.RackCode = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.RackPosition = strVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.SampleAmount = dVal;
            b = br.ReadByte();
            if (b != 255)
                row.SampleApproved = Convert.ToBoolean(b);
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleGroup = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleInformation = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SamplePosition = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.SampleType = strVal; 
            lVal = br.ReadInt64();
            if (lVal != 0)
                row.SamplingDateTime = BinaryBatch.FromBinary(lVal, 0x10006);
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.SamplingTime = dVal;
            dVal = br.ReadDouble();
            if (dVal != double.MinValue)
                row.TotalSampleAmount = dVal;

            // TrayName, the ten UserDefined strings and Vial extend the record after
            // TotalSampleAmount.
            strVal = br.ReadString();
            if (strVal != "")
                row.TrayName = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined = strVal;
            // The numbered UserDefined strings follow in ascending order, one after another, each
            // with the empty-string marker.
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined1 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined2 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined3 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined4 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined5 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined6 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined7 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined8 = strVal;
            strVal = br.ReadString();
            if (strVal != "")
                row.UserDefined9 = strVal;

            // Vial is the final field of this layout.
            nVal = br.ReadInt32();
            if (nVal != int.MinValue)
                row.Vial = nVal;
            return row;
        }

        /// <summary>
        /// Handler for schema version 0x10009 and later.
        /// </summary>
        /// <param name="ds">
        /// A reference to the <see cref="QuantitationDataSet"/> associated with the
        /// <see cref="BinaryReader"/>.
        /// </param>
        /// <param name="br">
        /// A reference to the <see cref="BinaryReader"/> that will be used to read the row.
        /// </param>
        /// <param name="schemaVersion">
        /// The schema version; used for handling records written with previous versions
        /// of the QuantitationDataSet schema.
        /// </param>
        /// <returns>
        /// A <see cref="QuantitationDataSet.BatchRow"/> representing the row read from the
        /// supplied <see cref="BinaryReader"/>.
        /// </returns>
        private static QuantitationDataSet.BatchRow Read_0x10009(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // This reader follows Write's field order and decides from schemaVersion, field by
            // field, whether a slot exists. Each check must use the version that introduced its
            // field, because skipping a present slot or reading an absent one misaligns every
            // later field.
            QuantitationDataSet.BatchRow row = ds.Batch.NewBatchRow();

            Int16 sVal;
            Int32 nVal;
            Int64 lVal;
            double dVal;
            String strVal;
            byte b;
            // BatchID opens every layout as an Int16, with short.MinValue meaning unset.
            sVal = br.ReadInt16();          // BatchID
            if (sVal != short.MinValue)
                row.BatchID = sVal;
            sVal = br.ReadInt16();          // SampleID
            if (sVal != short.MinValue)
                row.SampleID = sVal;
            // Unlike the older readers, this one passes the actual schemaVersion to FromBinary for
            // each Int64 date-time.
            lVal = br.ReadInt64();          // AcqDateTime
            if (lVal != 0)
                row.AcqDateTime = BinaryBatch.FromBinary(lVal, schemaVersion);
            // For example, with schemaVersion 0x10024 this test fails because 0x10024 is below
            // 0x10027, so no string is read here and the next read is AcqMethodFileName.
            if (schemaVersion >= 0x10027)
            {
                strVal = br.ReadString();   // AcqDateTimeLocal
                if (string.Empty != strVal)
                {
                    // The local date-time is rebuilt by the string overload of FromBinary,
                    // matching the string ToBinary call in Write, and no version is passed for it.
                    row.AcqDateTimeLocal = BinaryBatch.FromBinary(strVal);
                }
            }
            strVal = br.ReadString();       // AcqMethodFileName
            if (strVal != "")
                row.AcqMethodFileName = strVal;
            strVal = br.ReadString();       // AcqMethodPathName
            if (strVal != "")
                row.AcqMethodPathName = strVal;
            strVal = br.ReadString();       // AcqOperator
            if (strVal != "")
                row.AcqOperator = strVal;
            strVal = br.ReadString();       // BalanceOverride
            if (strVal != "")
                row.BalanceOverride = strVal;
            strVal = br.ReadString();       // Barcode
            if (strVal != "")
                row.Barcode = strVal;
            sVal = br.ReadInt16();          // CalibrationReferenceSampleID
            if (sVal != short.MinValue)
                row.CalibrationReferenceSampleID = sVal;
            strVal = br.ReadString();       // Comment
            if (strVal != "")
                row.Comment = strVal;
            b = br.ReadByte();              // Completed
            if (b != 255)
                row.Completed = Convert.ToBoolean(b);
            lVal = br.ReadInt64();          // DADateTime
            if (lVal != 0)
                row.DADateTime = BinaryBatch.FromBinary(lVal, schemaVersion);
            strVal = br.ReadString();       // DAMethodFileName
            if (strVal != "")
                row.DAMethodFileName = strVal;
            strVal = br.ReadString();       // DAMethodPathName
            if (strVal != "")
                row.DAMethodPathName = strVal;
            strVal = br.ReadString();       // DataFileName
            if (strVal != "")
                row.DataFileName = strVal;
            strVal = br.ReadString();       // DataPathName
            if (strVal != "")
                row.DataPathName = strVal;
            dVal = br.ReadDouble();         // Dilution
            if (dVal != double.MinValue)
                row.Dilution = dVal;
            // The DualInjector byte uses 255 for unset, like the other booleans.
            b = br.ReadByte();              // DualInjector
            if (b != 255)
                row.DualInjector = Convert.ToBoolean(b);
            // DualInjectorAcqDateTime and the barcode after it came in at different versions. For
            // 0x10024 through 0x10030 only the Int64 is read; from 0x10031 on the barcode string
            // follows it.
            if (schemaVersion >= 0x10024)      // DualInjectorAcqDateTime
            {
                lVal = br.ReadInt64();
                if (lVal != 0)
                {
                    row.DualInjectorAcqDateTime = BinaryBatch.FromBinary(lVal, schemaVersion);
                }
            }
            if (schemaVersion >= 0x10031)      // DualInjectorBarcode
            {
                strVal = br.ReadString();
                if (strVal != "")
                {
                    row.DualInjectorBarcode = strVal;
                }
            }
            // DualInjectorExpectedBarcode has no version check, so every version this reader
            // handles carries it, from 0x10009 on.
            strVal = br.ReadString();        // DualInjectorExpectedBarcode
            if (strVal != "")
                row.DualInjectorExpectedBarcode = strVal;
            nVal = br.ReadInt32();          // DualInjectorVial
            if (nVal != int.MinValue)
                row.DualInjectorVial = nVal;
            dVal = br.ReadDouble();         // DualInjectorVolume
            if (dVal != double.MinValue)
                row.DualInjectorVolume = dVal;
            dVal = br.ReadDouble();         // EquilibrationTime
            if (dVal != double.MinValue)
                row.EquilibrationTime = dVal;
            strVal = br.ReadString();       // ExpectedBarcode
            if (strVal != "")
                row.ExpectedBarcode = strVal;
            strVal = br.ReadString();       // GraphicSampleChromatogram
            if (strVal != "")
                row.GraphicSampleChromatogram = strVal;
            nVal = br.ReadInt32();          // InjectionsPerPosition
            if (nVal != int.MinValue)
                row.InjectionsPerPosition = nVal;
            dVal = br.ReadDouble();         // InjectorVolume
            if (dVal != double.MinValue)
                row.InjectorVolume = dVal;
            strVal = br.ReadString();       // InstrumentName
            if (strVal != "")
                row.InstrumentName = strVal;
            strVal = br.ReadString();       // InstrumentType
            if (strVal != "")
                row.InstrumentType = strVal;
            dVal = br.ReadDouble();         // ISTDDilution
            if (dVal != double.MinValue)
                row.ISTDDilution = dVal;
            strVal = br.ReadString();       // LevelName
            if (strVal != "")
                row.LevelName = strVal;
            b = br.ReadByte();              // Locked
            if (b != 255)
                row.Locked = Convert.ToBoolean(b);
            // MatrixSpikeDilution exists from 0x1000C on; for 0x10009 to 0x1000B the next read is
            // MatrixSpikeGroup.
            if (schemaVersion >= 0x1000C)
            {                               // MatrixSpikeDilution
                dVal = br.ReadDouble();
                if (dVal != double.MinValue)
                    row.MatrixSpikeDilution = dVal;
            }
            strVal = br.ReadString();       // MatrixSpikeGroup
            if (strVal != "")
                row.MatrixSpikeGroup = strVal;
            // MatrixType exists only from 0x10028, so a 0x10027 record goes straight from
            // MatrixSpikeGroup to OutlierCCTime.
            if (schemaVersion >= 0x10028)
            {                               // MatrixType
                strVal = br.ReadString();
                if (strVal != "")
                    row.MatrixType = strVal;
            }
            strVal = br.ReadString();       // OutlierCCTime
            if (strVal != "")
                row.OutlierCCTime = strVal;
            strVal = br.ReadString();       // PlateCode
            if (strVal != "")
                row.PlateCode = strVal;
            strVal = br.ReadString();       // PlatePosition
            if (strVal != "")
                row.PlatePosition = strVal;
            strVal = br.ReadString();       // QuantitationMessage
            if (strVal != "")
                row.QuantitationMessage = strVal;
            strVal = br.ReadString();       // RackCode
            if (strVal != "")
                row.RackCode = strVal;
            strVal = br.ReadString();       // RackPosition
            if (strVal != "")
                row.RackPosition = strVal;
            // The four valve-position strings were added together at 0x10035 and are read as one
            // block; for earlier versions all four are skipped and SampleAmount follows
            // RackPosition.
            if (schemaVersion >= 0x10035)
            {
                strVal = br.ReadString();   // RunStartValvePositionDescription
                if (strVal != "")
                    row.RunStartValvePositionDescription = strVal;
                strVal = br.ReadString();   // RunStartValvePositionNumber
                if (strVal != "")
                    row.RunStartValvePositionNumber = strVal;
                strVal = br.ReadString();   // RunStopValvePositionDescription
                if (strVal != "")
                    row.RunStopValvePositionDescription = strVal;
                strVal = br.ReadString();   // RunStopValvePositionNumber
                if (strVal != "")
                    row.RunStopValvePositionNumber = strVal;
            }
            dVal = br.ReadDouble();         // SampleAmount
            if (dVal != double.MinValue)
                row.SampleAmount = dVal;
            b = br.ReadByte();              // SampleApproved
            if (b != 255)
                row.SampleApproved = Convert.ToBoolean(b);
            strVal = br.ReadString();       // SampleGroup
            if (strVal != "")
                row.SampleGroup = strVal;
            strVal = br.ReadString();       // SampleInformation
            if (strVal != "")
                row.SampleInformation = strVal;
            strVal = br.ReadString();       // SampleName
            if (strVal != "")
                row.SampleName = strVal;
            strVal = br.ReadString();       // SamplePosition
            if (strVal != "")
                row.SamplePosition = strVal;
            // The SamplePrep names have no version check here, though neither older reader has
            // them.
            strVal = br.ReadString();       // SamplePrepFileName
            if (strVal != "")
                row.SamplePrepFileName = strVal;
            strVal = br.ReadString();       // SamplePrepPathName
            if (strVal != "")
                row.SamplePrepPathName = strVal;
            strVal = br.ReadString();       // SampleType
            if (strVal != "")
                row.SampleType = strVal;
            lVal = br.ReadInt64();          // SamplingDateTime
            if (lVal != 0)
                row.SamplingDateTime = BinaryBatch.FromBinary(lVal, schemaVersion);
            dVal = br.ReadDouble();         // SamplingTime
            if (dVal != double.MinValue)
                row.SamplingTime = dVal;
            // Both sequence names share the 0x10024 threshold, so they are either both read or
            // both skipped.
            if (schemaVersion >= 0x10024)      // SequenceFileName
            {
                strVal = br.ReadString();
                if (strVal != "")
                {
                    row.SequenceFileName = strVal;
                }
            }
            if (schemaVersion >= 0x10024)      // SequencePathName
            {
                strVal = br.ReadString();
                if (strVal != "")
                {
                    row.SequencePathName = strVal;
                }
            }
            // SurrogateDilution shares the 0x1000C threshold of MatrixSpikeDilution.
            if (schemaVersion >= 0x1000C)      // SurrogateDilution
            {
                dVal = br.ReadDouble();
                if (dVal != double.MinValue)
                    row.SurrogateDilution = dVal;
            }
            dVal = br.ReadDouble();         // TotalSampleAmount
            if (dVal != double.MinValue)
                row.TotalSampleAmount = dVal;
            strVal = br.ReadString();       // TrayName
            if (strVal != "")
                row.TrayName = strVal;
            // The tune timestamp and tune file name exist from 0x1000F, and the tune path name
            // only from 0x10011. Records of 0x1000F and 0x10010 therefore hold two tune slots, and
            // later records hold three.
            if (schemaVersion >= 0x1000F)      // TuneFileLastTimeStamp
            {
                lVal = br.ReadInt64();
                if (lVal != 0)
                {
                    row.TuneFileLastTimeStamp = BinaryBatch.FromBinary(lVal, schemaVersion);
                }
            }
            if (schemaVersion >= 0x1000F)      // TuneFileName
            {
                strVal = br.ReadString();
                if (strVal != "")
                {
                    row.TuneFileName = strVal;
                }
            }
            if (schemaVersion >= 0x10011)      // TunePathName
            {
                strVal = br.ReadString();
                if (strVal != "")
                {
                    row.TunePathName = strVal;
                }
            }
            // The ten UserDefined strings follow with no version check.
            strVal = br.ReadString();       // UserDefined
            if (strVal != "")
                row.UserDefined = strVal;
            strVal = br.ReadString();       // UserDefined1
            if (strVal != "")
                row.UserDefined1 = strVal;
            strVal = br.ReadString();       // UserDefined2
            if (strVal != "")
                row.UserDefined2 = strVal;
            strVal = br.ReadString();       // UserDefined3
            if (strVal != "")
                row.UserDefined3 = strVal;
            strVal = br.ReadString();       // UserDefined4
            if (strVal != "")
                row.UserDefined4 = strVal;
            strVal = br.ReadString();       // UserDefined5
            if (strVal != "")
                row.UserDefined5 = strVal;
            strVal = br.ReadString();       // UserDefined6
            if (strVal != "")
                row.UserDefined6 = strVal;
            strVal = br.ReadString();       // UserDefined7
            if (strVal != "")
                row.UserDefined7 = strVal;
            strVal = br.ReadString();       // UserDefined8
            if (strVal != "")
                row.UserDefined8 = strVal;
            strVal = br.ReadString();       // UserDefined9
            if (strVal != "")
                row.UserDefined9 = strVal;
            // Vial closes the record as it does in Write; once it is read, the stream sits at the
            // first byte after this record.
            nVal = br.ReadInt32();          // Vial
            if (nVal != int.MinValue)
                row.Vial = nVal;
            return row;
        }
    }
}
