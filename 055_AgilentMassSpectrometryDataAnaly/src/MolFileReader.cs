/*
 * Parses MOL-format text into a MolecularStructure by reading one shared reader in a fixed order,
 * and each step depends on where the previous one left it: ReadHeader takes the three header
 * lines, ReadCountLine the atom and bond counts, then ReadAtomBlock and ReadBondsBlock consume the
 * counted lines and ReadPropertiesBlock the property lines up to "M  END".
 * ReadUninitializedFromStream drives this sequence, turns any exception into a null result and
 * hands off to a glycan reader when the header marks the text as a glycan. ReadFromStream then
 * calls Initialize on a non-null result. Fields are cut at fixed character offsets, and optional
 * trailing fields are read only when the line is long enough, otherwise taking a default.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// MOL file format data reader
    /// </summary>
    public static class MolFileReader
    {
        /// <summary>
        /// MOL file extension
        /// </summary>
        public const string MOLExtension = ".mol";

        public const string KeggGlycanExtension = ".kcf";

        public const string LinucsGlycanExtension = ".linucs";

        public const string GlycoCTGlycanExtension = ".glycoct_condensed";

        /// <summary>
        /// Reads a mol structure from supplied file.
        /// </summary>
        /// <param name="path">Path of mol file.</param>
        /// <returns>Extracted mol structure.</returns>
        public static MolecularStructure ReadFromFile(string path)
        {
            // The reader is disposed when the method returns, also when ReadFromStream yields null
            // for unreadable content.
            using (StreamReader sr = new StreamReader(path))
            {
                MolecularStructure structure = ReadFromStream(sr);
                return structure;
            }
        }

        /// <summary>
        /// Reads a mol structure from supplied StreamReader.
        /// </summary>
        /// <param name="sr">StreamReader of mol.</param>
        /// <returns>Extracted mol structure.</returns>
        public static MolecularStructure ReadFromStream(TextReader sr)
        {
            // Initialize runs only on a non-null result, so a failed parse returns null without
            // initialization; the indexed SDF read calls the uninitialized variant directly to
            // skip this work for records it discards.
            MolecularStructure structure = ReadUninitializedFromStream(sr);
            if (structure != null)
            {
                structure.Initialize();
            }
            return structure;
        }

        public static MolecularStructure ReadFromStream(StreamReader sr)
        {
            // The cast selects the TextReader overload; without it this call would bind back to
            // this same method and recurse endlessly.
            return ReadFromStream(sr as TextReader);
        }

        /// <summary>
        /// Returns null when the count line gives zero atoms or when any step throws, including
        /// format errors in numeric columns and a missing first line; everything parsed so far is
        /// dropped with the exception. For a glycan header it returns a GlycanStructure read from
        /// the start of the stream instead.
        /// </summary>
        internal static MolecularStructure ReadUninitializedFromStream(TextReader sr)
        {
            MolecularStructure structure = new MolecularStructure();
            // The counts start at zero, so a stream that ends before the count line leaves
            // atomCount at 0 and the method returns null.
            int atomCount = 0;
            int bondCount = 0;
            try
            {
                ReadHeader(structure, sr);
                // The glycan reader needs the whole text, so the stream is rewound and the
                // StreamReader's buffered characters are discarded; a plain TextReader cannot be
                // rewound and continues with MOL parsing of the following lines.
                if (sr is StreamReader && structure.Name != null && structure.Name.Equals("glycan"))
                {
                    ((StreamReader)sr).BaseStream.Seek(0, SeekOrigin.Begin);
                    ((StreamReader)sr).DiscardBufferedData();
                    Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure.GlycanStructure glycan = new Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure.GlycanStructure();
                    glycan.ReadStructureSpecFromStream(sr);
                    return glycan;
                }
                ReadCountLine(ref atomCount, ref bondCount, sr);
                if (atomCount == 0)
                {
                    return null;
                }
                ReadAtomBlock(structure, atomCount, sr);
                ReadBondsBlock(structure, bondCount, sr);
                // The property block can reset charges and radicals taken from the atom block, so
                // it must run after it; validity is checked last, once all atoms and bonds exist.
                ReadPropertiesBlock(structure, sr);
                UpdateValidStatus(structure);

            }
            catch (System.Exception)
            {
                structure = null;
            }
            return structure;
        }

        /// <summary>
        /// Only ever clears IsValid: it stops at the first failing rule (non-zero total charge, an
        /// atom symbol missing from PeriodicTable, or a bond of type Any) and otherwise leaves
        /// IsValid as it was, for example already false from an unknown property line.
        /// </summary>
        private static void UpdateValidStatus(MolecularStructure structure)
        {
            if (structure.TotalCharge != 0)
            {
                structure.IsValid = false;
                return;
            }
            foreach (Atom atom in structure.Atoms)
            {
                if (!PeriodicTable.Contains(atom.Symbol))
                {
                    structure.IsValid = false;
                    return;
                }
            }
            foreach (Bond bond in structure.Bonds)
            {
                if (bond.Type == BondType.Any)
                {
                    structure.IsValid = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Reads bond block.
        /// </summary>
        /// <param name="structure">Structure to be read into.</param>
        /// <param name="bondCount">Number of bonds in the bond block.</param>
        /// <param name="sr">DataStream.</param>
        private static void ReadBondsBlock(MolecularStructure structure, int bondCount, TextReader sr)
        {
            string line = null;
            // Reads at most bondCount lines; a stream that ends early stops the loop and keeps the
            // bonds read so far.
            for (int bondCounter = 0; bondCounter < bondCount; bondCounter++)
            {
                line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                string atom1 = line.Substring(0, 3).Trim();
                string atom2 = line.Substring(3, 3).Trim();
                // Atom numbers in the file are 1-based and stored 0-based, so "  1  2" becomes
                // indices 0 and 1. These two columns sit outside the try, so a line shorter than
                // six characters throws out to the caller's catch and the whole structure becomes
                // null.
                Bond bond = new Bond(Int32.Parse(atom1, CultureInfo.InvariantCulture) - 1, Int32.Parse(atom2, CultureInfo.InvariantCulture) - 1);
                try
                {
                    // A line ending before the type column throws ArgumentOutOfRangeException,
                    // which is swallowed, so the bond keeps whatever values its constructor set
                    // for type and the later fields.
                    string type = line.Substring(6, 3).Trim();
                    bond.Type = (BondType)Int32.Parse(type, CultureInfo.InvariantCulture);
                    // The stereo field is read when the line reaches its end. Each later optional
                    // field is read only when the line runs past the field's end.
                    string stero = line.Length >= 12 ? line.Substring(9, 3).Trim() : string.Empty;
                    bond.Stereo = (BondStereo)(String.IsNullOrEmpty(stero) ? 0 : Int32.Parse(stero, CultureInfo.InvariantCulture));
                    string topology = line.Length > 15 ? line.Substring(12, 3).Trim() : string.Empty;
                    bond.Topology = (BondTopology)(String.IsNullOrEmpty(topology) ? 0 : Int32.Parse(topology, CultureInfo.InvariantCulture));
                    string rxnCenter = line.Length > 18 ? line.Substring(15, 3).Trim() : string.Empty;
                    bond.ReactingCenterStatus = (ReactingCenterStatusOption)(String.IsNullOrEmpty(rxnCenter) ? 0 : Int32.Parse(rxnCenter, CultureInfo.InvariantCulture));
                }
                catch (ArgumentOutOfRangeException)
                {
                    // some fields are optional so we can continue here
                }

                finally
                {
                    // The bond is added even when an optional field was missing, and also just
                    // before a FormatException propagates; that exception still fails the whole
                    // read.
                    structure.Bonds.Add(bond);
                }
            }
        }

        /// <summary>
        /// Reads atom block.
        /// </summary>
        /// <param name="structure">Structure to be read into.</param>
        /// <param name="atomCount">Number of atoms in the atom block.</param>
        /// <param name="sr">DataStream.</param>
        private static void ReadAtomBlock(MolecularStructure structure, int atomCount, TextReader sr)
        {
            string line = null;
            // Reads at most atomCount lines; an early end of stream keeps the atoms read so far.
            for (int atomCounter = 0; atomCounter < atomCount; atomCounter++)
            {
                line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                Atom atom = new Atom();
                // Index is the 0-based position in the block; the property block resolves atom
                // numbers by list position, and the writer turns Index back into 1-based numbers.
                atom.Index = atomCounter;
                try
                {
                    // Coordinates take three 10-character columns from 0 to 29 and the symbol
                    // columns 31 to 33; "    1.0000    2.0000    0.0000 C   0" yields X 1, Y 2, Z
                    // 0 and symbol C.
                    string coordX = line.Substring(0, 10).Trim();
                    string coordY = line.Substring(10, 10).Trim();
                    string coordZ = line.Substring(20, 10).Trim();
                    atom.Coords.X = Double.Parse(coordX, CultureInfo.InvariantCulture);
                    atom.Coords.Y = Double.Parse(coordY, CultureInfo.InvariantCulture);
                    atom.Coords.Z = Double.Parse(coordZ, CultureInfo.InvariantCulture);
                    string symb = line.Substring(31, 3).Trim();
                    atom.Symbol = symb;
                    // Each optional column is taken only when the line extends past it, and an
                    // empty column falls back to 0, except stereo parity, which falls back to 3.
                    string massDiff = line.Length > 36 ? line.Substring(34, 2).Trim() : string.Empty;
                    atom.MassDifference = (String.IsNullOrEmpty(massDiff) ? 0 : Int32.Parse(massDiff, CultureInfo.InvariantCulture));
                    string charge = line.Length > 39 ? line.Substring(36, 3).Trim() : string.Empty;
                    // The charge column's number is stored as it appears; if a CHG, RAD or ISO
                    // property line follows, ClearOldStyleValues later resets Charge to 0 for
                    // every atom.
                    atom.Charge = (String.IsNullOrEmpty(charge) ? 0 : Int32.Parse(charge, CultureInfo.InvariantCulture));
                    string stereo = line.Length > 42 ? line.Substring(39, 3).Trim() : string.Empty;
                    atom.StereoParity = (StereoParityType)(String.IsNullOrEmpty(stereo) ? 3 : Int32.Parse(stereo, CultureInfo.InvariantCulture));
                    string hydrogen = line.Length > 45 ? line.Substring(42, 3).Trim() : string.Empty;
                    atom.HydrogenCount = (String.IsNullOrEmpty(hydrogen) ? 0 : Int32.Parse(hydrogen, CultureInfo.InvariantCulture));
                    string stereoBox = line.Length > 48 ? line.Substring(45, 3).Trim() : string.Empty;
                    atom.StereoCareBox = (StereoCareBoxOption)(String.IsNullOrEmpty(stereoBox) ? 0 : Int32.Parse(stereoBox, CultureInfo.InvariantCulture));
                    string valence = line.Length > 51 ? line.Substring(48, 3).Trim() : string.Empty;
                    atom.Valence = (String.IsNullOrEmpty(valence) ? 0 : Int32.Parse(valence, CultureInfo.InvariantCulture));
                    string hideDesig = line.Length > 54 ? line.Substring(51, 3).Trim() : string.Empty;
                    atom.HODesignator = (HODesignatorOption)(String.IsNullOrEmpty(hideDesig) ? 0 : Int32.Parse(hideDesig, CultureInfo.InvariantCulture));
                    // Columns 54 to 59 are not read; the next field starts at column 60.
                    string atomNumber = line.Length > 63 ? line.Substring(60, 3).Trim() : string.Empty;
                    atom.AtomMappingNumber = (String.IsNullOrEmpty(atomNumber) ? 0 : Int32.Parse(atomNumber, CultureInfo.InvariantCulture));
                    string invFlag = line.Length > 66 ? line.Substring(63, 3).Trim() : string.Empty;
                    atom.InversionFlag = (InversionOption)(String.IsNullOrEmpty(invFlag) ? 0 : Int32.Parse(invFlag, CultureInfo.InvariantCulture));
                    string exactChange = line.Length > 69 ? line.Substring(66, 3).Trim() : string.Empty;
                    atom.ExactChangeFlag = (ExactChangeOption)(String.IsNullOrEmpty(exactChange) ? 0 : Int32.Parse(exactChange, CultureInfo.InvariantCulture));
                }
                catch (ArgumentOutOfRangeException)
                {
                    // some fields are optional so we can continue here
                }

                finally
                {
                    structure.Atoms.Add(atom);
                }
            }
        }

        /// <summary>
        /// Signature of the setter that the property block binds to one atom's named int property.
        /// </summary>
        private delegate void SetIntValue(int value);

        /// <summary>
        /// Wraps reflection access to one public property, looked up by name on the target's
        /// runtime type, so a single loop in ReadPropertiesBlock can assign ChargeValue, Radical or
        /// IsotopeMass depending on the property tag.
        /// </summary>
        internal class PropertyInvoker<T>
        {
            private PropertyInfo propInfo;
            private object target;

            internal PropertyInvoker(string PropertyName, object o)
            {
                this.target = o;
                this.propInfo = o.GetType().GetProperty(PropertyName);
            }

            internal T Property
            {
                // The getter casts the boxed value to T, so T has to match the property's actual
                // type.
                get { return (T)this.propInfo.GetValue(this.target, null); }
                set { this.propInfo.SetValue(this.target, value, null); }
            }

            internal T GetProperty()
            {
                return Property;
            }

            internal void SetProperty(T value)
            {
                Property = value;
            }
        }

        /// <summary>
        /// Reads property lines until "M  END" or the end of the stream. Returning at once when the
        /// next character is '$' leaves an SDF record separator in place for SDFFileReader to
        /// consume.
        /// </summary>
        private static void ReadPropertiesBlock(MolecularStructure structure, TextReader sr)
        {
            string line;
            bool oldStyleValuesCleared = false;
            if (sr.Peek() == '$')
            {
                return;
            }
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("M  END", System.StringComparison.Ordinal))
                {
                    break;
                }

                // An alias line also consumes the line after it as the alias text.
                if (line.StartsWith("A ", System.StringComparison.Ordinal))
                {
                    ReadAtomAlias(structure, line, sr);
                }

                // The property tag sits in columns 3 to 5 after the "M  " prefix, so "M  CHG  1
                // 2   1" gives "CHG"; a line shorter than six characters throws here and fails the
                // whole read.
                string propType = line.Substring(3, 3);

                string propName = string.Empty;
                if (propType == "CHG")
                {
                    propName = "ChargeValue";
                }
                else if (propType == "RAD")
                {
                    propName = "Radical";
                }
                else if (propType == "ISO")
                {
                    propName = "IsotopeMass";
                }
                else
                {
                    // Any other tag marks the structure invalid but is otherwise skipped.
                    structure.IsValid = false;
                    continue;
                }

                // On the first recognised property line, charges and radicals from the atom block
                // are reset, so property values replace them rather than combine with them; later
                // lines do not clear again.
                if (!oldStyleValuesCleared)
                {
                    ClearOldStyleValues(structure);
                    oldStyleValuesCleared = true;
                }

                // delegate for setting values
                SetIntValue setIntValue;

                string val = line.Substring(6, 3);
                if (!string.IsNullOrEmpty(val))
                {
                    // The entry count sits in columns 6 to 8, and each entry takes eight columns:
                    // atom number at 10+8k, value at 14+8k. For "M  CHG  2   1  -1   3   1", entry
                    // 0 sets atom index 0 to -1 and entry 1 sets atom index 2 to 1.
                    int count = Int32.Parse(val, CultureInfo.InvariantCulture);
                    for (int offset = 0; offset < count; offset++)
                    {
                        string numAtom = line.Substring(10 + offset * 8, 3);
                        if (!string.IsNullOrEmpty(numAtom))
                        {
                            // The 1-based atom number becomes a 0-based list position; a number
                            // beyond the atom block throws and fails the read.
                            int atomPos = Int32.Parse(numAtom, CultureInfo.InvariantCulture) - 1;
                            string numValue = line.Substring(14 + offset * 8, 3);
                            // A new invoker is built per entry because the target atom changes
                            // each time, and the property is looked up by name on that atom.
                            setIntValue = new SetIntValue(new PropertyInvoker<int>(propName, structure.Atoms[atomPos]).SetProperty);

                            int parsedValue = (String.IsNullOrEmpty(numValue) ? 0 : Int32.Parse(numValue, CultureInfo.InvariantCulture));
                            setIntValue(parsedValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the atom number from columns 3 to 5 of the "A  " line and reads the next stream
        /// line as that atom's alias, trimmed.
        /// </summary>
        private static void ReadAtomAlias(MolecularStructure structure, string line, TextReader sr)
        {
            string numAtom = line.Substring(3, 3);
            if (string.IsNullOrEmpty(numAtom))
            {
                return;
            }

            int atomPos = Int32.Parse(numAtom, CultureInfo.InvariantCulture) - 1;
            string alias = sr.ReadLine();
            // If the stream ends here, alias is null and Trim throws, which ends the whole read
            // with a null structure.
            structure.Atoms[atomPos].Alias = alias.Trim();
        }

        /// <summary>
        /// Resets only Charge and Radical; mass differences from the atom block are kept.
        /// </summary>
        private static void ClearOldStyleValues(MolecularStructure structure)
        {
            foreach (Atom atom in structure.Atoms)
            {
                atom.Charge = 0;
                atom.Radical = Radical.NoRadical;
            }
        }



        /// <summary>
        /// Reads count line.
        /// </summary>
        /// <param name="atomCount">Number of atoms in the atom block.</param>
        /// <param name="bondCount">Number of bonds in the bond block.</param>
        /// <param name="sr">DataStream.</param>
        private static void ReadCountLine(ref int atomCount, ref int bondCount, TextReader sr)
        {
            // The atom count comes from columns 0 to 2 and the bond count from 3 to 5, so "  5  4
            // 0" gives 5 atoms and 4 bonds; at end of stream both counts keep the values passed
            // in.
            string line;
            if ((line = sr.ReadLine()) != null)
            {
                string atoms = line.Substring(0, 3).Trim();
                string bonds = line.Substring(3, 3).Trim();
                atomCount = Int32.Parse(atoms, CultureInfo.InvariantCulture);
                bondCount = Int32.Parse(bonds, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads header
        /// </summary>
        /// <param name="structure">Structure to be read into.</param>
        /// <param name="sr">DataStream.</param>
        private static void ReadHeader(MolecularStructure structure, TextReader sr)
        {
            // Reads up to three lines in order: name, program line, comment.
            string line;
            if ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                if (!String.IsNullOrEmpty(line))
                {
                    structure.Name = line;
                }
            }
            //KEGG glycan kcf file
            if (line.ToLower().Contains("glycan") || line.StartsWith("[]") || line.StartsWith("RES"))
            {
                structure.Name = "glycan";
                return;
            }
            if ((line = sr.ReadLine()) != null)
            {
                string programHeaderLine = line.Trim();
                if (!String.IsNullOrEmpty(programHeaderLine))
                {
                    try
                    {
                        // Fields are cut at fixed offsets: initials 0-1, program 2-9, date 10-19,
                        // dimension code 20-21, scaling factors 22-23 and 24-33, energy 34-45,
                        // registry number 46-51; each is read only when the line runs past the
                        // field's end, the registry number already when the line reaches it.
                        string userInitial = line.Length > 0x2 ? line.Substring(0, 2).Trim() : string.Empty;
                        structure.UserInitials = userInitial;
                        string programName = line.Length > 0xa ? line.Substring(2, 8).Trim() : string.Empty;
                        structure.ProgramName = programName;
                        string dateAndTime = line.Length > 0x14 ? line.Substring(10, 10).Trim() : string.Empty;
                        DateTime dateAndTimeDate;
                        // A missing or malformed date in month-day-two-digit-year-hour-minute form
                        // is replaced by the current time.
                        if (!DateTime.TryParseExact(dateAndTime, "MMddyyHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateAndTimeDate))
                        {
                            structure.DateAndTime = DateTime.Now;
                        }
                        else
                        {
                            structure.DateAndTime = dateAndTimeDate;
                        }
                        string dimCode = line.Length > 0x16 ? line.Substring(20, 2).Trim() : string.Empty;
                        structure.DimCode = dimCode;
                        string scalingFactor1 = line.Length > 0x18 ? line.Substring(22, 2).Trim() : string.Empty;
                        // For this and the following numeric fields, an empty value sets 0, while
                        // a non-empty value that does not parse leaves the property's previous
                        // value untouched.
                        if (string.IsNullOrEmpty(scalingFactor1))
                        {
                            structure.ScalingFactor1 = (0);
                        }
                        else
                        {
                            int intValue;
                            bool gotScalingFactor1 = Int32.TryParse(scalingFactor1, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue);
                            if (gotScalingFactor1)
                            {
                                structure.ScalingFactor1 = (intValue);
                            }
                        }
                        string scalingFactor2 = line.Length > 0x22 ? line.Substring(24, 10).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(scalingFactor2))
                        {
                            structure.ScalingFactor2 = 0;
                        }
                        else
                        {
                            double doubleValue;
                            bool gotScalingFactor2 = Double.TryParse(scalingFactor2, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue);
                            if (gotScalingFactor2)
                            {
                                structure.ScalingFactor2 = (doubleValue);
                            }
                        }
                        string energy = line.Length > 0x2e ? line.Substring(34, 12).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(energy))
                        {
                            structure.Energy = 0;
                        }
                        else
                        {
                            double doubleValue;
                            // Only digits and a decimal point are accepted, so a signed energy
                            // does not parse and leaves Energy unchanged.
                            bool gotEnergy = Double.TryParse(energy, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out doubleValue);
                            if (gotEnergy)
                            {
                                structure.Energy = (doubleValue);
                            }
                        }
                        string registryNumber = line.Length >= 0x34 ? line.Substring(46, 6).Trim() : string.Empty;
                        if (string.IsNullOrEmpty(registryNumber))
                        {
                            structure.RegistryNumber = 0;
                        }
                        else
                        {
                            int intValue;
                            bool gotRegistryNumber = Int32.TryParse(registryNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue);
                            if (gotRegistryNumber)
                            {
                                structure.RegistryNumber = (intValue);
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // some fields are optional so we can continue here
                    }
                    catch (FormatException)
                    {
                        // some fields are optional so we can continue here
                    }
                }
            }
            // The third header line is the comment; a blank line leaves Comment unchanged.
            if ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                if (!String.IsNullOrEmpty(line))
                {
                    structure.Comment = line.Trim();
                }
            }
            return;
        }
    }
}
