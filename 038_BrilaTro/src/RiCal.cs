using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BrilaTro
{
    /// <summary>
    /// The RI calibration table (RiCal.csv): one RiCalRow per reference compound with its
    /// retention index and its retention times on the TIC and the FID. It is kept in the method
    /// folder and copied into each data file's BrilaTro folder.
    /// </summary>
    public class RiCal : List<RiCalRow>
    {
        public const string FileName = "RiCal.csv";

        /// <summary>The time of the calibration file that was read last (null when none was read).</summary>
        public DateTime? SourceAcqDateTime { get; set; }

        public static string GetDataFileName(DataFile dataFile) => Path.Combine(dataFile.FullDotDFileName, BatchInfo.BatchFolder, FileName);

        /// <summary>Reads the rows of the file; rows without a positive RI and a missing file leave the table empty.</summary>
        public void ReadFromFile(string fileName)
        {
            Clear();
            SourceAcqDateTime = null;
            if (!File.Exists(fileName)) return;

            using (new StorageCulture())
            {
                foreach (var line in File.ReadAllLines(fileName).Skip(1))
                {
                    if (RiCalRow.TryParse(line, out var row))
                        Add(row);
                }
            }

            SourceAcqDateTime = File.GetLastWriteTime(fileName);
        }

        public void ReadFromDataFile(DataFile dataFile) => ReadFromFile(GetDataFileName(dataFile));

        public void WriteToFile(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (new StorageCulture())
                File.WriteAllLines(fileName, new[] { RiCalRow.Headers }.Concat(this.Select(r => r.ToString())));
        }

        /// <summary>Writes the table into the data file's folder; an existing file is kept unless overwrite.</summary>
        public void WriteToDataFile(DataFile dataFile, bool overwrite)
        {
            string fileName = GetDataFileName(dataFile);
            if (!overwrite && File.Exists(fileName)) return;
            WriteToFile(fileName);
        }

        /// <summary>The calibration points of one trace: the rows that have a time for it.</summary>
        public RiCalPoints GetCalPoints(ChromatogramType chromatogramType)
        {
            var points = new RiCalPoints();
            points.AddRange(this.Where(r => r.Ri > 0 && r.GetRt(chromatogramType) > 0)
                .Select(r => new RiCalPoint(r.Ri, r.GetRt(chromatogramType))));
            points.Update();
            return points;
        }
    }
}
