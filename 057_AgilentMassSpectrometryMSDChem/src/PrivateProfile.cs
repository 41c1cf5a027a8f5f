using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Managed reading and writing of INI files ("[Section]" lines and "Key=Value" lines, names
    /// matched without regard to case) with the results of the profile calls the methods use.
    /// </summary>
    internal static class PrivateProfile
    {
        private class Section
        {
            public string Name;
            public List<KeyValuePair<string, string>> Entries = new List<KeyValuePair<string, string>>();
        }

        private static List<Section> Read(string fileName)
        {
            List<Section> sections = new List<Section>();
            if (!File.Exists(fileName))
            {
                return sections;
            }
            Section current = null;
            foreach (string raw in File.ReadAllLines(fileName, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.IndexOf(']') > 0)
                {
                    current = new Section { Name = line.Substring(1, line.IndexOf(']') - 1).Trim() };
                    sections.Add(current);
                }
                else if (current != null && line.Length > 0 && line[0] != ';')
                {
                    int eq = line.IndexOf('=');
                    string key = eq < 0 ? line : line.Substring(0, eq).Trim();
                    string value = eq < 0 ? string.Empty : line.Substring(eq + 1).Trim();
                    if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    current.Entries.Add(new KeyValuePair<string, string>(key, value));
                }
            }
            return sections;
        }

        private static void Write(string fileName, List<Section> sections)
        {
            StringBuilder text = new StringBuilder();
            foreach (Section section in sections)
            {
                text.Append('[').Append(section.Name).Append("]\r\n");
                foreach (KeyValuePair<string, string> entry in section.Entries)
                {
                    text.Append(entry.Key).Append('=').Append(entry.Value).Append("\r\n");
                }
            }
            File.WriteAllBytes(fileName, Encoding.Default.GetBytes(text.ToString()));
        }

        private static Section Find(List<Section> sections, string name)
        {
            return sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(Section section, string key)
        {
            return section.Entries.FindIndex(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The value of the key, else the default. A null section gives the section names and a null
        /// key the key names, each ended by '\0'.
        /// </summary>
        public static string GetString(string section, string key, string defaultValue, string fileName)
        {
            List<Section> sections = Read(fileName);
            if (section == null)
            {
                StringBuilder names = new StringBuilder();
                sections.ForEach(s => names.Append(s.Name).Append('\0'));
                return names.ToString();
            }
            Section found = Find(sections, section);
            if (found != null && key == null)
            {
                StringBuilder names = new StringBuilder();
                found.Entries.ForEach(e => names.Append(e.Key).Append('\0'));
                return names.ToString();
            }
            int index = found == null ? -1 : FindKey(found, key);
            return index < 0 ? (defaultValue ?? string.Empty).Trim() : found.Entries[index].Value;
        }

        /// <summary>Copies the value into the buffer as far as it fits; returns the characters copied.</summary>
        public static uint GetString(string section, string key, string defaultValue, StringBuilder buffer, int size, string fileName)
        {
            string value = GetString(section, key, defaultValue, fileName);
            if (value.Length > size - 1)
            {
                value = value.Substring(0, Math.Max(0, size - 1));
            }
            buffer.Length = 0;
            buffer.Append(value);
            return (uint)value.Length;
        }

        public static uint GetString(string section, string key, string defaultValue, char[] buffer, uint size, string fileName)
        {
            string value = GetString(section, key, defaultValue, fileName);
            int count = (int)Math.Min((uint)value.Length, size == 0 ? 0 : size - 1);
            value.CopyTo(0, buffer, 0, count);
            if (count < buffer.Length)
            {
                buffer[count] = '\0';
            }
            return (uint)count;
        }

        /// <summary>The leading integer of the value, else the default.</summary>
        public static uint GetInt(string section, string key, int defaultValue, string fileName)
        {
            string value = GetString(section, key, null, fileName);
            int length = 0;
            while (length < value.Length && (char.IsDigit(value[length]) || (length == 0 && value[0] == '-')))
            {
                length++;
            }
            int result;
            return (uint)(value.Length > 0 && int.TryParse(value.Substring(0, length), out result) ? result : defaultValue);
        }

        /// <summary>Sets the key; a null value removes the key and a null key the whole section.</summary>
        public static uint WriteString(string section, string key, string value, string fileName)
        {
            List<Section> sections = Read(fileName);
            Section found = Find(sections, section);
            if (key == null)
            {
                sections.Remove(found);
            }
            else
            {
                if (found == null && value != null)
                {
                    found = new Section { Name = section };
                    sections.Add(found);
                }
                int index = found == null ? -1 : FindKey(found, key);
                if (value == null && index >= 0)
                {
                    found.Entries.RemoveAt(index);
                }
                else if (value != null && index >= 0)
                {
                    found.Entries[index] = new KeyValuePair<string, string>(found.Entries[index].Key, value);
                }
                else if (value != null)
                {
                    found.Entries.Add(new KeyValuePair<string, string>(key, value));
                }
            }
            Write(fileName, sections);
            return 1;
        }

        /// <summary>Replaces the section's entries with the "key=value" strings ended by '\0'.</summary>
        public static bool WriteSection(string section, string entries, string fileName)
        {
            List<Section> sections = Read(fileName);
            Section found = Find(sections, section);
            if (found == null)
            {
                found = new Section { Name = section };
                sections.Add(found);
            }
            found.Entries.Clear();
            foreach (string entry in entries.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                found.Entries.Add(new KeyValuePair<string, string>(eq < 0 ? entry : entry.Substring(0, eq), eq < 0 ? string.Empty : entry.Substring(eq + 1)));
            }
            Write(fileName, sections);
            return true;
        }

        /// <summary>
        /// Copies the section's "key=value" strings, each ended by '\0' and the list by another, as
        /// ANSI text into the buffer as far as it fits; returns the characters copied.
        /// </summary>
        public static uint GetSection(string section, IntPtr buffer, uint size, string fileName)
        {
            Section found = Find(Read(fileName), section);
            StringBuilder text = new StringBuilder();
            if (found != null)
            {
                found.Entries.ForEach(e => text.Append(e.Key).Append('=').Append(e.Value).Append('\0'));
            }
            byte[] bytes = Encoding.Default.GetBytes(text.Append('\0').ToString());
            int count = (int)Math.Min((uint)bytes.Length, size);
            Marshal.Copy(bytes, 0, buffer, count);
            return (uint)Math.Max(0, count - 1);
        }
    }
}
