/*
 * Loads a whole ini text file into an ordered list of IniFileSection objects at construction, lets
 * callers find, add and remove sections, and writes the list back out. Parse splits the text into
 * lines, opens a new section at each bracketed line and hands every other line to the current
 * section, so lines before the first header are dropped. Write emits each section as its bracketed
 * name, its name=value lines and a blank line, replacing whatever the target file held.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Reads and writes standard .ini files of sections containing name value pairs.
    /// </summary>
    public class IniFile
    {
        private string _filePath;
        private List<IniFileSection> _sections;

        public IniFile(string path)
        {
            _filePath = path;
            string contents = null;

            // FileShare.ReadWrite lets the file be read while another handle still has it open for
            // writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs))
            {
                contents = sr.ReadToEnd();
            }
            _sections = Parse(contents);
        }

        public static List<IniFileSection> Parse(string contents)
        {
            List<IniFileSection> sections = new List<IniFileSection>();

            // Splits only on Environment.NewLine and drops empty entries, so blank lines never
            // reach a section.
            string[] lines = contents.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            IniFileSection currentSection = null;
            for (int i = 0; i < lines.Length; i++)
            {
                // Each line is trimmed as a whole, so indented headers are recognised, but spaces
                // around the '=' stay in the property name and value.
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // create new section
                    string sectionName = line.Substring(1, line.Length - 2);

                    currentSection = new IniFileSection(sectionName);
                    sections.Add(currentSection);
                }
                else if (currentSection != null)
                {
                    currentSection.AddProperty(line);
                }
            }

            return sections;
        }

        public string Path
        {
            get { return _filePath; }
        }

        public int NumSections
        {
            get { return _sections.Count; }
        }

        /// <summary>
        /// An index out of range returns null instead of throwing.
        /// </summary>
        public IniFileSection GetSection(int index)
        {
            if (index >= 0 && index < this.NumSections)
                return _sections[index];
            else
                return null;
        }

        /// <summary>
        /// Matches names exactly and case-sensitively; when several sections share a name, the
        /// first one is returned.
        /// </summary>
        public IniFileSection GetSection(string sectionName)
        {
            foreach (IniFileSection section in _sections)
            {
                if (section.Name == sectionName)
                    return section;
            }
            return null;
        }

        public void AddSection(IniFileSection section)
        {
            _sections.Add(section);
        }

        public void RemoveSection(IniFileSection section)
        {
            _sections.Remove(section);
        }

        public void Save()
        {
            Write(_filePath);
        }

        public void SaveAs(string destPath)
        {
            Write(destPath);
            _filePath = destPath;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file before the sections are written.
        /// </summary>
        private void Write(string destPath)
        {
            using (FileStream fs = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                foreach (IniFileSection section in _sections)
                {
                    sw.WriteLine(string.Format("[{0}]", section.Name));
                    section.Write(sw);
                    sw.WriteLine();
                }
            }
        }
    }    
}
