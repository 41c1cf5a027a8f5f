/*
 * Reads and writes a binary results file with this layout: a 16-byte global header whose first
 * byte is a format version chosen by file extension, a fixed metadata block, a variable metadata
 * block holding calibration coefficients, then a chain of engine blocks, and finally an Int32 -1
 * end-of-file mark. The engine blocks hold spectral peaks, 3D peaks, proteins or compounds.
 * ReadFileInfo walks this layout once and records each block's type, its user parameters and the
 * global offsets of its parameter and data regions. Each public Read method calls it first,
 * reopens the file, seeks to a recorded offset and hands the reader to the matching block reader.
 * Writers create the file with the spectral peak block, then replace later blocks by skipping a
 * given number of blocks and writing a new block plus a fresh end mark. A .mhd file whose first
 * byte is zero is routed to MhdFile.P3DFile readers instead.
 */
namespace PersistanceFiles
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Util;
    using BasicTypes;
    using Mathematics;
    using Mfe;


    /// <summary>
    /// Every member is static, and each call opens and closes its own stream on the given path, so
    /// no file handle is kept between calls.
    /// </summary>
    public class MfeFile
    {
        /// <summary>
        /// Stored as a single byte in each block header. WriteBlockHeader refuses Unknown, and
        /// ReadBlockInfo reads no user parameters for a value outside the named members.
        /// </summary>
        public enum BlockType : byte
        {
            Unknown = 0,
            SpectralPeaks = 1,
            Peak3Ds,
            Compounds,
            Proteins
        }

        public enum Peak3DInfoLevel
        {
            Peak3DAttributesOnly,
            MostDetailed,
            UpToPeakAttributes
        }

        /// <summary>
        /// Passed on to the protein and compound block readers. For legacy .mhd compounds only
        /// MostDetailed, UpToPeak3DAttributes and FeatureAttributesOnly map to distinct levels; the
        /// other values fall back to MostDetailed.
        /// </summary>
        public enum FeatureInfoLevel
        {
            FeatureAttributesOnly,
            UpToPeak3DAttributes,
            MostDetailed,
            Brief,
            ProteinMass
        }

        /// <summary>
        /// Describes one engine block: header fields, its parsed user parameters and where its
        /// parameter and data regions start in the file.
        /// </summary>
        public class BlockInfo
        {
            // First few members are interpreted from file.
            // Remaining members are set programmatically.
            public bool CreatedByMfe;
            /// <summary>
            /// Read from the block header byte by ReadBlockHeader, and written by WriteBlockHeader,
            /// which throws on Unknown.
            /// </summary>
            public BlockType BlockType;
            /// <summary>
            /// Filled by ReadBlockInfo from the parameter region; left null for a block type it
            /// does not recognise.
            /// </summary>
            public IEngineBlockUserParameters UserParameters; // each processing run has user parameters

            public bool SaveResult = true; // for internal use only
            /// <summary>
            /// Written as a two-byte value in the header; -1 until set, and also the value given to
            /// the synthetic block of a legacy .mhd file.
            /// </summary>
            public short AlgorithmVersion = -1;
            /// <summary>
            /// Absolute stream position just past the block's user parameters; -1 until
            /// ReadBlockInfo sets it.
            /// </summary>
            public Int64 DataGlobalOffset = -1;
            /// <summary>
            /// Absolute stream position just past the 32-byte block header, where the user
            /// parameters begin; the compound reader seeks here to read charge units.
            /// </summary>
            public Int64 ParameterGlobalOffset = -1;
        }

        /// <summary>
        /// Result of one pass over a file by ReadFileInfo; when the file is missing or its metadata
        /// is cut short, some or all members stay at their defaults.
        /// </summary>
        public class FileInfo
        {
            /// <summary>
            /// Equals the global header size plus the fixed metadata block length, e.g. 16 + 200 =
            /// 216; ReadCalibs seeks here to read calibration coefficients.
            /// </summary>
            public int VariableMetadataBlockOffset;
            public ChromMetadata Metadata;
            public string FilePath;
            /// <summary>
            /// Set when the first byte is zero and the extension is mhd; callers then use the
            /// MhdFile.P3DFile readers and ignore the other members.
            /// </summary>
            internal bool OldMhdFormat;

            /// <summary>
            /// Blocks in file order; the readers assume index 0 is spectral peaks, index 1 is 3D
            /// peaks and index 2 is proteins.
            /// </summary>
            public List<BlockInfo> BlockInfos = new List<BlockInfo>(4);
        }

        /// <summary>
        /// Every block header takes exactly 32 bytes: 11 bytes of fields followed by zero padding.
        /// </summary>
        const int BlockHeaderLength = 32;
        /// <summary>
        /// Only the first byte of the global header is used, for the format version; the other 15
        /// bytes are zeros.
        /// </summary>
        const int GlobalHeaderSize = 16;
        /// <summary>
        /// Size of the Int32 -1 end mark. FindBlockPosition also uses it as the size of the Int32
        /// length that opens each block.
        /// </summary>
        const int EndOfFileMarkLength = 4;

        /// <summary>
        /// Maps a lower-case file extension to the highest format version this code writes and
        /// accepts in the global header.
        /// </summary>
        static Dictionary<string, byte> CurrentFormatVersion;

        /// <summary>
        /// Retention-time range from 0 to Double.MaxValue, used so that every scan is selected.
        /// </summary>
        static RangeDouble FullRange = new RangeDouble(0, Double.MaxValue);

        #region private methods

        /// <summary>
        /// Fills the extension-to-version table once, before any static member is used; an
        /// extension missing from it makes GetCurrentFormatVersion throw KeyNotFoundException.
        /// </summary>
        static MfeFile()
        {
            CurrentFormatVersion = new Dictionary<string, byte>(2);

            const byte ZERO = 0;

            // for each file extension
            CurrentFormatVersion.Add("mpt", ZERO);
            CurrentFormatVersion.Add("clp", ZERO);

            const byte ONE = 1;

            // A .mhd or .clc file written here starts with byte 1. For .mhd this lets ReadFileInfo
            // treat a leading 0 as the legacy format.
            CurrentFormatVersion.Add("mhd", ONE);
            CurrentFormatVersion.Add("clc", ONE);

            CurrentFormatVersion.Add("mic", ZERO);
            CurrentFormatVersion.Add("cli", ZERO);
        }

        // IO helpers ------------------------------------------------------------

        internal static void SkipReservedField
            (BinaryReader reader,
            Int64 startPosition, int blockLength)
        {
            // Despite its name, occupiedLength is the count of bytes still unread in the
            // fixed-size field, e.g. 32 - 11 = 21 after a block header's fields.
            int occupiedLength = blockLength - (int)(reader.BaseStream.Position - startPosition);

            reader.BaseStream.Position += occupiedLength; // skip to padding position

            // The skip must leave room for at least the 4-byte end mark; otherwise the reader is
            // closed and an exception is thrown.
            if (reader.BaseStream.Position + EndOfFileMarkLength > reader.BaseStream.Length)
            {
                reader.Close();
                throw new Exception(); // unlikely, if file layout is correct
            }
        }

        static byte GetCurrentFormatVersion(string filePath)
        {
            // Lower-casing lets "MHD" and "mhd" share one table entry.
            string ext = StringUtilities.ExtractFileExtension(filePath).ToLower();

            return CurrentFormatVersion[ext];
        }

        static void WhiteEndOfFileMark(BinaryWriter writer)
        {
            // Writes Int32 -1 as four bytes; ReadBlockHeader returns null on this value and
            // ReadFileInfo stops there.
            writer.Write(-1);
        }

        /// <summary>
        /// Writes the 32-byte header that precedes a block's parameter and data regions. The
        /// parameter and data lengths must be known beforehand because the total length is written
        /// first.
        /// </summary>
        internal static void WriteBlockHeader
            (BinaryWriter writer, int dataLength, byte formatVersion, BlockInfo blockInfo,
            int parameterBlockLength)
        {
            Int64 startPosition = writer.BaseStream.Position;

            // The stored length covers header, parameters and data, e.g. 32 + 40 + 1000 = 1072.
            // Readers add it to the block start to reach the next block.
            int blockLength = BlockHeaderLength + parameterBlockLength + dataLength;

            writer.Write(blockLength);

            writer.Write(formatVersion);

            // This check runs after the length and version bytes are already written, so a failure
            // leaves a partial header behind the closed writer.
            if (blockInfo.BlockType == BlockType.Unknown)
            {
                writer.Close();
                throw new Exception();
            }
            writer.Write((byte)blockInfo.BlockType);
            // BinaryWriter writes the bool as one byte and the two shorts as two bytes each, so
            // the fields take 4+1+1+1+2+2 = 11 bytes.
            writer.Write(blockInfo.CreatedByMfe);
            writer.Write(blockInfo.AlgorithmVersion);
            writer.Write((short)parameterBlockLength);

            // Pads from 11 to 32 bytes with zeros, so readers can jump to the parameter region at
            // a fixed offset.
            PadReservedField(writer, startPosition, BlockHeaderLength);
        }

        internal static string VersionTooNewMessage(BinaryReader reader)
        {
            // Only a FileStream exposes a file name; for any other stream the message is empty.
            FileStream fs = reader.BaseStream as FileStream;
            if (fs == null)
            {
                return string.Empty;
            }
            return fs.Name + "created by a newer version of software than this one";
        }

        internal static void PadReservedField
            (BinaryWriter writer,
            Int64 startPosition, int blockLength)
        {
            // Bytes still free in a fixed-size field, counted from startPosition; a negative value
            // means more was written than the field holds.
            Int64 unoccupiedLength = blockLength - (writer.BaseStream.Position - startPosition);

            if (unoccupiedLength < 0)
            { // if something went wrong
                writer.Close();
                throw new Exception(); // unlikely
            }

            PadField(writer, (uint)unoccupiedLength);
        }

        internal static void PadField(BinaryWriter writer, uint byteCount)
        {
            // The array is created zero-filled, so the field is padded with zeros.
            byte[] pad = new byte[byteCount];
            writer.Write(pad);
        }

        /// <summary>
        /// Makes one sequential pass over the file header, metadata and block headers, and collects
        /// only offsets and parameters; block data is not read here.
        /// </summary>
        public static FileInfo ReadFileInfo(string filePath)
        {
            FileInfo fileInfo = new FileInfo();
            if (!File.Exists(filePath))
            {
                // A missing file yields a FileInfo with null FilePath and Metadata and no blocks.
                return fileInfo; // return an empty result
            }

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            if (fs == null)
            {
                return fileInfo; // return an empty result
            }

            BinaryReader reader = new BinaryReader(fs);
            Int64 position = 0;

            byte formatVersion;

            try
            {
                formatVersion = reader.ReadByte(); // check if file is old format

                // For extensions other than mhd, a leading 0 is a valid current version, and
                // reading continues past this branch.
                if (formatVersion == 0) // if this is an old mhd file (not starting with version number)
                {
                    string ext = StringUtilities.ExtractFileExtension(filePath).ToLower();
                    if (ext == "mhd")
                    {
                        fileInfo.OldMhdFormat = true;
                        // A legacy file gets one synthetic spectral-peak block; its offsets stay
                        // at -1 because the MhdFile readers do their own positioning.
                        fileInfo.BlockInfos = new List<BlockInfo>(3);

                        BlockInfo peakBlock = new BlockInfo();
                        peakBlock.AlgorithmVersion = -1;
                        peakBlock.BlockType = BlockType.SpectralPeaks;
                        peakBlock.CreatedByMfe = true;
                        fileInfo.BlockInfos.Add(peakBlock);

                        reader.Close();
                        return fileInfo; // as much as we can
                    }
                }

                position = GlobalHeaderSize;

                // check file format version
                byte expectedVersion = GetCurrentFormatVersion(filePath);
                // Older versions are accepted; only a version higher than the table entry for this
                // extension is rejected.
                if (formatVersion > expectedVersion)
                {
                    string message = VersionTooNewMessage(reader);
                    reader.Close();
                    throw new Exception(message);
                }

                fileInfo.FilePath = filePath;
                reader.BaseStream.Position = position;
                int blockLength = -1;
                fileInfo.Metadata = MetadataBlockIO.ReadFixedMetadata(reader, out blockLength);
                // ReadFixedMetadata reports its own block length, so the next block starts at 16
                // plus that length.
                position += blockLength;
                fileInfo.VariableMetadataBlockOffset = (int)position;

                reader.BaseStream.Position = position;
                // Parses calibrations and other variable data into the same metadata object and
                // returns the block length used to reach the first engine block.
                blockLength = MetadataBlockIO.ReadVariableMetadata
                    (reader, fileInfo.Metadata);
                position += blockLength;
            }
            catch (EndOfStreamException)
            { // too few metadata
                reader.Close();
                return fileInfo; // return an empty result
            }

            int currentBlockLength;
            BlockInfo blockInfo;

            // Each pass reads one block header and its parameters, then jumps by the stored block
            // length to the next header.
            while (true)
            { // reading each block in file until hit an exception or unexpected end
                reader.BaseStream.Position = position;
                blockInfo = ReadBlockInfo(reader, fileInfo.Metadata, out currentBlockLength);

                // ReadBlockInfo returns null with length -1 at the end mark; a zero or negative
                // length also stops the walk.
                if (currentBlockLength <= 0)
                { // if end of file mark is read
                    break;
                }

                position += currentBlockLength;

                // A block whose length would leave no room for the trailing end mark is not added,
                // and the walk stops.
                if (reader.BaseStream.Length < (position + EndOfFileMarkLength))
                {
                    break;
                }

                fileInfo.BlockInfos.Add(blockInfo);

            }

            reader.Close();

            return fileInfo;
        }

        public static ChromMetadata ReadMetadata(string filePath, out IList<TOFCalib> calibs)
        {
            // Reads the whole file info only to learn the calibration offset and metadata; block
            // headers are parsed as a side effect.
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old mhd format
            {
                return ReadMetadataFromOldMhd(filePath, out calibs);
            }

            else
            {
                // Reopens the file at the variable metadata offset to rebuild one TOFCalib per
                // stored coefficient array.
                calibs = ReadCalibs(fileInfo);
                return fileInfo.Metadata;
            }
        }

        public static IList<PeakList> ReadSpectralPeakLists(string filePath,
            RangeDouble rtRange, RangeDouble mzRange, out int totalNumberOfPeaksRead)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old mhd format
            {
                return ReadSpectralPeakListsFromOldMhd(filePath, rtRange, out totalNumberOfPeaksRead);
            }

            // Assumes the first block is the spectral peak block, which is the order
            // CreateFileAndSaveSpectralPeaks writes.
            BlockInfo blockInfo = fileInfo.BlockInfos[0];

            IList<TOFCalib> calibs = ReadCalibs(fileInfo);

            return ReadSpectralPeakLists(fileInfo, blockInfo, calibs, rtRange, mzRange,
                out totalNumberOfPeaksRead);
        }

        public static SpectralPeakStorage ReadSpectralPeakLists(string filePath)
        {
            // FullRange selects every scan.
            return ReadSpectralPeakLists(filePath, FullRange);
        }

        public static SpectralPeakStorage ReadSpectralPeakLists(string filePath, RangeDouble rtRange)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old mhd format
            {
                return ReadSpectralPeakListsFromOldMhd(filePath, rtRange);
            }

            // As in the other overload, block 0 is taken to be the spectral peak block.
            BlockInfo blockInfo = fileInfo.BlockInfos[0];

            IList<TOFCalib> calibs = ReadCalibs(fileInfo);

            return ReadSpectralPeakLists(fileInfo, blockInfo, calibs, rtRange);
        }

        private static SpectralPeakStorage ReadSpectralPeakListsFromOldMhd(string filePath, RangeDouble rtRange)
        {
            MhdFile.P3DFile.FileInfo fileInfo = MhdFile.P3DFile.ReadHeaders(filePath);
            // Converts the retention-time range to scan indices using the legacy file's own
            // metadata.
            RangeInt scanRange = fileInfo.Metadata.GetScanRange(rtRange);
            SpectralPeakStorage peakList = MhdFile.P3DFile.ReadSpectralPeaks(filePath, fileInfo, scanRange);
            return peakList;
        }

        private static SpectralPeakStorage ReadSpectralPeakLists(FileInfo fileInfo, BlockInfo blockInfo,
            IList<TOFCalib> calibs, RangeDouble rtRange)
        {
            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);
            ChromMetadata metadata = fileInfo.Metadata;

            RangeInt scanRange = metadata.GetScanRange(rtRange);

            // The stream is set to the variable metadata offset but replaced at once by the block
            // data offset, which is the position the peak reader starts from.
            reader.BaseStream.Position = fileInfo.VariableMetadataBlockOffset;
            reader.BaseStream.Position = blockInfo.DataGlobalOffset;

            // Unlike the overload that returns PeakList objects, this one passes scan times and
            // calibrations into the block reader instead of assigning them afterwards.
            SpectralPeakStorage peakStorage = SpectralPeakBlockIO.ReadPeakLists(reader,
                fileInfo.FilePath, scanRange,
                fileInfo.Metadata.ScanTimes, calibs);

            reader.Close();

            return peakStorage;
        }

        private static IList<PeakList> ReadSpectralPeakListsFromOldMhd(string filePath,
            RangeDouble rtRange, out int totalNumberOfPeaksRead)
        {
            MhdFile.P3DFile.FileInfo fileInfo = MhdFile.P3DFile.ReadHeaders(filePath);
            RangeInt scanRange = fileInfo.Metadata.GetScanRange(rtRange);
            RangeDouble localMzRange;
            List<PeakList> peakLists = MhdFile.P3DFile.ReadSpectralPeaks(filePath, fileInfo, scanRange,
                out localMzRange);

            // Sums the lengths of the returned peak lists, so the count covers only the selected
            // scans.
            totalNumberOfPeaksRead = 0;
            foreach (PeakList pkl in peakLists)
            {
                totalNumberOfPeaksRead += pkl.Length;
            }
            return peakLists;
        }

        public static IList<Peak3D> ReadPeak3Ds(string filePath, Peak3DInfoLevel peak3DInfoLevel,
            out float rtPeakWidth)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old mhd format
            {
                // -1 signals that no retention-time peak width was read, for both legacy files and
                // files without a 3D peak block.
                rtPeakWidth = -1f;
                return null;
            }

            if (fileInfo.BlockInfos.Count < 2)
            {
                rtPeakWidth = -1f;
                return null;
            }

            // The 3D peak block is expected at index 1, right after the spectral peak block.
            BlockInfo blockInfo = fileInfo.BlockInfos[1];

            IList<Peak3D> pk3ds = ReadPeak3Ds(fileInfo, blockInfo, peak3DInfoLevel, out rtPeakWidth);

            return pk3ds;
        }

        public static IList<Protein> ReadProteins(string filePath, FeatureInfoLevel proteinInfoLevel)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old mhd format, proteins don't exist
            {
                return null;
            }

            if (fileInfo.BlockInfos.Count < 3)
            {
                return null;
            }

            // The protein block is expected at index 2, the position AppendUpdateProteins writes
            // to.
            BlockInfo blockInfo = fileInfo.BlockInfos[2];

            return ReadProteins(fileInfo, blockInfo, proteinInfoLevel);
        }

        public static IList<MfeCompound> ReadCompounds(string filePath,
            FeatureInfoLevel proteinInfoLevel)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo.OldMhdFormat) // if old .mhd formatted file
            { // for legacy support
                return ReadCompoundsFromOldMhd(filePath, proteinInfoLevel);
            }

            // Compounds are found by block type rather than by position; the first Compounds block
            // wins.
            BlockInfo blockInfo = null;
            for (int i = 0; i < fileInfo.BlockInfos.Count; i++)
            {
                BlockInfo bi = fileInfo.BlockInfos[i];
                if (bi.BlockType == BlockType.Compounds)
                {
                    blockInfo = bi;
                    break;
                }
            }

            if (blockInfo == null)
            {
                return null;
            }

            return ReadCompounds(fileInfo, blockInfo, proteinInfoLevel);
        }

        public static IList<ChargeUnit> ReadAdductList(string filePath)
        {
            FileInfo fileInfo = ReadFileInfo(filePath);

            if (fileInfo == null)
            {
                return null;
            }

            if (fileInfo.OldMhdFormat) // if old .mhd formatted file
            { // for legacy support
                return ReadAdductListsFromOldMhd(filePath);
            }

            BlockInfo blockInfo = null;
            for (int i = 0; i < fileInfo.BlockInfos.Count; i++)
            {
                BlockInfo bi = fileInfo.BlockInfos[i];
                if (bi.BlockType == BlockType.Compounds)
                {
                    blockInfo = bi;
                    break;
                }
            }
            if (blockInfo == null)
            {
                return null;
            }

            // The adduct list comes from the compound block's user parameters, not from its data
            // region; other parameter types yield null.
            CompoundFormationParameters compoundParameters = blockInfo.UserParameters as CompoundFormationParameters;
            if (compoundParameters == null)
            {
                return null;
            }

            IonizationInstruction instruction = compoundParameters.IonizationInstruction;

            List<ChargeUnit> adductList = new List<ChargeUnit>();

            // The default charge unit is always first; each adduct's charge unit follows once, in
            // order, with duplicates judged by Contains.
            adductList.Add(instruction.DefaulChargeUnit);

            foreach (IonizationInstruction.Adduct adduct in instruction.Adducts)
            {
                if (!adductList.Contains(adduct.ChargeUnit))
                {
                    adductList.Add(adduct.ChargeUnit);
                }
            }

            return adductList;
        }

        /// <summary>
        /// Creates or truncates the file and writes, in order, the global header, both metadata
        /// blocks, the spectral peak block and the end mark; other blocks are added later by the
        /// AppendUpdate methods.
        /// </summary>
        public static void CreateFileAndSaveSpectralPeaks(string filePath, SpectralPeakStorage peakLists, BlockInfo engineBlockInfo, ChromMetadata metadata)
        {
            FileStream fs = new FileStream(filePath, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fs);
            if (writer == null)
            {
                writer.Close();
                throw new Exception(); // unlikely
            }

            byte formatVersion = GetCurrentFormatVersion(filePath);
            writer.Write(formatVersion);
            // Writes 15 zero bytes after the version byte, so the fixed metadata starts at offset
            // 16 as ReadFileInfo expects.
            PadField(writer, GlobalHeaderSize - 1);

            MetadataBlockIO.WriteFixedMetadata(writer, metadata);
            IList<TOFCalib> cals = peakLists.Calibrations;
            int calibCount = cals.Count;
            // One coefficient array per calibration; a null calibration leaves a null entry in the
            // array passed to WriteVariableMetadata.
            double[][] calibCoeff = new double[calibCount][];
            for (int i = 0; i < calibCount; i++)
            {
                if (cals[i] != null)
                {
                    calibCoeff[i] = cals[i].Coeffiecients;
                }
            }
            MetadataBlockIO.WriteVariableMetadata(writer, calibCoeff, metadata);

            SpectralPeakBlockIO.WriteBlock(writer, engineBlockInfo, peakLists);

            WhiteEndOfFileMark(writer);
            writer.Close();
        }

        /// <summary>
        /// Seeks past the metadata and the first block, then writes the 3D peak block as block 1
        /// and a new end mark. Whatever followed the old block 1 is overwritten or left beyond the
        /// new end mark, where ReadFileInfo stops.
        /// </summary>
        public static void AppendUpdatePeak3Ds(string filePath, BlockInfo engineBlockInfo,
            IList<Peak3D> peaks, float rtPeakWidth)
        {
            BinaryWriter writer = CreateWriterAndMoveToBlack(1, filePath);
            Peak3DBlockIO.WriteBlock(writer, engineBlockInfo, peaks, rtPeakWidth);
            WhiteEndOfFileMark(writer);
            writer.Close();
        }

        public static void AppendUpdateProteins(string filePath, BlockInfo engineBlockInfo,
            IList<Protein> proteins)
        {
            // The protein block goes at index 2, so the spectral peak block and 3D peak block
            // before it are kept.
            BinaryWriter writer = CreateWriterAndMoveToBlack(2, filePath);
            ProteinBlockIO.WriteBlock(writer, engineBlockInfo, proteins);
            WhiteEndOfFileMark(writer);
            writer.Close();
        }

        public static void AppendUpdateCompounds(string filePath, BlockInfo engineBlockInfo,
            IList<MfeCompound> compounds, int blockIndex)
        {
            // The caller chooses the block index, so compounds may replace block 2 or follow a
            // protein block.
            BinaryWriter writer = CreateWriterAndMoveToBlack(blockIndex, filePath);
            CompoundBlockIO.WriteBlock(writer, engineBlockInfo, compounds);
            WhiteEndOfFileMark(writer);
            writer.Close();
        }

        private static IList<ChargeUnit> ReadAdductListsFromOldMhd(string filePath)
        {
            MhdFile.P3DFile.FileInfo fileInfo = MhdFile.P3DFile.ReadHeaders(filePath);
            Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity polarity = fileInfo.Metadata.Ionization.ThePolarity;
            List<ChargeUnit> results = fileInfo.HunterParameters.SampleChemistryInfo.GetAdductsForPolarity(polarity);
            // A proton gain is appended for positive polarity and a proton loss for negative; any
            // other polarity adds nothing.
            switch (polarity)
            {
                case Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity.Positive:
                    results.Add(ChargeUnit.ProtonGain1);
                    break;

                case Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity.Negative:
                    results.Add(ChargeUnit.ProtonLoss1);
                    break;
            }

            // AnchorSignificant is cleared on every returned unit, including those taken from the
            // sample chemistry list.
            foreach (ChargeUnit chargeUnit in results)
            {
                chargeUnit.AnchorSignificant = false;
            }

            return results;
        }

        private static ChromMetadata ReadMetadataFromOldMhd(string filePath, out IList<TOFCalib> calibs)
        {
            MhdFile.P3DFile.FileInfo fileInfo = MhdFile.P3DFile.ReadHeaders(filePath);
            // Covers all scans, e.g. 500 scan times give scans 0 to 499; the peaks are read only
            // to collect each scan's calibration.
            var scanRange = new RangeInt(0, fileInfo.Metadata.ScanTimes.Length - 1);
            RangeDouble localMzRange;
            IList<PeakList> peakLists = MhdFile.P3DFile.ReadSpectralPeaks(filePath, fileInfo, scanRange,
                out localMzRange);
            calibs = new List<TOFCalib>(peakLists.Count);
            foreach (PeakList pkl in peakLists)
            {
                calibs.Add(pkl.Calib);
            }

            return fileInfo.Metadata;
        }

        private static IList<MfeCompound> ReadCompoundsFromOldMhd(string filePath, FeatureInfoLevel compoundInfoLevel)
        {
            // MostDetailed is also the result for Brief, ProteinMass and any other unmapped level.
            MfeCompound.InfoLevel infoLevel = MfeCompound.InfoLevel.MostDetailed;
            switch (compoundInfoLevel)
            {
                case FeatureInfoLevel.MostDetailed:
                    infoLevel = MfeCompound.InfoLevel.MostDetailed;
                    break;
                case FeatureInfoLevel.UpToPeak3DAttributes:
                    infoLevel = MfeCompound.InfoLevel.WithoutIonRTProfiles;
                    break;
                case FeatureInfoLevel.FeatureAttributesOnly:
                    infoLevel = MfeCompound.InfoLevel.WithoutIsotopeClusterInfo;
                    break;
            }
            MfeCompound[] compounds = MhdFile.P3DFile.ReadCompounds(filePath, null, infoLevel);
            return compounds;
        }

        private static IList<TOFCalib> ReadCalibs(FileInfo fileInfo)
        {
            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);
            ChromMetadata metadata = fileInfo.Metadata;

            // Calibration coefficients are stored in the variable metadata block, so the read
            // starts at its offset.
            reader.BaseStream.Position = fileInfo.VariableMetadataBlockOffset;

            IList<double[]> coeffs = MetadataBlockIO.ReadCalibCoefficients(reader);
            // Every rebuilt calibration shares the same calibrated time range from the metadata.
            double cMin = fileInfo.Metadata.CalibratedTimeRangeInNS.Min;
            double cMax = fileInfo.Metadata.CalibratedTimeRangeInNS.Max;
            List<TOFCalib> calibs = new List<TOFCalib>(coeffs.Count);
            // Only the first array decides; when it is empty, every entry is null, yet the list
            // still has one entry per stored array.
            bool usable = (coeffs[0].Length > 0); // when file was created
                                                  // for things like PeakDetectWorker, TOFCalib is not available

            foreach (Double[] c in coeffs)
            {
                TOFCalib cal = null;
                if (usable)
                {
                    cal = new TOFCalib(c, cMin, cMax);
                }
                calibs.Add(cal);
            }
            reader.Close();

            return calibs;
        }

        /// <summary>
        /// Reads peak lists for a scan range and an m/z window, then sets each list's retention
        /// time and calibration from per-scan metadata.
        /// </summary>
        private static IList<PeakList> ReadSpectralPeakLists
            (FileInfo fileInfo, BlockInfo blockInfo, IList<TOFCalib> calibs,
            RangeDouble rtRange, RangeDouble mzRange, out int totalPeakCount)
        {
            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);
            ChromMetadata metadata = fileInfo.Metadata;

            // Scan indices come from the metadata scan times, e.g. a range that covers scans 10 to
            // 12 yields Min 10 and Max 12.
            RangeInt scanRange = metadata.GetScanRange(rtRange);

            reader.BaseStream.Position = fileInfo.VariableMetadataBlockOffset;
            reader.BaseStream.Position = blockInfo.DataGlobalOffset;

            IList<PeakList> peakLists = SpectralPeakBlockIO.ReadPeakLists(reader, scanRange, mzRange,
                out totalPeakCount);

            // update rt and calibs
            float[] rts = fileInfo.Metadata.ScanTimes;
            int scanMin = scanRange.Min;
            int scanMax = scanRange.Max;
            // Lists are indexed from zero while scan times and calibrations are indexed by
            // absolute scan: with scans 10 to 12, peakLists[0..2] get rts[10..12] and
            // calibs[10..12].
            for (int i = scanMin; i <= scanMax; i++)
            {
                peakLists[i - scanMin].RT = rts[i];
                peakLists[i - scanMin].Calib = calibs[i];
            }

            reader.Close();
            return peakLists;
        }

        private static IList<Protein> ReadProteins(FileInfo fileInfo, BlockInfo blockInfo,
            FeatureInfoLevel proteinInfoLevel)
        {
            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);

            // The protein data region begins right after the block's user parameters, as recorded
            // by ReadBlockInfo.
            reader.BaseStream.Position = blockInfo.DataGlobalOffset;

            IList<Protein> proteins = ProteinBlockIO.ReadProteins(reader, fileInfo.Metadata,
                proteinInfoLevel);

            reader.Close();

            return proteins;
        }

        private static IList<MfeCompound> ReadCompounds(FileInfo fileInfo, BlockInfo blockInfo,
            FeatureInfoLevel proteinInfoLevel)
        {
            var compoundParameters = blockInfo.UserParameters as CompoundFormationParameters;

            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);

            // Charge units are read from the parameter region before the stream jumps to the data
            // region, so the two offsets are used in that order.
            reader.BaseStream.Position = blockInfo.ParameterGlobalOffset;
            ChargeUnit[] chargeUnits = CompoundBlockIO.ReadChargeUnits(reader);

            reader.BaseStream.Position = blockInfo.DataGlobalOffset;

            // IsotopeCharacter is taken from the user parameters parsed earlier by ReadFileInfo.
            IList<MfeCompound> compounds = CompoundBlockIO.ReadCompounds(reader, fileInfo.Metadata,
                chargeUnits, compoundParameters.IsotopeCharacter, proteinInfoLevel);

            reader.Close();

            return compounds;
        }

        private static IList<Peak3D> ReadPeak3Ds(FileInfo fileInfo, BlockInfo blockInfo,
            Peak3DInfoLevel peak3DInfoLevel, out float rtPeakWidth)
        {
            FileStream fs = new FileStream(fileInfo.FilePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);

            reader.BaseStream.Position = blockInfo.DataGlobalOffset;

            IList<Peak3D> pk3ds = Peak3DBlockIO.ReadPeaks(reader, fileInfo.Metadata,
                peak3DInfoLevel, out rtPeakWidth);

            reader.Close();

            return pk3ds;
        }

        /// <summary>
        /// Mirrors WriteBlockHeader field by field and leaves the stream at the start of the
        /// parameter region, 32 bytes past the block start.
        /// </summary>
        private static BlockInfo ReadBlockHeader
            (BinaryReader reader, out int blockLength, out byte formatVersion)
        {
            Int64 startPosition = reader.BaseStream.Position;

            formatVersion = 255; // it is however, old mfe-format version, if file was not
            // created by mfe
            blockLength = reader.ReadInt32();

            // The Int32 -1 end mark is read where a block length would be, so null here means no
            // more blocks.
            if (blockLength == -1)
            {
                return null;
            }

            BlockInfo blockInfo = new BlockInfo();

            formatVersion = reader.ReadByte();
            blockInfo.BlockType = (BlockType)reader.ReadByte();
            blockInfo.CreatedByMfe = reader.ReadBoolean();
            blockInfo.AlgorithmVersion = reader.ReadInt16();
            // The parameter block length is read only to keep the field order; readers instead
            // find the data region from where the parameter reader stops.
            reader.ReadInt16(); // parameter block length

            SkipReservedField(reader, startPosition, BlockHeaderLength);

            return blockInfo;
        }

        /// <summary>
        /// Reads a block header and its user parameters, and records the parameter offset before
        /// and the data offset after the parameter read.
        /// </summary>
        private static BlockInfo ReadBlockInfo(BinaryReader reader, ChromMetadata metadata,
            out int blockLength)
        {
            byte formatVersion;
            BlockInfo blockInfo = ReadBlockHeader(reader, out blockLength,
                out formatVersion);
            if (blockLength == -1)
            {
                return null;
            }

            blockInfo.ParameterGlobalOffset = reader.BaseStream.Position;

            byte expectedFormatVersion = 255;

            IEngineBlockUserParameters parameters = null;

            switch (blockInfo.BlockType)
            {
                case BlockType.Compounds:
                    // Only the compound parameter reader is given the block format version and the
                    // polarity from the metadata.
                    parameters = CompoundBlockIO.ReadUserParameters(reader,
                        metadata.Ionization.ThePolarity, formatVersion);
                    expectedFormatVersion = CompoundBlockIO.CurrentFormatVersion;
                    break;
                case BlockType.SpectralPeaks:
                    parameters = SpectralPeakBlockIO.ReadUserParameters(reader);
                    expectedFormatVersion = SpectralPeakBlockIO.CurrentFormatVersion;
                    break;
                case BlockType.Peak3Ds:
                    parameters = Peak3DBlockIO.ReadUserParameters(reader);
                    expectedFormatVersion = Peak3DBlockIO.CurrentFormatVersion;
                    break;
                case BlockType.Proteins:
                    parameters = ProteinBlockIO.ReadUserParameters(reader);
                    expectedFormatVersion = ProteinBlockIO.CurrentFormatVersion;
                    break;
            }

            blockInfo.UserParameters = parameters;

            // The data region starts wherever the parameter reader stopped, so each parameter
            // reader must consume exactly its region.
            blockInfo.DataGlobalOffset = reader.BaseStream.Position;

            // An unrecognised block type keeps the expected version at 255, so no stored byte can
            // exceed it.
            if (formatVersion > expectedFormatVersion)
            {
                string message = VersionTooNewMessage(reader);
                reader.Close();
                throw new Exception(message);
            }

            return blockInfo;
        }

        private static BinaryWriter CreateWriterAndMoveToBlack(int blockIndex, string filePath)
        {
            // The position is found with a separate read-only pass, after which a new stream is
            // opened for writing, without truncation.
            long position = FindBlockPosition(blockIndex, filePath);
            FileStream fs = new FileStream(filePath, FileMode.Open);
            BinaryWriter writer = new BinaryWriter(fs);
            MoveWriterToPosition(fs, writer, position);
            return writer;
        }

        private static void MoveWriterToPosition(FileStream fs, BinaryWriter writer, long positionToGo)
        {
            if (writer == null)
            {
                fs.Close();
                throw new Exception(); // unlikely
            }

            // Seek returns the new position; any mismatch closes the writer and throws.
            long position = fs.Seek(positionToGo, SeekOrigin.Begin);
            if (position != positionToGo)
            { // unlikely
                writer.Close();
                throw new Exception();
            }
        }

        /// <summary>
        /// Returns the absolute position where the block at blockIndex starts, found by reading
        /// length prefixes from the fixed metadata block onward.
        /// </summary>
        private static long FindBlockPosition(int blockIndex, string filePath)
        {
            FileStream fs = new FileStream(filePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(fs);

            byte formatVersion = reader.ReadByte();

            // Only a file whose version byte equals the current one for its extension may be
            // rewritten; a legacy .mhd file has 0 there and is refused.
            if (formatVersion != GetCurrentFormatVersion(filePath))
            { // we don't have a way to specify block offset for older mfe files
                reader.Close();
                throw new Exception("No code available to overwrite file with older format");
            }

            reader.BaseStream.Position = GlobalHeaderSize;

            int length = reader.ReadInt32();
            // Each block's leading Int32 length counts its own four bytes, so the stream advances
            // by length - 4 after reading it.
            reader.BaseStream.Position += length - EndOfFileMarkLength; // skip fixed metadata block
            length = reader.ReadInt32();
            reader.BaseStream.Position += length - EndOfFileMarkLength; // skip variable metadata block

            int lengthWithMark;

            // With blockIndex 1 the spectral peak block is skipped and the position of block 1 is
            // returned; with 0 the position just after the variable metadata is returned.
            for (int i = 0; i < blockIndex; i++)
            { // skip blocks for peaklists and i3ds which are to remain unchanged
                lengthWithMark = reader.ReadInt32();
                reader.BaseStream.Position += lengthWithMark - EndOfFileMarkLength;
            }

            long position = reader.BaseStream.Position;

            reader.Close();
            return position;
        }

        #endregion
    }
}
