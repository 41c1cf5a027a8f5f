/*
 * Keeps an in-memory map from file path to version label for one file set, and reads it from or
 * writes it to XML through a stream the caller supplies. Paths are absolute in memory but stored
 * relative to the folder holding the file set file. Loading clears the map, so callers load,
 * change entries, then save the whole set back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Storage
{
    public class LocalFsFileSet
    {
        readonly string fileSetPath;
        /// <summary>
        /// Keys compare case-insensitively, so "C:\A\x.dat" and "c:\a\X.DAT" are one entry; an
        /// empty value means no version was given.
        /// </summary>
        readonly Dictionary<string, string> fileVersionMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public LocalFsFileSet(string fileSetPath)
        {
            this.fileSetPath = fileSetPath;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the path is already present; SetVersion adds
        /// or overwrites instead.
        /// </summary>
        internal void AddFile (string path)
        {
            fileVersionMap.Add(path, string.Empty);
        }

        internal void AddFile (string path, string version)
        {
            fileVersionMap.Add(path, version);
        }

        internal void RemoveFile(string path)
        {
            if (fileVersionMap.ContainsKey(path))
            {
                fileVersionMap.Remove(path);
            }
        }

        internal void SetVersion(string path, string version)
        {
            if (fileVersionMap.ContainsKey(path))
            {
                fileVersionMap[path] = version;
            }
            else
            {
                fileVersionMap.Add(path, version);
            }
        }

        /// <summary>
        /// Returns null for a path not in the set, whereas an entry added without a version returns
        /// an empty string.
        /// </summary>
        internal string GetVersion(string path)
        {
            if (fileVersionMap.ContainsKey(path))
            {
                    return fileVersionMap[path];
            }
            return null;
        }

        /// <summary>
        /// Returns the live map itself, so changing the set while a caller enumerates the result
        /// makes that enumeration throw.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetVersions()
        {
            return fileVersionMap;
        }

        internal void SaveFileSet (Stream stream)
        {
            XElement fileVersions = new XElement("FileVersions",
                from kvp in fileVersionMap
                    select
                        new XElement("FileVersion",
                            new XAttribute("Path", GetRelativeFilePath(kvp.Key)),
                            new XAttribute("Version", kvp.Value)));
            fileVersions.Save(stream);
        }

        public void LoadFileSet(Stream stream)
        {
            // Clearing first makes a load replace the current contents; a path repeated in the XML
            // throws from Add.
            fileVersionMap.Clear();
            XElement fileVersions = XElement.Load(stream);
            if (fileVersions.Name == "FileVersions")
            {
                foreach (var fileVersion in fileVersions.Elements())
                {
                    fileVersionMap.Add(GetAbsoluteFilePath(fileVersion.Attribute("Path").Value), fileVersion.Attribute("Version").Value);
                }
            }
            else
            {
                // Any other root is read as a nested layout, where the children of the root's
                // first child are the entries. An entry's version is the Value of its child whose
                // Name is "appVersion", or empty if there is none.
                foreach (var fileVersion in fileVersions.Elements().First().Elements())
                {
                    string version = string.Empty;
                    foreach (var attribute in fileVersion.Elements())
                    {
                        var name = attribute.Attribute("Name");
                        if (name.Value == "appVersion")
                        {
                            version = attribute.Attribute("Value").Value;
                        }
                    }
                    fileVersionMap.Add(GetAbsoluteFilePath(fileVersion.Attribute("Path").Value), version);
                }
            }
        }

        /// <summary>
        /// For example, set file C:\w\sets\a.xml with stored path data\x.dat gives
        /// C:\w\sets\data\x.dat.
        /// </summary>
        private string GetAbsoluteFilePath(string relativeFilePath)
        {
            var workAreaDir = Directory.GetParent(fileSetPath).FullName;
            return Path.Combine(workAreaDir, relativeFilePath);
        }

        string GetRelativeFilePath(string absoluteFilePath)
        {
            var workAreaDir = Directory.GetParent(fileSetPath).FullName;
            return (new PathHelper()).GetRelativePath(absoluteFilePath, workAreaDir);

        }

    }
}
