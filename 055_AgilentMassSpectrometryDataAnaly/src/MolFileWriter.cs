/*
 * Serialises a MolecularStructure to MOL text in the fixed-column layout MolFileReader slices:
 * three header lines, a count line, one line per atom and per bond, property lines, then "M  END".
 * WriteToStream(TextWriter) fixes that order; the Stream overload wraps it in an ASCII
 * StreamWriter and WriteToFile in a new file. Atom numbers come from Atom.Index plus one and bond
 * indices plus one, so every atom's Index must equal its position in Atoms for references to line
 * up. Charges, radicals and isotopes are listed as property lines in groups of at most eight
 * atoms.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// MOL file format data writer
    /// </summary>
    public static class MolFileWriter
    {
        /// <summary>
        /// Writes structure to mol file
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="structure">Structure</param>
        public static void WriteToFile(string path, MolecularStructure structure)
        {
            // FileMode.Create truncates an existing file; the stream is closed when writing
            // returns.
            using (Stream stream = new FileStream(path,
                            FileMode.Create,
                            FileAccess.ReadWrite,
                            FileShare.Read))
            {
                WriteToStream(stream, structure);
            }
        }

        /// <summary>
        /// Writes structure to stream in mol format.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="structure">Structure to be written.</param>
        public static void WriteToStream(Stream stream, MolecularStructure structure)
        {
            // Disposing the StreamWriter flushes the text and also closes the caller's stream;
            // characters outside ASCII are written as '?'.
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII))
            {
                WriteToStream(writer, structure);
            }
        }

        /// <summary>
        /// Writes without flushing or closing, so a caller passing its own TextWriter has to flush
        /// it; no SDF separator is written.
        /// </summary>
        public static void WriteToStream(TextWriter writer, MolecularStructure structure)
        {
            WriteHeader(writer, structure);
            WriteCountLine(writer, structure);
            WriteAtomBlock(writer, structure);
            WriteBondsBlock(writer, structure);
            WritePropertiesBlock(writer, structure);
            WriteTerminator(writer);
        }

        /// <summary>
        /// Writes header.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        /// <param name="structure">Structure to be written.</param>
        private static void WriteHeader(TextWriter writer, MolecularStructure structure)
        {
            // Name and comment lines are cut to 80 characters, and a null or empty value writes a
            // blank line.
            if (string.IsNullOrEmpty(structure.Name))
            {
                writer.WriteLine();
            }
            else if (structure.Name.Length > 80)
            {
                writer.WriteLine(structure.Name.Substring(0, 80));
            }
            else
            {
                writer.WriteLine(structure.Name);
            }

            // The program line fills the columns the reader slices: initials 0-1, program name
            // 2-9, date 10-19. The date is the current time, not the structure's DateAndTime.
            writer.Write("UN");
            writer.Write("MASSHNTR");
            writer.Write(DateTime.Now.ToString("MMddyyHHmm", CultureInfo.InvariantCulture));
            // DimCode is written unpadded, so the later fields stay at the reader's offsets only
            // when it is exactly two characters long.
            writer.Write(structure.DimCode);
            writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,2}", structure.ScalingFactor1));
            // ScalingFactor2 takes ten columns with five decimals, so 1 becomes "   1.00000";
            // energy takes twelve columns and the registry number six.
            writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,10:F5}", structure.ScalingFactor2));
            writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,12:F5}", structure.Energy));
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0,6}", structure.RegistryNumber));
            if (string.IsNullOrEmpty(structure.Comment))
            {
                writer.WriteLine();
            }
            else if (structure.Comment.Length > 80)
            {
                writer.WriteLine(structure.Comment.Substring(0, 80));
            }
            else
            {
                writer.WriteLine(structure.Comment);
            }
        }

        /// <summary>
        /// Writes Count line.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        /// <param name="structure">Structure to be written.</param>
        private static void WriteCountLine(TextWriter writer, MolecularStructure structure)
        {
            // Counts are right-aligned in three columns, where ReadCountLine slices them; the
            // remaining fields are fixed, ending with the V2000 marker.
            writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", structure.Atoms.Count));
            writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", structure.Bonds.Count));
            writer.Write("  0");
            writer.Write("   ");
            writer.Write("  0");
            writer.Write("  0");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("   ");
            writer.Write("999");
            writer.Write(" V2000");
            writer.WriteLine();
        }

        /// <summary>
        /// Writes atom block.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        /// <param name="structure">Structure to be written.</param>
        private static void WriteAtomBlock(TextWriter writer, MolecularStructure structure)
        {
            // Each line matches ReadAtomBlock's offsets: three 10-column coordinates with four
            // decimals, a space, the symbol padded to three characters, mass difference in two
            // columns, then 3-column fields. A symbol longer than three characters would shift
            // every later column.
            foreach (Atom atom in structure.Atoms)
            {
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.X));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.Y));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,10:F4}", atom.Coords.Z));
                writer.Write(String.Format(CultureInfo.InvariantCulture, " {0,3}", atom.Symbol.PadRight(3)));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,2}", atom.MassDifference));
                // The charge column holds a code from GetEncodedCharge rather than the charge
                // itself; the signed charge also goes to an "M  CHG" line.
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", GetEncodedCharge(atom.Charge)));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)atom.StereoParity));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", atom.HydrogenCount));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)atom.StereoCareBox));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", atom.Valence));
                // Columns 51 to 59 stay blank and the last three 3-column fields are written as
                // zero.
                writer.Write("   ");
                writer.Write("   ");
                writer.Write("   ");
                writer.Write("  0");
                writer.Write("  0");
                writer.Write("  0");
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Written charge is value is coded based on mol file specs.
        /// </summary>
        /// <param name="charge">Charge value.</param>
        /// <returns>Coded charge value.</returns>
        private static int GetEncodedCharge(int charge)
        {
            // Maps charges from +3 to -3 onto column codes, for example +1 to 3 and -1 to 5; zero
            // and charges outside that range give 0, leaving the "M  CHG" line as their only
            // record.
            int encodedCharge = 0;
            switch (charge)
            {
                case 3:
                    encodedCharge = 1;
                    break;
                case 2:
                    encodedCharge = 2;
                    break;
                case 1:
                    encodedCharge = 3;
                    break;
                case 0:
                    encodedCharge = 0;
                    break;
                case -1:
                    encodedCharge = 5;
                    break;
                case -2:
                    encodedCharge = 6;
                    break;
                case -3:
                    encodedCharge = 7;
                    break;
                default:
                    encodedCharge = 0;
                    break;
            }
            return encodedCharge;
        }

        /// <summary>
        /// Writes bonds block.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        /// <param name="structure">Structure to be written.</param>
        private static void WriteBondsBlock(TextWriter writer, MolecularStructure structure)
        {
            foreach (Bond bond in structure.Bonds)
            {
                // File atom numbers are 1-based, so indices 0 and 1 are written as "  1  2".
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", bond.IndexAtom1 + 1));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", bond.IndexAtom2 + 1));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Type));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Stereo));
                // The three columns after stereo stay blank, followed by topology and
                // reacting-centre status.
                writer.Write("   ");
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.Topology));
                writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,3}", (int)bond.ReactingCenterStatus));
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Writes properties block
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        /// <param name="structure">Structure to be written.</param>
        private static void WritePropertiesBlock(TextWriter writer, MolecularStructure structure)
        {
            // Aliases, charges, radicals and isotopes are written in that order, each before the
            // terminator.
            WriteAtomAlias(writer, structure);
            WriteCharges(writer, structure);
            WriteRadicals(writer, structure);
            WriteIsotopes(writer, structure);
        }

        /// <summary>
        /// Selects atoms with a non-zero MassDifference but writes their IsotopeMass as the value.
        /// </summary>
        private static void WriteIsotopes(TextWriter writer, MolecularStructure structure)
        {
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.MassDifference != 0)
                {
                    atoms.Add(atom);
                }
            }
            // Atoms are written eight per line: with 10 atoms the first line is "M  ISO  8" with
            // eight pairs and the second "M  ISO  2" with two. Each pair takes two 4-column
            // fields, matching the reader's 8-column stride.
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  ISO  8");
                }
                else
                {
                    writer.Write("M  ISO" + String.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }

                int counter = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", atom.Index + 1));
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", atom.IsotopeMass));
                    counter++;
                    if (counter == 8)
                    {
                        break;
                    }
                }
                writer.WriteLine();

                // Removing the atoms just written lets the next pass start with the remainder.
                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Same eight-per-line grouping as WriteIsotopes, for atoms whose Radical is not NoRadical,
        /// writing the enum's numeric value.
        /// </summary>
        private static void WriteRadicals(TextWriter writer, MolecularStructure structure)
        {
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.Radical != Radical.NoRadical)
                {
                    atoms.Add(atom);
                }
            }
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  RAD  8");
                }
                else
                {
                    writer.Write("M  RAD" + String.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }

                int counter = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", atom.Index + 1));
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", (int)atom.Radical));
                    counter++;
                    if (counter == 8)
                    {
                        break;
                    }
                }
                writer.WriteLine();

                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Same grouping for atoms with a non-zero Charge, writing the signed charge itself, so
        /// atom index 4 with charge -1 gives "   5  -1".
        /// </summary>
        private static void WriteCharges(TextWriter writer, MolecularStructure structure)
        {
            AtomCollection atoms = new AtomCollection();
            foreach (Atom atom in structure.Atoms)
            {
                if (atom.Charge != 0)
                {
                    atoms.Add(atom);
                }
            }
            while (atoms.Count > 0)
            {
                if (atoms.Count > 8)
                {
                    writer.Write("M  CHG  8");
                }
                else
                {
                    writer.Write("M  CHG" + String.Format(CultureInfo.InvariantCulture, "{0,3}", atoms.Count));
                }

                int counter = 0;
                foreach (Atom atom in atoms)
                {
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", atom.Index + 1));
                    writer.Write(String.Format(CultureInfo.InvariantCulture, "{0,4}", atom.Charge));
                    counter++;
                    if (counter == 8)
                    {
                        break;
                    }
                }
                writer.WriteLine();

                if (atoms.Count > 8)
                {
                    atoms.RemoveRange(0, 8);
                }
                else
                {
                    atoms.Clear();
                }
            }
        }

        /// <summary>
        /// Each aliased atom takes two lines: "A  " with its 1-based number in three columns, then
        /// the alias text, which ReadAtomAlias reads back as the next line.
        /// </summary>
        private static void WriteAtomAlias(TextWriter writer, MolecularStructure structure)
        {
            foreach (Atom atom in structure.Atoms)
            {
                if (!string.IsNullOrEmpty(atom.Alias))
                {
                    writer.WriteLine("A  " + String.Format(CultureInfo.InvariantCulture, "{0,3}", atom.Index + 1));
                    writer.WriteLine(atom.Alias);
                }
            }
        }

        /// <summary>
        /// Writes terminator.
        /// </summary>
        /// <param name="writer">TextWriter.</param>
        private static void WriteTerminator(TextWriter writer)
        {
            // ReadPropertiesBlock stops reading at this line.
            writer.WriteLine("M  END");
        }
    }
}
