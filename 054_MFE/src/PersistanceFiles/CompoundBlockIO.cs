/*
 * Serializes a block of MFE compounds, together with the compound-formation parameters that
 * produced them, and reads them back. WriteBlock first builds a table that gives each charge unit
 * used by the ionization settings and neutral modifiers a one-byte code. It then computes both
 * section lengths for the block header and writes the parameter section (code table first)
 * followed by the compound section, where clusters refer to charge units only by code. The
 * compound section holds every compound's fixed attributes, then per-compound cluster and peak
 * attributes, then all peak details in the same compound/cluster/peak order. Readers recover the
 * code table with ReadUserParameters or ReadChargeUnits before ReadCompounds can resolve cluster
 * charge units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using Mathematics;
using Mfe;
using Util;

namespace PersistanceFiles {
    internal class CompoundBlockIO {
        /// <summary>
        /// Both lengths are computed before anything is written because the header that precedes
        /// the data records them, so each Calculate method has to match its Write counterpart byte
        /// for byte. UserParameters must be a CompoundFormationParameters, since the code table,
        /// the parameter length and the parameter section all read from it.
        /// </summary>
        public static void WriteBlock (BinaryWriter writer, MfeFile.BlockInfo blockInfo, IList<MfeCompound> compounds) {
            CompoundFormationParameters userParameters = blockInfo.UserParameters as CompoundFormationParameters;
            Dictionary<ChargeUnit, byte> chargeUnitCode = CreateChargeUnitCode(userParameters);

            int dataLength = CalculateDataLength(compounds);
            int paramLength = CalculateParameterBlockLength(chargeUnitCode, userParameters);
            MfeFile.WriteBlockHeader(writer, dataLength, FormatVersion, blockInfo, paramLength);
            WriteUserParameters(writer, userParameters, chargeUnitCode);
            WriteCompounds(writer, compounds, chargeUnitCode);
        }

        /// <summary>
        /// Exposes the layout version stamped into compound block headers; ReadUserParameters
        /// accepts versions 0 to 2.
        /// </summary>
        public static byte CurrentFormatVersion { get { return FormatVersion;  } }

       
        /// <summary>
        /// Rebuilds compounds in the order WriteCompounds laid them down; chargeUnits must be the
        /// code-indexed table from ReadChargeUnits so cluster codes resolve. requestedInfoLevel
        /// decides how much is restored: Brief keeps only the charge range and most reliable
        /// cluster per compound, UpToPeak3DAttributes stops before the peak-detail section, and
        /// other levels also fill in peak details.
        /// </summary>
        public static IList<MfeCompound> ReadCompounds (BinaryReader reader, ChromMetadata metadata, ChargeUnit[] chargeUnits, IsotopeCharacter isotopeCharacter, MfeFile.FeatureInfoLevel requestedInfoLevel) {
            int count = reader.ReadInt32();
            // Rejects a negative count, or one whose 24-byte compound records cannot fit in the
            // rest of the stream, before any array is sized from it.
            CheckCount(reader, count, CompoundAttributeLength);
            MfeCompound[] compounds = new MfeCompound[count];
            // First pass: the fixed-size compound records are stored together, ahead of all
            // cluster data.
            for (int i = 0; i < count; i++) {
                MfeCompound compound = new MfeCompound();
                compound.RT = reader.ReadSingle();
                compound.LowestIsotopeMass = reader.ReadDouble();
                compound.Volume = reader.ReadSingle();
                compound.RTWidth = reader.ReadSingle();
                compound.QScore = reader.ReadSingle();
                compounds[i] = compound;
            }
            // Second pass: for each compound, a 16-bit cluster count, then each cluster's
            // attributes, charge list and peak attributes.
            for (int i = 0; i < count; i++) {
                MfeCompound compound = compounds[i];

                short clusterCount = reader.ReadInt16();
                List<IsotopeCluster> clusters = new List<IsotopeCluster>(clusterCount);
                for (int c = 0; c < clusterCount; c++) {
                    float clusterRT = reader.ReadSingle();
                    double lowestIsotopeMZ = reader.ReadDouble();
                    float clusterRTWidth = reader.ReadSingle();
                    float clusterQScore = reader.ReadSingle();

                    short multimerNumber = reader.ReadInt16();
                    short countChargeUnitCounts = reader.ReadInt16();
                    ChargeCarrier chargeCarrier = new ChargeCarrier();
                    for (int u = 0; u < countChargeUnitCounts; u++) {
                        int unitCode = reader.ReadByte();
                        short unitCount = reader.ReadInt16();
                        // A negative count or a code past the end of the table means the block
                        // does not match the table, so the reader is closed and reading stops.
                        if (unitCount < 0 || unitCode >= chargeUnits.Length) {
                            reader.Close();
                            throw new Exception();
                        }
                        // unitCount is known to be non-negative here, so the ushort cast keeps its
                        // value.
                        chargeCarrier.Add(chargeUnits[unitCode], (ushort)unitCount);
                    }
                    IonSpecies ionSpecies = new IonSpecies(multimerNumber, chargeCarrier);

                    int isotopeCount = reader.ReadInt16();
                    PeakList peakList = new PeakList(isotopeCount, clusterRT);
                    for (int p = 0; p < isotopeCount; p++) {
                        // Only peak attributes are read here; peak details sit in a later section
                        // and are attached to these same Peak3D objects further down.
                        Peak3D peak = Peak3DBlockIO.ReadPeakAttrbuts(reader, metadata);
                        peakList.Add(peak);
                    }
                    IsotopeCluster cluster = new IsotopeCluster(peakList, lowestIsotopeMZ, ionSpecies, clusterRTWidth, isotopeCharacter);
                    cluster.QScore = clusterQScore;
                    clusters.Add(cluster);
                }
                if (requestedInfoLevel == MfeFile.FeatureInfoLevel.Brief) {
                    // Only the 'simple' feature attributes are being resurrected, so we calculate the most
                    // reliable cluster and the range of charges separately, exclude it from the file format.
                    int minZ = Int32.MaxValue;
                    // Starting minZ at Int32.MaxValue and maxZ at -1 lets the first cluster set
                    // both; clusters with Z 2, 3 and 1 give the range 1 to 3, while a compound
                    // without clusters keeps the starting values.
                    int maxZ = -1;
                    foreach (IsotopeCluster aCluster in clusters) {
                        int Z = aCluster.Z;
                        minZ = (minZ <= Z) ? minZ : Z;
                        maxZ = (maxZ >= Z) ? maxZ : Z;
                    }
                    compound.ZRange = new RangeInt(minZ, maxZ);
                    compound.MostReliableCluster = MfeCompound.FindMostReliableCluster(clusters);
                } else {
                    compound.SetIsotopeClusters(clusters);
                }
            }

            // Peak details are not read, and the stream is left at the start of the detail
            // section.
            if (requestedInfoLevel == MfeFile.FeatureInfoLevel.UpToPeak3DAttributes) {
                return compounds;
            }

            // Section 2 of the file section; this is a simple repeat of structures that all have the same size.
            for (int cpdIndex = 0; cpdIndex < count; cpdIndex++) {
                MfeCompound compound = compounds[cpdIndex];
                // Compounds, clusters and peaks must be visited in exactly the order the writer
                // emitted the details, because nothing here locates a detail record except its
                // position.
                for (int clusterIndex = 0, clusterCount = compound.Clusters.Count; clusterIndex < clusterCount; clusterIndex++) {
                    IsotopeCluster cluster = compound.Clusters[clusterIndex];
                    for (int peakIndex = 0, peakCount = cluster.Isotopes.Length; peakIndex < peakCount; peakIndex++) {
                        Peak3D peak3D = (Peak3D) cluster.Isotopes[peakIndex];
                        Peak3DBlockIO.ReadPeakDetails(reader, metadata, peak3D);
                    }
                }
            }
            return compounds;
        }

        /// <summary>
        /// Reads the table written by WriteChargeUnitCode: a count byte, then for each unit a code
        /// byte, a 16-bit charge, a length byte and that many ASCII formula bytes. Units are stored
        /// at the index given by their code, so entries may arrive in any order, but every code
        /// must be below the count; the writer assigns codes 0 to count-1.
        /// </summary>
        public static ChargeUnit[] ReadChargeUnits (BinaryReader reader) {
            int nChargeUnits = reader.ReadByte();
            ChargeUnit[] chargeUnits = new ChargeUnit[nChargeUnits];
            for (int i = 0; i < nChargeUnits; i++) {
                int code = reader.ReadByte();
                short Z = reader.ReadInt16();
                int nCharLength = reader.ReadByte();
                byte[] ssFormula = reader.ReadBytes(nCharLength);
                string formula = Ascii.ToString(ssFormula, 0, nCharLength);
                chargeUnits[code] = new ChargeUnit(formula, Z);
            }
            return chargeUnits;
        }

        /// <summary>
        /// Reverses WriteUserParameters and branches on the block's format version. Versions 0 and
        /// 1 store neutral modifiers as their own formula strings, version 2 stores them as codes
        /// into the charge-unit table, and any later version is refused. Targeted mass settings are
        /// present only from version 1 onward; polarity is applied when the ionization instruction
        /// is attached.
        /// </summary>
        public static CompoundFormationParameters ReadUserParameters (BinaryReader reader, 
            SpectrumSetMetadata.MSPolarity polarity, byte version) {
            ChargeUnit[] chargeUnits = ReadChargeUnits(reader);
            CompoundFormationParameters parameters = new CompoundFormationParameters();

            parameters.MaxChargeCount = reader.ReadByte();
            byte code = reader.ReadByte();
            // The code is the byte the writer took from IsotopeCharacter; any code outside 0 to 4
            // leaves the property as the new parameters object set it.
            switch (code) {
                case 0:
                    parameters.IsotopeCharacter = IsotopeCharacter.Averagine;
                    break;
                case 1:
                    parameters.IsotopeCharacter = IsotopeCharacter.C_Halogen;
                    break;
                    
                case 2:
                    parameters.IsotopeCharacter = IsotopeCharacter.C_OneLi;
                    break;

                case 3:
                    parameters.IsotopeCharacter = IsotopeCharacter.AllElements;
                    break;
                case 4:
                    parameters.IsotopeCharacter = IsotopeCharacter.Glycan;
                    break;
            }
            // Skips the reserved area by moving the stream position, which needs a seekable
            // stream.
            reader.BaseStream.Position += ReservedParameterFieldSize;

            // The instruction is built with Unknown polarity only to carry the default unit and
            // the adducts; the real polarity is supplied through SetIonizationInstruction below.
            IonizationInstruction ionInstrReader = new IonizationInstruction(SpectrumSetMetadata.MSPolarity.Unknown);
            code = reader.ReadByte();
            // Codes index the table read above; a code past its end raises
            // IndexOutOfRangeException.
            ionInstrReader.DefaulChargeUnit = chargeUnits[code];
            int countAdducts = reader.ReadByte();
            IonizationInstruction.Adduct[] adducts = new IonizationInstruction.Adduct[countAdducts];
            for (int a = 0; a < countAdducts; a++) {
                code = reader.ReadByte();
                bool isAnchor = reader.ReadBoolean();
                adducts[a] = new IonizationInstruction.Adduct(chargeUnits[code], isAnchor);
            }
            ionInstrReader.Adducts = adducts;
            parameters.SetIonizationInstruction(ionInstrReader, polarity);

            // The variable is reused for the neutral modifier count, whose encoding depends on the
            // version.
            countAdducts = reader.ReadByte();
            switch (version) {
                case 0:
                case 1:
                    parameters.NeutralModifiers = ReadModifier0(reader, countAdducts);
                    break;

                case 2:
                    parameters.NeutralModifiers = ReadModifier1(reader, countAdducts, chargeUnits);
                    break;
                default:
                    throw new Exception();
            }

            if (version > 0) {
                // These values new in file format version 1.

                ITargetedMassList targetedMasses = parameters.TargetedMassList;
                // Layout: a flag, a byte count of 8-byte tolerance coefficients, then a 16-bit
                // count of 8-byte masses.
                targetedMasses.UseMonoisotopicMass = reader.ReadBoolean();
                int massTolCoeffsLength = (byte) reader.ReadByte();
                double[] massTolCoeff = new double[massTolCoeffsLength];
                for (int i = 0; i < massTolCoeffsLength; i++) {
                    massTolCoeff[i] = reader.ReadDouble();
                }
                targetedMasses.MassToleranceCoefficients = massTolCoeff;

                int massListLength = reader.ReadInt16();
                double[] massValues = new double[massListLength];
                for (int i = 0; i < massListLength; i++) {
                    massValues[i] = reader.ReadDouble();
                }
                targetedMasses.MassList = massValues;
            }
            return parameters;
        }

        /// <summary>
        /// Guards allocations driven by counts read from the file. Multiplying as long keeps count
        /// times item length from overflowing. On a non-seekable stream only the sign can be
        /// checked, since the remaining length is unknown. The reader is closed before the throw.
        /// </summary>
        private static void CheckCount (BinaryReader reader, long count, long itemLength) {
            Stream stream = reader.BaseStream;
            if (count < 0 || (stream.CanSeek && count * itemLength > stream.Length - stream.Position)) {
                reader.Close();
                throw new Exception();
            }
        }

        /// <summary>
        /// Reads the older modifier layout, in which each entry is a length byte and an ASCII
        /// formula; the leading minus is restored here, giving a neutral loss with charge 0.
        /// </summary>
        private static IList<ChargeUnit> ReadModifier0 (BinaryReader reader, int length) {
            ChargeUnit[] modifiers = new ChargeUnit[length];
            for (int i = 0; i < length; i++) {
                byte count = reader.ReadByte();        // Note this string does not have the leading "-"
                byte[] ssFormula = reader.ReadBytes(count);
                string formula = Ascii.ToString(ssFormula, 0, count);
                modifiers[i] = new ChargeUnit ("-" + formula, 0);
            }
            return modifiers;
        }

        /// <summary>
        /// Reads one code byte per modifier and resolves each through map, so a modifier and a
        /// charge unit with the same code share one ChargeUnit object.
        /// </summary>
        private static IList<ChargeUnit> ReadModifier1 (BinaryReader reader, int length, ChargeUnit[] map) {
            ChargeUnit[] modifiers = new ChargeUnit[length];
            byte[] keys = reader.ReadBytes(length);
            for (int i = 0; i < length; i++) {
                modifiers[i] = map[keys[i]];
            }
            return modifiers;
        }

        /// <summary>
        /// Counts the bytes WriteUserParameters will emit, item for item; each table entry takes 4
        /// bytes (code, 16-bit charge, length byte) plus its formula. Example: two units with 1-
        /// and 2-character formulas, one adduct and no modifiers, tolerances or masses give 1 + 5 +
        /// 6 + 32 + 2 + 2 + 1 + 1 + 1 + 2 = 53.
        /// </summary>
        private static int CalculateParameterBlockLength (Dictionary<ChargeUnit, byte> chargeUnitCode, CompoundFormationParameters parameters) {
            int length = 1;   // CU count
            foreach (ChargeUnit unit in chargeUnitCode.Keys) {
                length += 4 + unit.ShorthandFormula.Length;
            }

            // Two bytes for the maximum charge count and the isotope character code, then the
            // reserved area.
            length += 2 + ReservedParameterFieldSize;

            IonizationInstruction ionInstrReader = parameters.IonizationInstruction;
            // Default charge unit code and adduct count; each adduct then takes a code byte and an
            // anchor flag.
            length += 2;
            length += ionInstrReader.Adducts.Count * 2;

            // A modifier count byte, then one code byte per modifier, as in the version-2 layout.
            length++;
            length += (short) parameters.NeutralModifiers.Count;

            ITargetedMassList targetedMasses = parameters.TargetedMassList;
            // Monoisotope.
            length++;       

            // Mass tolerances.
            int massTolCoeffsLength = targetedMasses.MassToleranceCoefficients.Length;
            length++;
            length += massTolCoeffsLength * 8;

            // Raw mass list.
            int massListLength = targetedMasses.MassList.Count;
            length += 2;
            length += massListLength * 8;
            
            return length;
        }

        /// <summary>
        /// Writes the version-2 parameter layout that ReadUserParameters reads back. Every charge
        /// unit it encodes must already be a key of chargeUnitCode, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private static void WriteUserParameters (BinaryWriter writer, CompoundFormationParameters parameters, 
            Dictionary<ChargeUnit, byte> chargeUnitCode) {
            WriteChargeUnitCode(writer, chargeUnitCode);

            writer.Write(parameters.MaxChargeCount);
            writer.Write((byte) parameters.IsotopeCharacter);
            // Takes the place of the reserved bytes that ReadUserParameters skips by a fixed size.
            MfeFile.PadField(writer, (uint) ReservedParameterFieldSize);

            IonizationInstruction ionInstrReader = parameters.IonizationInstruction;
            writer.Write(chargeUnitCode[ionInstrReader.DefaulChargeUnit]);
            writer.Write((byte) ionInstrReader.Adducts.Count);
            foreach (IonizationInstruction.Adduct adduct in ionInstrReader.Adducts) {
                writer.Write(chargeUnitCode[adduct.ChargeUnit]);
                writer.Write(adduct.IsAnchor);
            }

            IList<ChargeUnit> modifiers = parameters.NeutralModifiers;
            // A missing modifier list is written as a zero count with no codes.
            if (modifiers == null) {
                modifiers = new List<ChargeUnit>(0);
            }
            int countModifiers = modifiers.Count;
            writer.Write((byte) countModifiers);
            foreach (ChargeUnit aModifier in modifiers) {
                writer.Write(chargeUnitCode[aModifier]);
            }

            ITargetedMassList targetedMasses = parameters.TargetedMassList;
            writer.Write(targetedMasses.UseMonoisotopicMass);
            int massTolCoeffsLength = targetedMasses.MassToleranceCoefficients.Length;
            // A byte count here and a 16-bit count for the mass list below, as ReadUserParameters
            // expects.
            writer.Write ((byte) massTolCoeffsLength);
            foreach (double coeff in targetedMasses.MassToleranceCoefficients) {
                double value = (double) coeff;
                writer.Write(value);
            }
            int massListLength = targetedMasses.MassList.Count;
            writer.Write ((short) massListLength);
            foreach (double rawMass in targetedMasses.MassList) {
                double value = (double) rawMass;
                writer.Write(value);
            }
        }

        /// <summary>
        /// Gives every distinct charge unit a compact code: the default unit is 0, then adducts and
        /// neutral modifiers take 1, 2, ... in order of first appearance, with repeats skipped by
        /// dictionary key equality. Example: default H, adducts H, Na and K, and modifier H2O give
        /// H=0, Na=1, K=2, H2O=3.
        /// </summary>
        private static Dictionary<ChargeUnit, byte> CreateChargeUnitCode (CompoundFormationParameters parameters) {
            Dictionary<ChargeUnit, byte> chargeUnitCode = new Dictionary<ChargeUnit, byte>();
            IonizationInstruction ionInstrReader = parameters.IonizationInstruction;
            chargeUnitCode.Add(ionInstrReader.DefaulChargeUnit, 0);
            byte nextSymbolValue = 1;
            foreach (IonizationInstruction.Adduct adduct in ionInstrReader.Adducts) {
                if (! chargeUnitCode.ContainsKey(adduct.ChargeUnit)) {
                    chargeUnitCode.Add(adduct.ChargeUnit, nextSymbolValue++);
                }
            }
            foreach (ChargeUnit unit in parameters.NeutralModifiers) {
                if (! chargeUnitCode.ContainsKey(unit)) {
                    chargeUnitCode.Add(unit, nextSymbolValue++);
                }
            }
            return chargeUnitCode;
        }

        /// <summary>
        /// Entries follow the dictionary's enumeration order, which need not be code order; each
        /// entry carries its code explicitly, and ReadChargeUnits places it by that code.
        /// </summary>
        private static void WriteChargeUnitCode (BinaryWriter writer, Dictionary<ChargeUnit, byte> chargeUnitCode) {
            writer.Write((byte) chargeUnitCode.Count);
            foreach (ChargeUnit unit in chargeUnitCode.Keys) {
                string formula = unit.ShorthandFormula;
                int length = formula.Length;
                byte[] ssFormula = Ascii.FromString(formula, length);
                writer.Write(chargeUnitCode[unit]);
                writer.Write(unit.Z);
                writer.Write((byte) length);
                writer.Write(ssFormula);
            }
        }

        /// <summary>
        /// Mirrors the three sections ReadCompounds expects: all compound records, then
        /// per-compound cluster data with peak attributes, then every peak's details in the same
        /// nesting order. Each charge unit in a cluster's charge list needs a code in ionCode.
        /// </summary>
        private static void WriteCompounds (BinaryWriter writer, IList<MfeCompound> compounds, 
                Dictionary<ChargeUnit, byte> ionCode) {
            writer.Write(compounds.Count);
            foreach (MfeCompound compound in compounds) {
                writer.Write(compound.RT);
                writer.Write(compound.LowestIsotopeMass);
                writer.Write(compound.Volume);
                writer.Write(compound.RTWidth);
                writer.Write(compound.QScore);
            }

            foreach (MfeCompound compound in compounds) {
                IList<IsotopeCluster> clusters = compound.Clusters;
                writer.Write((short)clusters.Count);
                foreach (IsotopeCluster cluster in clusters) {
                    writer.Write(cluster.RT);
                    writer.Write(cluster.LowestIsotopeMZ);
                    writer.Write(cluster.RTWidth);
                    writer.Write(cluster.QScore);

                    writer.Write((short)cluster.IonSpecies.MultimerNumber);
                    Dictionary<ChargeUnit, ushort> ionSpec = cluster.IonSpecies.ChargeList;
                    short chargeUnitCount = 0;
                    // A cluster without a charge list is written with a zero count and no entries.
                    if (ionSpec != null) {
                        chargeUnitCount = (short)ionSpec.Count;
                    }
                    writer.Write(chargeUnitCount);
                    if (ionSpec != null) {
                        foreach (ChargeUnit chargeUnit in ionSpec.Keys) {
                            byte code = ionCode[chargeUnit];
                            writer.Write(code);
                            writer.Write((short)ionSpec[chargeUnit]);
                        }
                    }

                    IList<IIsotope> isotopes = cluster.Isotopes;
                    writer.Write((short)isotopes.Count);
                    // Each isotope is taken as Peak3D; the foreach cast throws
                    // InvalidCastException for any other IIsotope.
                    foreach (Peak3D isotope in isotopes) {
                        Peak3DBlockIO.WritePeakAttributes(writer, isotope);
                    }
                }
            }

            // Aggregated section of the compound block: each peak detail struct in sequence.

            foreach (MfeCompound compound in compounds) {
                foreach (IsotopeCluster cluster in compound.Clusters) {
                    foreach (IIsotope ii in cluster.Isotopes) {
                        Peak3D isotope = (Peak3D)ii;
                        Peak3DBlockIO.WritePeakDetails(writer, isotope);
                    }
                }
            }
        }

        /// <summary>
        /// Predicts the exact size of WriteCompounds' output for the block header. Per compound it
        /// counts 24 attribute bytes and a 2-byte cluster count; per cluster, 26 bytes, 3 per
        /// charge unit, 29 per peak's attributes and each peak's detail length. Example: one
        /// compound with one cluster holding one charge unit and two peaks is 4 + 24 + 2 + 26 + 3 +
        /// 58 = 117 bytes plus the two detail lengths.
        /// </summary>
        private static int CalculateDataLength (IList<MfeCompound> compounds) {
            int length = sizeof(Int32);
            // A null list counts only the 4-byte compound count.
            if (compounds == null) {
                return length;
            }

            length += CompoundAttributeLength * compounds.Count;
            foreach (MfeCompound compound in compounds) {
                // Cluster count.
                length += 2;
                foreach (IsotopeCluster cluster in compound.Clusters) {
                    length += ClusterAttributeLength;
                    Dictionary<ChargeUnit, ushort> ionSpec = cluster.IonSpecies.ChargeList;
                    if (ionSpec != null) {
                        length += ChargeUnitAttributeLength * ionSpec.Count;
                    }
                    length += 29 * cluster.Isotopes.Length;
                    foreach (IIsotope ii in cluster.Isotopes) {
                        Peak3D isotope = (Peak3D) ii;
                        length += Peak3DBlockIO.GetPeakDetailLength(isotope);
                    }
                }
            }
            return length;
        }


        /// <summary>
        /// Version of the parameter and compound layout produced by the writer methods.
        /// </summary>
        private static byte FormatVersion = 2;
        /// <summary>
        /// 24 bytes: RT float, 8-byte mass, then volume, width and QScore floats.
        /// </summary>
        private static int CompoundAttributeLength = 24;
        /// <summary>
        /// 26 bytes: RT, 8-byte m/z, width and QScore (20 bytes) plus the 16-bit multimer number,
        /// charge unit count and isotope count.
        /// </summary>
        private static int ClusterAttributeLength = 26;
        /// <summary>
        /// 3 bytes: a code byte plus a 16-bit unit count.
        /// </summary>
        private static int ChargeUnitAttributeLength = 3;
        /// <summary>
        /// Bytes after the isotope character code that the writer fills and the reader skips.
        /// </summary>
        private static short ReservedParameterFieldSize = 30;
    }
}
