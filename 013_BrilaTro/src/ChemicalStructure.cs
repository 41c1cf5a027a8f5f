/*
 * Looks up molecule structure data by CAS number in library folders that contain a subset.sdb
 * file, and draws that data. The single Instance builds a map of folders keyed by subset.sdb size
 * and one StructureReader per folder that reports structure info. The map is built in the
 * constructor and again on the next lookup after ReloadStructureFiles clears it. GetMolDataByCas
 * asks the readers in order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace BrilaTro
{
    public class ChemicalStructure
    {
        /// <summary>
        /// Keyed by file length, so libraries whose subset.sdb files have the same size count as
        /// duplicates and only the first folder is kept.
        /// </summary>
        private static readonly Dictionary<long, string> StrucFolders = new Dictionary<long, string>();
        public static ChemicalStructure Instance = new ChemicalStructure();
        private static List<StructureReader> _strucReaders;

        private ChemicalStructure()
        {
            SetupStructureLibrary();
        }

        /// <summary>
        /// Returns the first non-null reader result; reader exceptions are ignored. With no
        /// readers, or when every reader throws, the result is an empty string. When readers run
        /// but none finds the CAS, the result can be null.
        /// </summary>
        public string GetMolDataByCas(string cas)
        {
            SetupStructureLibrary();

            var molData = string.Empty;
            foreach (var strucReader in _strucReaders)
            {
                try
                {
                    molData = strucReader.ReadStructureData(cas);
                    if (molData != null)
                    {
                        break;
                    }
                }
                catch {}
            }
            return molData;
        }

        public void Draw(Graphics graphics, string molData, Color color, Rectangle rect)
        {
            var mv = new MolStructureViewer();
            mv.Draw(graphics, molData, color, rect);
        }

        /// <summary>
        /// Clearing StrucFolders makes the next GetMolDataByCas rebuild the folders and readers.
        /// </summary>
        public void ReloadStructureFiles()
        {
            StrucFolders.Clear();
            _strucReaders.ForEach(r => r.Dispose());
            _strucReaders.Clear();
        }

        private void SetupStructureLibrary()
        {
            // A non-empty folder map marks setup as done. If no library has a subset.sdb, setup
            // runs again on every lookup.
            if (StrucFolders.Any())
            {
                return;
            }

            var libraries = LibraryDefinitionList.FromCache();
            foreach (var library in libraries)
            {
                // Here the library FileName is used as a folder path.
                var fi = new FileInfo(Path.Combine(library.FileName, "subset.sdb"));
                if (fi.Exists)
                {
                    var length = fi.Length;
                    if (!StrucFolders.ContainsKey(length))
                    {
                        StrucFolders.Add(length, library.FileName);
                    }
                }
            }

            _strucReaders = new List<StructureReader>();
            foreach (var folder in StrucFolders.Values)
            {
                if (Directory.Exists(folder))
                {
                    try
                    {
                        var sr = new StructureReader(new DefaultLibraryFileAccess(), folder);
                        // Readers without structure info are discarded, and construction errors
                        // skip that folder.
                        if (!sr.GotStructureInfo)
                        {
                            continue;
                        }
                        _strucReaders.Add(sr);
                    }
                    catch {}
                }
            }
        }
    }
}
