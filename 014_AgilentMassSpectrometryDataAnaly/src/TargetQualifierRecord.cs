/*
 * Serializes one quantitation-results TargetQualifier row to a binary stream and reads it back.
 * Write puts every column out in a fixed order for the newest schema and replaces nulls with
 * sentinels: 0xff for booleans, Double.MinValue for doubles, Int32.MinValue for the one int
 * column, and an empty string for text. Read checks the stored schema version against its accepted
 * list and passes the stream to ReadImpl. ReadImpl reads the same order but skips columns that the
 * given version did not yet contain. Writer and reader must change together, since adding,
 * removing or reordering a field shifts every later read.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Reader and writer for Quant Results TargetQualifier extended data
    /// </summary>
    public class TargetQualifierRecord
    {
        /// <summary>
        /// Writer for current schema version
        /// </summary>
        public static int Write(QuantitationDataSet.TargetQualifierRow row, BinaryWriter bw)
        {
            // The start position lets the method return how many bytes this row took up in the
            // stream.
            long start = bw.BaseStream.Position;
            {
                // The four key columns come first and have no null sentinel here; ReadImpl reads
                // them back as 16-bit values and leaves any that equal short.MinValue unassigned.
                bw.Write(row.BatchID);
                bw.Write(row.SampleID);
                bw.Write(row.CompoundID);
                bw.Write(row.QualifierID);

                // A boolean takes one byte: 0xff for null, otherwise Convert.ToByte gives 1 for
                // true and 0 for false; ReadImpl turns any byte other than 0xff back into a value
                // with Convert.ToBoolean.
                bw.Write(row.IsAreaSumNull() ? (byte)0xff : Convert.ToByte(row.AreaSum));
                {
                    // Double.MinValue marks null, so a real value equal to Double.MinValue would
                    // read back as null.
                    bw.Write(row.IsCellAcceleratorVoltageNull() ? Double.MinValue : row.CellAcceleratorVoltage);
                    bw.Write(row.IsCollisionEnergyNull() ? Double.MinValue : row.CollisionEnergy);
                    bw.Write(row.IsCollisionEnergyDeltaNull() ? Double.MinValue : row.CollisionEnergyDelta);

                    bw.Write(row.IsFragmentorVoltageNull() ? Double.MinValue : row.FragmentorVoltage);
                    bw.Write(row.IsFragmentorVoltageDeltaNull() ? Double.MinValue : row.FragmentorVoltageDelta);
                }
                // BinaryWriter writes strings length-prefixed; null and empty are both written as
                // an empty string, and ReadImpl leaves the column null when it reads one.
                bw.Write(row.IsGraphicPeakQualifierChromatogramNull() ? "" : row.GraphicPeakQualifierChromatogram);
                bw.Write(row.IsIntegrationParametersNull() ? "" : row.IntegrationParameters);
                bw.Write(row.IsIntegrationParametersModifiedNull() ? (byte)0xff : Convert.ToByte(row.IntegrationParametersModified));
                bw.Write(row.IsIonPolarityNull() ? "" : row.IonPolarity);
                bw.Write(row.IsMassAccuracyLimitNull() ? Double.MinValue : row.MassAccuracyLimit);
                bw.Write(row.IsMZNull() ? Double.MinValue : row.MZ);
                bw.Write(row.IsMZExtractionWindowFilterLeftNull() ? Double.MinValue : row.MZExtractionWindowFilterLeft);
                bw.Write(row.IsMZExtractionWindowFilterRightNull() ? Double.MinValue : row.MZExtractionWindowFilterRight);
                bw.Write(row.IsMZExtractionWindowUnitsNull() ? "" : row.MZExtractionWindowUnits);
                bw.Write(row.IsOutlierPeakNotFoundNull() ? "" : row.OutlierPeakNotFound);
                bw.Write(row.IsPeakFilterThresholdNull() ? "" : row.PeakFilterThreshold);
                bw.Write(row.IsPeakFilterThresholdValueNull() ? Double.MinValue : row.PeakFilterThresholdValue);
                bw.Write(row.IsQualifierNameNull() ? "" : row.QualifierName);
                bw.Write(row.IsQualifierRangeMaximumNull() ? Double.MinValue : row.QualifierRangeMaximum);
                bw.Write(row.IsQualifierRangeMinimumNull() ? Double.MinValue : row.QualifierRangeMinimum);
                bw.Write(row.IsQuantitationMessageNull() ? "" : row.QuantitationMessage);
                bw.Write(row.IsRelativeResponseNull() ? Double.MinValue : row.RelativeResponse);
                bw.Write(row.IsScanTypeNull() ? "" : row.ScanType);
                bw.Write(row.IsSelectedMZNull() ? Double.MinValue : row.SelectedMZ);
                // The only 32-bit integer column, with Int32.MinValue as its null marker; ReadImpl
                // reads it with ReadInt32 in the same position.
                bw.Write(row.IsThresholdNumberOfPeaksNull() ? Int32.MinValue : row.ThresholdNumberOfPeaks);
                bw.Write(row.IsTransitionNull() ? "" : row.Transition);
                bw.Write(row.IsUncertaintyNull() ? Double.MinValue : row.Uncertainty);
                bw.Write(row.IsUserDefinedNull() ? "" : row.UserDefined);
            }
            // The byte count is the difference between the end and start positions of the stream.
            return (int)(bw.BaseStream.Position - start);
        }

        /// <summary>
        /// Reader for all supported schema versions
        /// </summary>
        public static QuantitationDataSet.TargetQualifierRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Only the listed versions are accepted. The list jumps from 0x00010029 to 0x00010030,
            // from 0x00010039 to 0x00010040 and from 0x00010049 to 0x00010050, so a value such as
            // 0x0001002a falls to the default branch and throws.
            switch (schemaVersion)
            {
                case 0x00010005:
                case 0x00010006:
                case 0x00010007:
                case 0x00010008:
                case 0x00010009:
                case 0x0001000a:
                case 0x0001000b:
                case 0x0001000c:
                case 0x0001000d:
                case 0x0001000e:
                case 0x0001000f:
                case 0x00010010:
                case 0x00010011:
                case 0x00010012:
                case 0x00010013:
                case 0x00010014:
                case 0x00010015:
                case 0x00010016:
                case 0x00010017:
                case 0x00010018:
                case 0x00010019:
                case 0x0001001a:
                case 0x0001001b:
                case 0x0001001c:
                case 0x0001001d:
                case 0x0001001e: // 65566
                case 0x0001001f: // 65567
                case 0x00010020: // 65568
                case 0x00010021: // 65569
                case 0x00010022: // 65570
                case 0x00010023: // 65571
                case 0x00010024: // 65572
                case 0x00010025: // 65573
                case 0x00010026: // 65574
                case 0x00010027: // 65575
                case 0x00010028: // 65576
                case 0x00010029: // 65577
                case 0x00010030: // 65584
                case 0x00010031: // 65585
                case 0x00010032: // 65586
                case 0x00010033: // 65587
                case 0x00010034: // 65588
                case 0x00010035: // 65589
                case 0x00010036: // 65590
                case 0x00010037: // 65591
                case 0x00010038: // 65592
                case 0x00010039: // 65593
                case 0x00010040: // 65600
                case 0x00010041: // 65601
                case 0x00010042: // 65602
                case 0x00010043: // 65603
                case 0x00010044: // 65604
                case 0x00010045: // 65605
                case 0x00010046: // 65606
                case 0x00010047: // 65607
                case 0x00010048: // 65608
                case 0x00010049: // 65609
                case 0x00010050: // 65616
                return ReadImpl(ds, br, schemaVersion);

                // The message gets the version that was refused and 0x00010050, the highest
                // version in the accepted list.
                default:
                    throw new ApplicationCommandException(
                        string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, 0x00010050));
            }
        }

        /// <summary>
        /// Per version Read() implementation
        /// </summary>
        public static QuantitationDataSet.TargetQualifierRow ReadImpl(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // The row is created from the table's schema, but this method does not add it to
            // ds.TargetQualifier.
            QuantitationDataSet.TargetQualifierRow row = ds.TargetQualifier.NewTargetQualifierRow();

            short key;

            // Each key is assigned only when it differs from short.MinValue.
            key = br.ReadInt16(); if (key != short.MinValue) row.BatchID = key;
            key = br.ReadInt16(); if (key != short.MinValue) row.SampleID = key;
            key = br.ReadInt16(); if (key != short.MinValue) row.CompoundID = key;
            key = br.ReadInt16(); if (key != short.MinValue) row.QualifierID = key;

            byte foo = br.ReadByte(); if (foo != 0xff) row.AreaSum = Convert.ToBoolean(foo);
            // CellAcceleratorVoltage is present only from 0x0001001e onward. For older streams,
            // the first double read here is CollisionEnergy.
            if (schemaVersion >= 0x0001001e)
            {
                double tmp = br.ReadDouble(); if (tmp != double.MinValue) row.CellAcceleratorVoltage = tmp;

            }
            {
                double tmp = br.ReadDouble(); if (tmp != double.MinValue) row.CollisionEnergy = tmp;

                // Example: for version 0x00010009 the two delta fields are absent, so the double
                // after CollisionEnergy is read as FragmentorVoltage.
                if (schemaVersion >= 0x0001000a)
                {
                    tmp = br.ReadDouble(); if (tmp != double.MinValue) row.CollisionEnergyDelta = tmp;
                }
            }
            {
                double tmp = br.ReadDouble(); if (tmp != double.MinValue) row.FragmentorVoltage = tmp;

                if (schemaVersion >= 0x0001000a)
                {
                    tmp = br.ReadDouble(); if (tmp != double.MinValue) row.FragmentorVoltageDelta = tmp;
                }
            }

            string str;

            { str = br.ReadString(); if (str != "") row.GraphicPeakQualifierChromatogram = str; }
            { str = br.ReadString(); if (str != "") row.IntegrationParameters = str; }

            // IntegrationParametersModified is present only from 0x0001000b onward. In older
            // streams, the byte after IntegrationParameters belongs to the next field that version
            // contains.
            if (schemaVersion >= 0x0001000b)
            {
                foo = br.ReadByte(); if (foo != 0xff) row.IntegrationParametersModified = Convert.ToBoolean(foo);
            }

            // IonPolarity is present only from 0x00010026 onward.
            if (schemaVersion >= 0x00010026) // 65574
            {
                str = br.ReadString(); if (str != "") row.IonPolarity = str;
            }

            // MassAccuracyLimit is present only from 0x00010041 onward. In older streams, MZ
            // follows IonPolarity, or follows IntegrationParametersModified when IonPolarity is
            // also absent.
            if (schemaVersion >= 0x00010041) // 65601
            {
                double tmp = double.MinValue;
                tmp = br.ReadDouble(); if (tmp != double.MinValue) row.MassAccuracyLimit = tmp;
            }

            {
                double tmp = br.ReadDouble(); if (tmp != double.MinValue) row.MZ = tmp;
                tmp = br.ReadDouble(); if (tmp != double.MinValue) row.MZExtractionWindowFilterLeft = tmp;
                tmp = br.ReadDouble(); if (tmp != double.MinValue) row.MZExtractionWindowFilterRight = tmp;

            }
            { str = br.ReadString(); if (str != "") row.MZExtractionWindowUnits = str; }

            // OutlierPeakNotFound is present only from 0x00010014 onward.
            if (schemaVersion >= 0x00010014)
            {
                str = br.ReadString(); if (str != "") row.OutlierPeakNotFound = str;
            }

            { str = br.ReadString(); if (str != "") row.PeakFilterThreshold = str; }
            
            double doubleval1 = br.ReadDouble(); if (doubleval1 != double.MinValue) row.PeakFilterThresholdValue = doubleval1;

            // QualifierName is present only from 0x00010017 onward. In older streams, the range
            // doubles follow PeakFilterThresholdValue directly.
            if (schemaVersion >= 0x00010017)
            {
                { str = br.ReadString(); if (str != "") row.QualifierName = str; }
            }
            {
                double tmp = br.ReadDouble(); if (tmp != double.MinValue) row.QualifierRangeMaximum = tmp;
                tmp = br.ReadDouble(); if (tmp != double.MinValue) row.QualifierRangeMinimum = tmp;
            }
            { str = br.ReadString(); if (str != "") row.QuantitationMessage = str; }
            {
                doubleval1 = br.ReadDouble(); if (doubleval1 != double.MinValue) row.RelativeResponse = doubleval1;
            }

            // ScanType is present only from 0x00010033 onward. Before that, SelectedMZ follows
            // RelativeResponse.
            if (schemaVersion >= 0x00010033)
            {
                { str = br.ReadString(); if (str != "") row.ScanType = str; }
            }
            {
                doubleval1 = br.ReadDouble(); if (doubleval1 != double.MinValue) row.SelectedMZ = doubleval1;
            }
            {
                int intval1 = br.ReadInt32(); if (intval1 != int.MinValue) row.ThresholdNumberOfPeaks = intval1;
            }
            {
                { str = br.ReadString(); if (str != "") row.Transition = str; }
            }
            {
                doubleval1 = br.ReadDouble(); if (doubleval1 != double.MinValue) row.Uncertainty = doubleval1;
            }
            {
                { str = br.ReadString(); if (str != "") row.UserDefined = str; }
            }
            // Columns that the stream's version lacks, and columns stored as their sentinel, stay
            // null on the returned row.
            return row;
        }
    }
}
