/*
 * Holds the summary of a saved batch, shown read-only in a grid, and reads and writes it as a
 * small key=value info file in a BrilaTro subfolder of the data path. File names are built from
 * the data path, the batch name and two static extensions. The static constructor sets these
 * before any use, and SetExtension can change them later for every instance. Reading and saving
 * both run inside a StorageCulture scope. ReadFromFile matches the keys that SaveToFile writes
 * through nameof of each property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class BatchInfo
    {
        /// <summary>
        /// Every call to the file name helpers reads the current value, so a change here affects
        /// all batches at once.
        /// </summary>
        public static string InfoFileExtension;
        public static string BatchFileExtension;

        public static string ExtensionPrefix => ".up";

        public static string BatchFolder => "BrilaTro";

        public static string SampleBatchName => "Result";

        /// <summary>
        /// Runs before the class is first used, so neither extension is null when a name is built;
        /// with the default prefix they are .upi and .upb.
        /// </summary>
        static BatchInfo()
        {
            SetExtension(ExtensionPrefix);
        }

        [GridColumn("Batch")]
        [GridToolTip("Batch name")]
        [GridReadOnly]
        public string Name { get; set; }

        [GridColumn("Data path")]
        [GridToolTip("Path to the folder where the datafiles (.D) are")]
        [GridReadOnly]
        public string DataPath { get; set; }

        [GridColumn("User")]
        [GridToolTip("User that last saved the batch")]
        [GridReadOnly]
        public string LastUser { get; set; }

        [GridColumn("Sample")]
        [GridToolTip("Sample name")]
        [GridReadOnly]
        public string SampleName { get; set; }

        [GridColumn("Acquired")]
        [GridToolTip("Sample acquisition time")]
        [GridReadOnly]
        public DateTime? Acquired { get; set; }

        [GridColumn("Method")]
        [GridToolTip("Acquisition method")]
        [GridReadOnly]
        public string Method { get; set; }

        [GridColumn("Instrument")]
        [GridToolTip("Acquisition instrument")]
        [GridReadOnly]
        public string Instrument { get; set; }

        [GridColumn("Operator")]
        [GridToolTip("Acquisition user name")]
        [GridReadOnly]
        public string OperatorName { get; set; }

        [GridColumn("Comment")]
        [GridToolTip("Comment entered when the batch was saved")]
        [GridReadOnly]
        public string LastComment { get; set; }

        [GridColumn("Saved")]
        [GridToolTip("Last saved date and time")]
        [GridReadOnly]
        [GridFormat("yyyy-MM-dd HH:mm:ss")]
        public DateTime LastSaved { get; set; }

        [GridColumn("Samples")]
        [GridToolTip("Sample count")]
        [GridReadOnly]
        public int? SampleCount { get; set; }

        [GridColumn("Peaks")]
        [GridToolTip("Peak count")]
        [GridReadOnly]
        public int? PeakCount { get; set; }

        /// <summary>
        /// Only the location is set here; the other properties stay unset until ReadFromFile fills
        /// the ones the info file holds.
        /// </summary>
        public BatchInfo(string dataPath, string name)
        {
            this.DataPath = dataPath;
            this.Name = name;
        }

        /// <summary>
        /// Returns false and changes nothing when the info file is missing; otherwise it sets each
        /// property that has a known key and returns true. The section header, the Name line and
        /// unknown keys are ignored, so Name keeps the value given to the constructor.
        /// </summary>
        public bool ReadFromFile()
        {
            var fileInfo = new FileInfo(GetFullInfoFileName(DataPath, Name));
            if (!fileInfo.Exists)
            {
                return false;
            }

            using (new StorageCulture())
            {
                foreach (var line in File.ReadAllLines(fileInfo.FullName))
                {
                    // Splitting at the first '=' only keeps any later '=' inside the value, for
                    // example LastComment=a=b gives a=b. Lines without '=' are skipped.
                    var pair = line.Split(new[] { '=' }, 2);
                    if (pair.Length < 2)
                    {
                        continue;
                    }

                    switch (pair[0])
                    {
                        case nameof(LastUser):
                            LastUser = pair[1];
                            break;
                        case nameof(LastComment):
                            LastComment = pair[1];
                            break;
                        case nameof(LastSaved):
                            // An unparsable save time falls back to the file's last write time, so
                            // LastSaved always gets a value when its key is present.
                            LastSaved = DateTimeExtensions.TryParse(pair[1], out DateTime v) ? v : fileInfo.LastWriteTime;
                            break;
                        case nameof(SampleCount):
                            // A value that is not an integer, including the empty text written for
                            // a null count, leaves the count as it was.
                            if (int.TryParse(pair[1], out var i))
                            {
                                SampleCount = i;
                            }
                            break;
                        case nameof(PeakCount):
                            if (int.TryParse(pair[1], out var j))
                            {
                                PeakCount = j;
                            }
                            break;
                        case nameof(SampleName):
                            SampleName = pair[1];
                            break;
                        case nameof(Acquired):
                            // Unlike LastSaved, an unparsable acquisition time becomes null rather
                            // than falling back to another time.
                            Acquired = DateTimeExtensions.TryParse(pair[1], out DateTime d) ? d : (DateTime?)null;
                            break;
                        case nameof(Method):
                            Method = pair[1];
                            break;
                        case nameof(OperatorName):
                            OperatorName = pair[1];
                            break;
                        case nameof(Instrument):
                            Instrument = pair[1];
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes a header, the Name line and every key ReadFromFile knows. The caller chooses the
        /// target file, which is not taken from GetFullInfoFileName here.
        /// </summary>
        public void SaveToFile(FileInfo fileInfo)
        {
            using (new StorageCulture())
            {
                // Null properties are written as empty values, such as PeakCount=. Both dates go
                // through ToNumbers, and ReadFromFile reads them back with
                // DateTimeExtensions.TryParse.
                var lines = new List<string>
                {
                    "[BatchInfo]",
                    $"Name={Name}",
                    $"{nameof(LastUser)}={LastUser}",
                    $"{nameof(LastComment)}={LastComment}",
                    $"{nameof(LastSaved)}={LastSaved.ToNumbers()}",
                    $"{nameof(SampleCount)}={SampleCount}",
                    $"{nameof(PeakCount)}={PeakCount}",
                    $"{nameof(SampleName)}={SampleName}",
                    $"{nameof(Acquired)}={Acquired.ToNumbers()}",
                    $"{nameof(Method)}={Method}",
                    $"{nameof(OperatorName)}={OperatorName}",
                    $"{nameof(Instrument)}={Instrument}",
                };
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
                File.WriteAllLines(fileInfo.FullName, lines);
            }
        }

        /// <summary>
        /// Builds dataPath/BrilaTro/name plus the info extension; for example data and Run1 give
        /// data/BrilaTro/Run1.upi. Unlike the batch file helper, it does no blank checks.
        /// </summary>
        public static string GetFullInfoFileName(string dataPath, string fileNameWithoutExtension)
        {
            return Path.Combine(dataPath, BatchFolder, fileNameWithoutExtension) + InfoFileExtension;
        }

        /// <summary>
        /// Returns null when either part is null, empty or whitespace, instead of building a
        /// partial path.
        /// </summary>
        public static string GetFullBatchFileName(string dataPath, string fileNameWithoutExtension)
        {
            return string.IsNullOrWhiteSpace(dataPath)
                          || string.IsNullOrWhiteSpace(fileNameWithoutExtension)
                ? null
                : Path.Combine(dataPath, BatchFolder, fileNameWithoutExtension) + BatchFileExtension;
        }

        /// <summary>
        /// Changes both extensions for the whole process; for example .xy gives .xyi and .xyb.
        /// </summary>
        public static void SetExtension(string extensionPrefix)
        {
            InfoFileExtension = extensionPrefix + "i";
            BatchFileExtension = extensionPrefix + "b";
        }
    }
}
