/*
 * Writes peaks as compound and spectrum entries into an XML spectral library file, and removes
 * entries that match search hits. Append loads the file into a typed dataset, or starts an empty
 * one if the file is absent, and makes sure a parent LibraryDataSet row and Library row exist. It
 * then calls AppendCompound once per peak. Delete groups hits by library file and skips files that
 * are missing or not marked editable in the cached library definitions. For each remaining file it
 * deletes the matching compound rows. Both methods call SpectrumSearch.SetReloadLibrariesFlag
 * first and end by rewriting the whole file from the dataset XML with a fixed declaration and root
 * element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using AppSettingsCore;

namespace BrilaTro
{
    public class AppendLibrary
    {
        /// <summary>
        /// Extra Compound columns added at runtime when the schema lacks them; AppendCompound fills
        /// both with the retention index.
        /// </summary>
        public static string RetentionTimeColumnName = "RetentionTimeRTL";
        public static string UserIndexColumnName = "UserIndex";

        public static void Append(string fileName, IEnumerable<Peak> peaks)
        {
            SpectrumSearch.SetReloadLibrariesFlag();

            var libraryDataSet = new NewDataSet();
            libraryDataSet.DataSetName = "LibraryDataSet";

            var compoundTable = libraryDataSet.Compound;
            // The columns are added before ReadXml so that an existing file's values for them load
            // into typed double columns.
            if (!compoundTable.Columns.Contains(RetentionTimeColumnName))
            {
                compoundTable.Columns.Add(RetentionTimeColumnName, typeof(double));
            }
            if (!compoundTable.Columns.Contains(UserIndexColumnName))
            {
                compoundTable.Columns.Add(UserIndexColumnName, typeof(double));
            }

            if (File.Exists(fileName))
            {
                // open library
                libraryDataSet.EnforceConstraints = false;
                // Constraints are switched off so that a file whose rows break keys or parent
                // links still loads.
                libraryDataSet.ReadXml(fileName);
            }

            // Get dataset and library table, add parent rows if not existed
            var librariesTable = libraryDataSet.LibraryDataSet;
            // Only the first LibraryDataSet and Library rows are used, so every new compound hangs
            // off libraryTable[0]; "2" matches the SchemaVersion written into the header below.
            var dataSetRow = librariesTable.Count > 0 
                ? librariesTable[0] 
                : librariesTable.AddLibraryDataSetRow("2");
            var libraryTable = libraryDataSet.Library;
            // A new library row is named after the file, so "C:\lib\mine.xml" becomes "mine".
            var libraryRow = libraryTable.Count > 0 
                ? libraryTable[0] 
                : libraryTable.AddLibraryRow(dataSetRow, DateTime.Now, String.Empty, false, DateTime.Now,
                                             Path.GetFileNameWithoutExtension(fileName),
                                             ProductNameService.ProductName);

            // write
            foreach (var peak in peaks)
            {
                // Each peak adds exactly one compound row and one child spectrum row.
                AppendCompound(peak, libraryDataSet, libraryRow);
            }

            // GetXml gives the document without a declaration; it is split on Environment.NewLine
            // so the header and the closing tags can be patched line by line.
            var xmlFileLines = libraryDataSet.GetXml().Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                                             .ToList();
            // After the declaration is inserted at index 0, the original root start tag sits at
            // index 1 and is replaced with one carrying SchemaVersion and the namespace. The line
            // after it is dropped, every line holding a LibraryDataSet end tag is removed, and one
            // end tag is appended, so the file ends with exactly one.
            xmlFileLines.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xmlFileLines[1] = "<LibraryDataSet SchemaVersion=\"2\" xmlns=\"Quantitation.LibraryDatabase\">";
            xmlFileLines.RemoveAt(2);
            xmlFileLines.RemoveAll(l => l.Contains("</LibraryDataSet>"));
            xmlFileLines.Add("</LibraryDataSet>");

            // The whole file is overwritten; Encoding.UTF8 writes a byte order mark.
            File.WriteAllLines(fileName, xmlFileLines, Encoding.UTF8);
        }

        /// <summary>
        /// Adds one compound row under libraryRow and one spectrum row under that compound; it also
        /// touches the library's edit time.
        /// </summary>
        private static void AppendCompound(Peak peak, NewDataSet libraryDataSet, NewDataSet.LibraryRow libraryRow)
        {
            SpectrumSearch.SetReloadLibrariesFlag();

            libraryRow.LastEditDateTime = DateTime.Now;

            var compoundDataTable = libraryDataSet.Compound;
            var spectrumDataTable = libraryDataSet.Spectrum;

            var compoundRow = compoundDataTable.NewCompoundRow();
            compoundRow.LibraryRow = libraryRow;
            // The row is attached to the table first; the null and field assignments below then
            // act on the stored row.
            compoundDataTable.AddCompoundRow(compoundRow);

            compoundRow.SetBoilingPointNull();
            compoundRow.SetMeltingPointNull();

            // use compound for TrueHit
            {
                // A blank name is replaced by the sample file name plus the RT, and the RI when it
                // is above 1. For example, "run01", Rt 5.1234 and Ri 1234.6 give "run01 | RT=5.123
                // | RI=1235"; a NaN Ri fails the > 1 test and is left out.
                var name = peak.Name;
                if (String.IsNullOrWhiteSpace(name))
                {
                    name = peak.Chromatogram.Sample.FileNameWithoutExtension ?? "";
                    name += String.Format(" | RT={0:0.000}", peak.Rt);
                    if (peak.Ri > 1)
                    {
                        name += String.Format(" | RI={0:0}", peak.Ri);
                    }
                }
                if (!String.IsNullOrWhiteSpace(name))
                {
                    compoundRow.CompoundName = name;
                }
                if (!String.IsNullOrWhiteSpace(peak.Cas))
                {
                    compoundRow.CASNumber = peak.Cas;
                }
                if (!String.IsNullOrWhiteSpace(peak.Formula))
                {
                    compoundRow.Formula = peak.Formula;
                    // Any failure in the formula mass lookup is swallowed, so MolecularWeight
                    // stays unset unless peak.Mw sets it below.
                    try
                    {
                        var exactMass = 0.0;
                        var monoWfMass = 0.0;
                        var averWfMass = 0.0;

                        ChemDataDictionaryStore.Dictionary.GetFormulaMass(compoundRow.Formula,
                                                                                   out exactMass,
                                                                                   out monoWfMass, 
                                                                                   out averWfMass);
                        // The second out value is stored as the molecular weight; a positive
                        // peak.Mw later overwrites it.
                        compoundRow.MolecularWeight = monoWfMass;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // description
            compoundRow.Description = "Sample:" + peak.Chromatogram.Sample.SampleName +
                                      " Instrument:" + peak.Chromatogram.Sample.Instrument +
                                      " File:" + Path.GetFileNameWithoutExtension(peak.Chromatogram.Sample.FileNameWithoutExtension) +
                                      " User:" + Environment.UserName;

            // An Ri that is NaN or below 1 counts as missing, and all three index fields are
            // nulled. Otherwise the same Ri value goes into RetentionIndex and into both extra
            // columns, including the one named RetentionTimeRTL.
            if (Double.IsNaN(peak.Ri) || peak.Ri < 1)
            {
                compoundRow.SetRetentionIndexNull();
                compoundRow[RetentionTimeColumnName] = DBNull.Value;
                compoundRow[UserIndexColumnName] = DBNull.Value;
            }
            else
            {
                var ri = peak.Ri;
                compoundRow.RetentionIndex = ri;
                compoundRow[RetentionTimeColumnName] = ri;
                compoundRow[UserIndexColumnName] = ri;
            }
            
            // A positive measured Mw takes precedence over the formula-derived weight.
            if (!Double.IsNaN(peak.Mw) && peak.Mw > 0)
            {
                compoundRow.MolecularWeight = peak.Mw;
            }

            compoundRow.LastEditDateTime = DateTime.Now;

            var spectrumRow = spectrumDataTable.NewSpectrumRow();
            spectrumRow.CompoundRowParent = compoundRow;
            spectrumDataTable.AddSpectrumRow(spectrumRow);

            var dataPoints = peak.Spectrum.SpectrumPoints.DataPoints;
            // Abundances are scaled to the spectrum Height times 9.999. For example, Y=500 with
            // Height=1000 gives 4.9995, and a point equal to Height gives 9.999. An empty point
            // list makes First and Max below throw after both rows are already in the dataset.
            var abundances = dataPoints.Select(p => (p.Y / peak.Spectrum.SpectrumPoints.Height) * 9.999).ToArray();
            // Masses keep the data point order, so LowestMz and HighestMz taken from First and
            // Last are correct only if the points are sorted by ascending X.
            var masses = dataPoints.Select(p => p.X).ToArray();

            // The fixed values below describe every appended spectrum as a positive EI GC-MS scan.
            spectrumRow.Origin = Path.GetFileNameWithoutExtension(peak.Chromatogram.Sample.FileNameWithoutExtension) ?? "";
            spectrumRow.Owner = Environment.UserName ?? "";
            spectrumRow.ScanType = "Scan";
            spectrumRow.InstrumentType = "MS";
            spectrumRow.SeparationType = "GC";
            spectrumRow.IonizationType = "EI";
            spectrumRow.UserDefined = String.Empty;
            spectrumRow.IonPolarity = "Positive";
            spectrumRow.IonizationEnergy = 70; // 70 eV

            spectrumRow.AcqRetentionTime = peak.Rt;
            spectrumRow.NumberOfPeaks = masses.Length;
            spectrumRow.AbundanceValues = Base64Converter.ToBase64(abundances);
            spectrumRow.MzValues = Base64Converter.ToBase64(masses);
            spectrumRow.LowestMz = masses.First();
            spectrumRow.HighestMz = masses.Last();
            var basePeakAbundance = abundances.Max();
            spectrumRow.BasePeakAbundance = basePeakAbundance;
            // IndexOf returns the first maximum, so on tied abundances the lowest-indexed mass
            // becomes the base peak.
            spectrumRow.BasePeakMZ = masses[Array.IndexOf(abundances, basePeakAbundance)];
            spectrumRow.LastEditDateTime = DateTime.Now;
        }

        public static void Delete(IEnumerable<Hit> hits)
        {
            SpectrumSearch.SetReloadLibrariesFlag();

            // Hits are grouped by library file so each file is read and written only once.
            var groups = hits.GroupBy(h => h.LibraryFileName).ToList();
            var libraries = LibraryDefinitionList.FromCache();
            foreach (var group in groups)
            {
                var fileName = group.Key;
                // The file must both appear in the cached definitions with AllowEdit set (compared
                // ordinal and case-insensitive) and exist on disk.
                if (!libraries.Any(l => l.AllowEdit && String.Equals(l.FileName, fileName, StringComparison.OrdinalIgnoreCase)) ||
                    !File.Exists(fileName))
                {
                    continue;
                }

                var groupHits = group.ToList();

                // open library
                var libraryDataSet = new NewDataSet();
                libraryDataSet.DataSetName = "LibraryDataSet";

                var compoundTable = libraryDataSet.Compound;
                if (!compoundTable.Columns.Contains(RetentionTimeColumnName))
                {
                    compoundTable.Columns.Add(RetentionTimeColumnName, typeof(double));
                }
                if (!compoundTable.Columns.Contains(UserIndexColumnName))
                {
                    compoundTable.Columns.Add(UserIndexColumnName, typeof(double));
                }

                // There is no branch for an empty dataset here because the file's existence was
                // checked above.
                libraryDataSet.EnforceConstraints = false;
                libraryDataSet.ReadXml(fileName);

                // Get dataset and library table, add parent rows if not existed
                var librariesTable = libraryDataSet.LibraryDataSet;
                var dataSetRow = librariesTable.Count > 0 
                    ? librariesTable[0] 
                    : librariesTable.AddLibraryDataSetRow("2");
                var libraryTable = libraryDataSet.Library;
                // A Library row is created if the file has none, although it is not used in the
                // deletions below.
                var libraryRow = libraryTable.Count > 0
                                     ? libraryTable[0]
                                     : libraryTable.AddLibraryRow(dataSetRow, DateTime.Now, String.Empty, false, DateTime.Now,
                                                                  Path.GetFileNameWithoutExtension(fileName),
                                                                  ProductNameService.ProductName);

                // remove rows
                foreach (var hit in groupHits)
                {
                    // A row must match both the CompoundID and the exact, case-sensitive name, and
                    // only the first such row is deleted per hit. RowState is tested first because
                    // reading the fields of an already-deleted row throws, which would happen when
                    // two hits target the same entry.
                    var foundRow = libraryDataSet.Compound.Cast<NewDataSet.CompoundRow>().FirstOrDefault(compoundRow => compoundRow.RowState != DataRowState.Deleted && compoundRow.CompoundID == hit.EntryID && String.Equals(compoundRow.CompoundName, hit.Name));
                    if (foundRow != null)
                    {
                        foundRow.Delete();
                    }
                }

                // Commits the deletions so the deleted rows leave the tables before serialization.
                libraryDataSet.AcceptChanges();

                // save xml
                var xmlFileLines = libraryDataSet.GetXml().Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToList();

                // Same header and end-tag patching as in Append.
                xmlFileLines.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                xmlFileLines[1] = "<LibraryDataSet SchemaVersion=\"2\" xmlns=\"Quantitation.LibraryDatabase\">";
                xmlFileLines.RemoveAt(2);
                xmlFileLines.RemoveAll(l => l.Contains("</LibraryDataSet>"));
                xmlFileLines.Add("</LibraryDataSet>");

                File.WriteAllLines(fileName, xmlFileLines, Encoding.UTF8);
            }
        }
    }
}
