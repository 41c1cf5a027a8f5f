/*
 * Writes and reads the two metadata blocks of an MFE file. The fixed block always spans 128 bytes:
 * flags, MS level, a polarity code, four-character ASCII tags for source and instrument type, a
 * 32-byte instrument version, the saturation level and three ranges, followed by padding. The
 * variable block holds the spectrum count, the current spectral range, per-spectrum scan times and
 * calibration coefficients. ReadVariableMetadata and ReadCalibCoefficients each start reading at
 * that block's length field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

using BasicTypes;
using Mfe;
using Util;

namespace PersistanceFiles {
    internal class MetadataBlockIO {
        public static void WriteFixedMetadata (BinaryWriter writer, ChromMetadata metadata) {
            // The start position lets PadReservedField fill the block out to
            // FixedMetadataBlockLength after the fields are written.
            long startPos = writer.BaseStream.Position;
            writer.Write(FixedMetadataBlockLength);
            writer.Write(FixedMetadataFormatVersion);
            MfeFile.PadField(writer, 3u);

            writer.Write(metadata.IsotopesUnresovled);
            MfeFile.PadField(writer, 1u);
            writer.Write(metadata.MSLevel);

            // Polarity codes are 1 for positive, 2 for negative and 0 for anything else;
            // ReadFixedMetadata accepts only these three.
            byte code = 0;
            switch (metadata.Ionization.ThePolarity) {
                case SpectrumSetMetadata.MSPolarity.Negative:
                    code = 2;
                    break;
                case SpectrumSetMetadata.MSPolarity.Positive:
                    code = 1;
                    break;
            }
            writer.Write(code);

            // 4 bytes
            byte[] sType = Ascii.FromString("UNKN", 4);
            // Sources other than MALDI and ESI keep the UNKN tag, which the reader maps back to
            // the default source type.
            switch (metadata.Ionization.TheSourceType) {
                case SpectrumSetMetadata.MSSourceType.MALDI:
                    sType = Ascii.FromString("MLDI", 4);
                    break;
                case SpectrumSetMetadata.MSSourceType.ESI:
                    sType = Ascii.FromString("_ESI", 4);
                    break;
            }
            writer.Write(sType);

            // 4 bytes unknown = "UNKN"
            byte[] inType = Ascii.FromString("UNKN", 4);
            // Instrument types other than these four keep the UNKN tag, which the reader reads as
            // Unknown.
            switch (metadata.TheInstrumentInfo.Type) {
                case SpectrumSetMetadata.MSInstrumentType.TOF:
                    inType = Ascii.FromString("_TOF", 4);
                    break;
                case SpectrumSetMetadata.MSInstrumentType.IonTrap:
                    inType = Ascii.FromString("ITRP", 4);
                    break;
                case SpectrumSetMetadata.MSInstrumentType.QUAD:
                    inType = Ascii.FromString("QUAD", 4);
                    break;
                case SpectrumSetMetadata.MSInstrumentType.QQQ:
                    inType = Ascii.FromString("_QQQ", 4);
                    break;
            }
            writer.Write(inType);

            // 32 Chars.
            byte[] inVersion = Ascii.FromString(metadata.TheInstrumentInfo.Version, InstrumentVersionLenght);
            writer.Write(inVersion);

            writer.Write(metadata.FullSaturationLevel);

            writer.Write(metadata.AcqRTRange.Min);
            writer.Write(metadata.AcqRTRange.Max);
            writer.Write(metadata.AcqSpectralXRange.Min);
            writer.Write(metadata.AcqSpectralXRange.Max);
            writer.Write(metadata.CalibratedTimeRangeInNS.Min);
            writer.Write(metadata.CalibratedTimeRangeInNS.Max);

            MfeFile.PadReservedField(writer, startPos, FixedMetadataBlockLength);
        }

        /// <summary>
        /// Reads the fields in the writer's order and returns the stored block length through
        /// blockLength; the version byte and the padding are read and discarded. It consumes 104
        /// bytes, stopping after the last range, so the reserved remainder of the block is left
        /// unread.
        /// </summary>
        public static ChromMetadata ReadFixedMetadata (BinaryReader reader, out int blockLength) {
            blockLength = reader.ReadInt32();
            reader.ReadByte();
            reader.ReadBytes(3);

            ChromMetadata metadata = new ChromMetadata();
            metadata.IsotopesUnresovled = reader.ReadBoolean();
            reader.ReadBytes(1);
            metadata.MSLevel = reader.ReadByte();

            metadata.Ionization = new Ionization();
            byte code = reader.ReadByte();
            // Any polarity code other than 0, 1 or 2 closes the reader and aborts.
            switch (code) {
                case 1:
                    metadata.Ionization.ThePolarity = SpectrumSetMetadata.MSPolarity.Positive;
                    break;
                case 2:
                    metadata.Ionization.ThePolarity = SpectrumSetMetadata.MSPolarity.Negative;
                    break;
                case 0:
                    break;
                default:
                    reader.Close();
                    throw (new Exception());
            }

            byte[] sType = reader.ReadBytes(4);
            // Unrecognized tags, including UNKN, leave TheSourceType as the new Ionization set it.
            switch (Ascii.ToString(sType, 0, 4)) {
                case "MLDI":
                    metadata.Ionization.TheSourceType = SpectrumSetMetadata.MSSourceType.MALDI;
                    break;
                case "_ESI":
                    metadata.Ionization.TheSourceType = SpectrumSetMetadata.MSSourceType.ESI;
                    break;
            }

            byte[] inType = reader.ReadBytes(4);
            // Starts at Unknown so that unmatched tags keep that type.
            metadata.TheInstrumentInfo = new ChromMetadata.InstrumentInfo(SpectrumSetMetadata.MSInstrumentType.Unknown);
            switch (Ascii.ToString(inType, 0, 4)) {
                case "_TOF":
                    metadata.TheInstrumentInfo.Type = SpectrumSetMetadata.MSInstrumentType.TOF;
                    break;
                case "ITRP":
                    metadata.TheInstrumentInfo.Type = SpectrumSetMetadata.MSInstrumentType.IonTrap;
                    break;
                case "QUAD":
                    metadata.TheInstrumentInfo.Type = SpectrumSetMetadata.MSInstrumentType.QUAD;
                    break;
                case "_QQQ":
                    metadata.TheInstrumentInfo.Type = SpectrumSetMetadata.MSInstrumentType.QQQ;
                    break;
            }

            inType = reader.ReadBytes(InstrumentVersionLenght);
            metadata.TheInstrumentInfo.Version = Ascii.ToString(inType, 0, InstrumentVersionLenght);

            metadata.FullSaturationLevel = reader.ReadSingle();

            double x1 = reader.ReadDouble();
            double x2 = reader.ReadDouble();
            metadata.AcqRTRange = new RangeDouble(x1, x2);
            x1 = reader.ReadDouble();
            x2 = reader.ReadDouble();
            metadata.AcqSpectralXRange = new RangeDouble(x1, x2);
            x1 = reader.ReadDouble();
            x2 = reader.ReadDouble();
            metadata.CalibratedTimeRangeInNS = new RangeDouble(x1, x2);

            return metadata;
        }


        /// <summary>
        /// The coefficient count is taken from the first list, and each non-null list is written in
        /// full, so all lists are expected to share that length; null entries become coeffCount
        /// zeros. Without lists, the spectrum count comes from the scan times and no coefficients
        /// follow the count field.
        /// </summary>
        public static void WriteVariableMetadata (BinaryWriter writer, IList<double[]> calibCoefficientLists, ChromMetadata metadata) {
            short coeffCount = 0;
            if (calibCoefficientLists != null && calibCoefficientLists[0] != null) {
                coeffCount = (short)calibCoefficientLists[0].Length;
            }
            int specCount = calibCoefficientLists != null ? calibCoefficientLists.Count : metadata.ScanTimes.Length;
            float[] scanTimes = metadata.ScanTimes;
            // 28 header bytes (length 4, version 1, pad 1, count 4, two range doubles 16,
            // coefficient count 2), then per spectrum a 4-byte time and 8 bytes per coefficient.
            // Example: 3 spectra with 2 coefficients give 28 + 3 × 20 = 88.
            int paramLength = 28 + specCount*(4 + 8*coeffCount);
            writer.Write(paramLength);
            writer.Write(VariableMetadataBlockFormatVersion);
            MfeFile.PadField(writer, 1u);

            writer.Write(specCount);
            writer.Write(metadata.CurrentSpectralXRange.Min);
            writer.Write(metadata.CurrentSpectralXRange.Max);

            foreach (float scanTime in scanTimes) {
                float t = (float) scanTime;
                writer.Write(t);
            }

            writer.Write((short) coeffCount);

            // Coefficients are written spectrum by spectrum, matching the row order that
            // ReadCalibCoefficients rebuilds.
            if (coeffCount > 0) {
                foreach (double[] aList in calibCoefficientLists) {
                    if (aList == null) {
                        for (int i = 0; i < coeffCount; i++) {
                            writer.Write(0.0);
                        }
                    } else {
                        foreach (double aCoeff in aList) {
                            double x = (double) aCoeff;
                            writer.Write(x);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the spectral range and scan times into metadata and returns the block length. It
        /// refuses versions newer than it knows and checks the scan count against the remaining
        /// stream. It stops after the coefficient count, leaving the coefficients unread.
        /// </summary>
        public static int ReadVariableMetadata (BinaryReader reader, ChromMetadata metadata) {
            int length = reader.ReadInt32();
            byte version = reader.ReadByte();
            if (version > VariableMetadataBlockFormatVersion) {
                reader.Close();
                throw new Exception(MfeFile.VersionTooNewMessage(reader));
            }

            reader.ReadBytes(1);
            int specCount = reader.ReadInt32();
            double x1 = reader.ReadDouble();
            double x2 = reader.ReadDouble();
            metadata.CurrentSpectralXRange = new RangeDouble(x1, x2);

            // Scan times take 4 bytes each; a negative or oversized count closes the reader and
            // throws.
            CheckCount(reader, specCount, 4);
            float[] times = new float[specCount]; 
            for (int i = 0; i < specCount; i++) {
                times[i] = reader.ReadSingle();
            }
            metadata.ScanTimes = times;
            reader.ReadInt16();     // coefficient count.
            return length;
        }

        /// <summary>
        /// Reads the same block header, then seeks over the range and the scan times (16 + 4 ×
        /// count bytes, e.g. 28 for 3 spectra), so the stream must be seekable. Returns one array
        /// per spectrum, each coeffCount doubles long; a zero count gives empty arrays.
        /// </summary>
        public static IList<double[]> ReadCalibCoefficients (BinaryReader reader) {
            int length = reader.ReadInt32();
            byte version = reader.ReadByte();
            if (version > VariableMetadataBlockFormatVersion) {
                reader.Close();
                throw new Exception(MfeFile.VersionTooNewMessage(reader));
            }

            reader.ReadBytes(1);
            int specCount = reader.ReadInt32();
            CheckCount(reader, specCount, 4);
            // Jump the two doubles and the scan times.
            reader.BaseStream.Seek(16 + 4L*specCount, SeekOrigin.Current);
            short coeffCount = reader.ReadInt16();
            if (coeffCount < 0) {
                reader.Close();
                throw new Exception();
            }
            // The product is formed as long so that a large spectrum count times coefficient count
            // cannot overflow before the size check.
            CheckCount(reader, (long)specCount * coeffCount, 8);

            double[][] coefficientLists = new double[specCount][];
            for (int i = 0; i < specCount; i++) {
                double[] coeffList = new double[coeffCount];
                for (int c = 0; c < coeffCount; c++) {
                    coeffList[c] = reader.ReadDouble();
                }
                coefficientLists[i] = coeffList;
            }

            return coefficientLists;
        }

        /// <summary>
        /// Same guard as in the compound block reader: negative counts, or on seekable streams
        /// counts whose items exceed the remaining bytes, close the reader and throw.
        /// </summary>
        private static void CheckCount (BinaryReader reader, long count, long itemLength) {
            Stream stream = reader.BaseStream;
            if (count < 0 || (stream.CanSeek && count * itemLength > stream.Length - stream.Position)) {
                reader.Close();
                throw new Exception();
            }
        }

        /// <summary>
        /// Total size of the fixed block, including the reserved space after the last written
        /// field.
        /// </summary>
        private const int FixedMetadataBlockLength = 128;
        private const byte FixedMetadataFormatVersion = 0;
        private const int InstrumentVersionLenght = 32;

        /// <summary>
        /// Highest variable-block version the readers accept; the writer stamps this value.
        /// </summary>
        private const byte VariableMetadataBlockFormatVersion = 0;
    }

}
