/*
 * Reads SDF text, a sequence of MOL records each followed by optional data fields and a "$$$$"
 * separator. For every record MolFileReader parses the structure, then ReadDataSection consumes
 * lines up to the separator and stores the value after each field header in the structure's
 * ExtendedProperties. Reading stops at the end of the stream or at the first record MolFileReader
 * cannot parse. The indexed overload walks the same sequence without initializing structures and
 * returns only the one at the requested position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// SDF file format data reader 
    /// </summary>
    public static class SDFFileReader
    {
        /// <summary>
        /// SDF file extension
        /// </summary>
        public const string SDFExtension = ".sdf";

        /// <summary>
        /// Reads all structures from a multi mol file
        /// </summary>
        /// <param name="path">Path of multi mol file</param>
        /// <returns>All structures in that file</returns>
        public static MolecularStructure[] ReadFromFile(string path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                return ReadFromStream(sr);
            }
        }

        /// <summary>
        /// Reads all structures from an SDF stream.
        /// </summary>
        /// <param name="sr">StreamReader of sdf data.</param>
        /// <returns>Extracted array of structures.</returns>
        public static MolecularStructure[] ReadFromStream(TextReader sr)
        {
            List<MolecularStructure> structuresList = new List<MolecularStructure>();
            // Peek returns -1 at the end of the stream, which ends the loop; a failed record also
            // ends it, keeping the records read before it.
            while (sr.Peek() >= 0)
            {
                MolecularStructure structure = MolFileReader.ReadFromStream(sr);
                if (structure == null)
                    break;
                structuresList.Add(structure);
                // The data section has to be consumed here so that the next iteration starts on
                // the following record's first line.
                ReadDataSection(sr, structure);
            }
            MolecularStructure[] structures = new MolecularStructure[structuresList.Count];
            structuresList.CopyTo(structures);
            return structures;
        }

        /// <summary>
        /// Scans lines until "$$$$" or the end of the stream, skipping lines that do not start with
        /// '&gt;'. Only the first value for a field key is kept, as judged by the dictionary's key
        /// comparison.
        /// </summary>
        private static void ReadDataSection(TextReader sr, MolecularStructure structure)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("$$$$", System.StringComparison.Ordinal))
                {
                    break;
                }
                if (line.StartsWith(">", System.StringComparison.Ordinal))
                {
                    StructureFieldInfo info = ReadFieldInfo(line);
                    if (info != null)
                    {
                        bool recordEnded;
                        string value = ReadDataValue(sr, out recordEnded);
                        if (!structure.ExtendedProperties.ContainsKey(info))
                        {
                            structure.ExtendedProperties.Add(info, value);
                        }
                        // ReadDataValue may already have read the separator; the record is then
                        // finished, and continuing would read into the next record.
                        if (recordEnded)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Strips the parts of a field header one after another, removing each so later searches do
        /// not see it. For "&gt; 25 &lt;NAME&gt; DT7 (EXT)" the name is NAME, "DT7 " gives Number
        /// 7, "(EXT)" gives ExternalRegistry EXT, and the leftover "25" becomes InternalRegistry.
        /// </summary>
        private static StructureFieldInfo ReadFieldInfo(string line)
        {
            StructureFieldInfo info = new StructureFieldInfo();
            bool foundInfo = false;
            line = line.Remove(0, 1); // Remove ">"

            if (line.Contains("<") && line.Contains(">"))
            {
                foundInfo = true;
                int fieldBegin = line.IndexOf("<", System.StringComparison.Ordinal);
                int fieldEnd = line.IndexOf(">", System.StringComparison.Ordinal);
                info.Name = line.Substring(fieldBegin + 1, fieldEnd - fieldBegin - 1);
                line = line.Remove(fieldBegin, fieldEnd - fieldBegin + 1);
            }

            // The name has already been removed, so a "DT" inside it is not taken as a number.
            if (line.Contains("DT"))
            {
                foundInfo = true;
                int numberBegin = line.IndexOf("DT", System.StringComparison.Ordinal);
                int numberEnd = line.IndexOf(" ", numberBegin, System.StringComparison.Ordinal);
                // A DT number at the very end of the line gets a space appended, so the same
                // removal length covers it.
                if (numberEnd < 0)
                {
                    line += " ";
                    numberEnd = line.Length - 1;
                }
                string numberStr = line.Substring(numberBegin + 2, numberEnd - numberBegin - 2);
                int number;
                if (Int32.TryParse(numberStr, out number))
                {
                    info.Number = number;
                }
                line = line.Remove(numberBegin, numberEnd - numberBegin + 1);
            }

            if (line.Contains("(") && line.Contains(")"))
            {
                int regBegin = line.IndexOf("(", System.StringComparison.Ordinal);
                int regEnd = line.IndexOf(")", System.StringComparison.Ordinal);
                info.ExternalRegistry = line.Substring(regBegin + 1, regEnd - regBegin - 1);
                line = line.Remove(regBegin, regEnd - regBegin + 1);
            }
            line = line.Trim();
            if (!string.IsNullOrEmpty(line))
            {
                info.InternalRegistry = line;
            }

            // A header with neither a name nor a DT number gives null, and its value lines are
            // then skipped by the caller's scan.
            if (foundInfo)
            {
                return info;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins trimmed lines with Environment.NewLine until a blank line, "$$$$" or the end of
        /// the stream; recordEnded is true only for "$$$$". Lines "a" and "b" followed by a blank
        /// line give "a", a newline, then "b".
        /// </summary>
        private static string ReadDataValue(TextReader sr, out bool recordEnded)
        {
            string line;
            string value = string.Empty;
            recordEnded = false;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("$$$$", System.StringComparison.Ordinal) || String.IsNullOrEmpty(line))
                {
                    // End of data section
                    recordEnded = line.StartsWith("$$$$", System.StringComparison.Ordinal);
                    break;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = line;
                }
                else
                {
                    value += Environment.NewLine;
                    value += line;
                }
            }
            return value;
        }

        /// <summary>
        /// Reads a single structure from a multi mol file
        /// </summary>
        /// <param name="path">Path of multi mol file</param>
        /// <param name="index">Index of structure in multi-file</param>
        public static MolecularStructure ReadFromFile(string path, int index)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                return ReadFromStream(sr, index);
            }
        }

        /// <summary>
        /// Reads a single structures from a multi mol file
        /// </summary>
        /// <param name="sr">StreamReader of mol.</param>
        /// <param name="index">Index of structure in multi-file</param>
        public static MolecularStructure ReadFromStream(StreamReader sr, int index)
        {
            // Records before the index are fully read, data sections included, and discarded;
            // returns null when the stream ends or a record fails to parse first. Only the
            // selected structure is initialized.
            int counter = 0;
            while (!sr.EndOfStream)
            {
                MolecularStructure structure = MolFileReader.ReadUninitializedFromStream(sr);
                if (structure == null)
                    break;
                ReadDataSection(sr, structure);
                if (counter == index)
                {
                    if (structure != null)
                    {
                        structure.Initialize();
                    }
                    return structure;

                }
                counter++;
            }
            return null;
        }
    }
}
