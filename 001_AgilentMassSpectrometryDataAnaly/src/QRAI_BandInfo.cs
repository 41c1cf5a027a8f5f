using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Reads the list of Q-RAI bands stored in the AcqData directory of a sample.
    /// </summary>
    public class QRAI_BandInfo
    {
        /// <summary>
        /// The file is looked up as AcqData\DIA_list.csv under the sample directory; see
        /// GetBandFilePath.
        /// </summary>
        const string QRAI_BAND_FILE = "DIA_list.csv";
        /// <summary>
        /// Time segment index, enabled flag, m/z start and m/z width are required; collision energy
        /// is a fifth, optional column.
        /// </summary>
        const int MIN_NUM_BAND_RECORD_FIELDS = 4;

        private readonly char[] SEPARATOR = new char[] { ',' };

        private string _bandFilePath;
        private List<QRAI_Band> _bandList;
        private Dictionary<int, List<QRAI_Band>> _bandsByTimeSegmentIndex;
        private List<double> _collisionEnergies;

        /// <summary>
        /// Private so callers go through Read, which returns null instead of throwing when the file
        /// is absent.
        /// </summary>
        private QRAI_BandInfo(string bandFilePath)
        {
            _bandList = new List<QRAI_Band>();
            _bandsByTimeSegmentIndex = new Dictionary<int, List<QRAI_Band>>();
            _bandFilePath = bandFilePath;
            _collisionEnergies = new List<double>();
            // Read has already checked for the file, but it could be removed between that check
            // and this one.
            if (!File.Exists(_bandFilePath))
            {
                throw new ArgumentException();
            }
            // FileShare.ReadWrite lets the file be opened while another process still holds it
            // open for writing.
            using (FileStream stream = new FileStream(_bandFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The first two lines are a header and a comment line; they are read only to
                    // skip them and are never parsed.
                    string readHeader = reader.ReadLine();
                    string comment = reader.ReadLine();
                    while (!reader.EndOfStream)
                    {
                        // Any malformed record throws out of the constructor, so one bad line
                        // fails the whole read.
                        AddBand(ParseBandRecord(reader.ReadLine()));
                    }
                }
            }
        }

        private QRAI_Band ParseBandRecord(string bandRecord)
        {
            // A plain comma split: quoted fields or embedded commas are not supported.
            string[] fields = bandRecord.Split(SEPARATOR);
            if (fields.Length < MIN_NUM_BAND_RECORD_FIELDS)
            {
                throw new ApplicationException("Not enough columns in Q-RAI band record: " + bandRecord);
            }
            // Parsed with the current culture, unlike the m/z and energy fields, which always use
            // the invariant culture.
            int tsIdx1Based = int.Parse(fields[0]);
            bool enabled = bool.Parse(fields[1]);
            // The band covers mzStart to mzStart + mzWidth, e.g. start 100 and width 25 give 100
            // to 125.
            double mzStart = double.Parse(fields[2], CultureInfo.InvariantCulture);
            double mzWidth = double.Parse(fields[3], CultureInfo.InvariantCulture);
            // Zero doubles as "no collision energy"; see QRAI_Band.HasCollisionEnergy.
            double collisionEnergy = 0;
            // For backward compatibility collision energy field is optional.
            if (fields.Length > 4)
            {
                try
                {
                    collisionEnergy = double.Parse(fields[4], CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    // An unparsable energy is treated as 0 rather than failing the record; a
                    // non-numeric string fails the same way.
                    collisionEnergy = 0;
                }

                // Distinct values are kept in file order; exact double equality decides what
                // counts as a duplicate.
                if (!_collisionEnergies.Contains(collisionEnergy))
                {
                    _collisionEnergies.Add(collisionEnergy);
                }

            }
            return new QRAI_Band(tsIdx1Based, mzStart, mzWidth, collisionEnergy, enabled);
        }

        /// <summary>
        /// Each band is kept in the flat list and also grouped under its 1-based time segment index
        /// for lookup.
        /// </summary>
        private void AddBand(QRAI_Band band)
        {
            _bandList.Add(band);
            List<QRAI_Band> bandsForTimeSeg;
            if (!_bandsByTimeSegmentIndex.TryGetValue(band.TimeSegmentIndex1Based, out bandsForTimeSeg))
            {
                bandsForTimeSeg = new List<QRAI_Band>();
                _bandsByTimeSegmentIndex.Add(band.TimeSegmentIndex1Based, bandsForTimeSeg);
            }
            bandsForTimeSeg.Add(band);
        }

        /// <summary>
        /// Test if a sample has Q-RAI bands.
        /// </summary>
        /// <param name="sampleDirPath">Path to the sample directory.</param>
        /// <returns>
        /// True if sample has Q-RAI bands (will return true if Q-RAI bands are disabled).
        /// </returns>
        public static bool BandInfoPresentInSample(string sampleDirPath)
        {
            return File.Exists(GetBandFilePath(sampleDirPath));
        }

        /// <summary>
        /// Only builds the path; it does not check that the file exists.
        /// </summary>
        public static string GetBandFilePath(string sampleDirPath)
        {
            return Path.Combine(sampleDirPath, "AcqData", QRAI_BAND_FILE);
        }


        /// <summary>
        /// Reads the list of Q-RAI bands in the given sample and returns a data structure containing
        /// band information.
        /// </summary>
        /// <param name="sampleDirPath">The sample directory.</param>
        /// <returns>A QRAI_BandInfo containing a list of Q-RAI bands and collision energies, or null if the sample has no band file.</returns>
        public static QRAI_BandInfo Read(IStreamProvider streamProvider, string sampleDirPath)
        {
            return Read(sampleDirPath);
        }

        public static QRAI_BandInfo Read(string sampleDirPath)
        {
            // Get band file path.
            string bandFilePath = GetBandFilePath(sampleDirPath);
            if (File.Exists(bandFilePath))
            {
                return new QRAI_BandInfo(bandFilePath);
            }
            return null;
        }

        public int BandCount
        {
            get
            {
                return _bandList.Count;
            }
        }

        /// <summary>
        /// Holds only energies from records that have a fifth column, so it can be empty even when
        /// BandCount is not zero.
        /// </summary>
        public List<double> CollisionEnergies
        {
            get { return _collisionEnergies; }
        }

        /// <summary>
        /// Returns the live stored list when the segment has bands, so changes made by the caller
        /// alter this object; an unknown index gives a new empty list.
        /// </summary>
        public List<QRAI_Band> GetBandsForTimeSegment(int timeSegmentIndex1Based)
        {
            List<QRAI_Band> bandsForTimeSeg;
            if (_bandsByTimeSegmentIndex.TryGetValue(timeSegmentIndex1Based, out bandsForTimeSeg))
            {
                return bandsForTimeSeg;
            }
            return new List<QRAI_Band>();
        }

        /// <summary>
        /// Returns the list of bands in the given time segment that contain the given m/z
        /// </summary>
        /// <param name="timeSegmentIndex">The time segment index.</param>
        /// <param name="mz">The m/z.</param>
        /// <returns>The list of bands in the given time segment that contain the given m/z.</returns>
        public List<QRAI_Band> GetContainingBands(int timeSegmentIndex, double mz)
        {
            List<QRAI_Band> bandsForTimeSeg = GetBandsForTimeSegment(timeSegmentIndex);
            List<QRAI_Band> res = new List<QRAI_Band>();
            foreach (QRAI_Band band in bandsForTimeSeg)
            {
                if (band.MzRange.Contains(mz))
                {
                    res.Add(band);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the list of bands in the given time segment that contain the given m/z
        /// and have a collision energy that matches the given value.
        /// </summary>
        /// <param name="timeSegmentIndex">The time segment index.</param>
        /// <param name="mz">The m/z.</param>
        /// <param name="collisionEnergy">The collision energy.</param>
        /// <returns>The list of bands.</returns>
        public List<QRAI_Band> GetContainingBands(int timeSegmentIndex, double mz, double collisionEnergy)
        {
            List<QRAI_Band> bandsForTimeSeg = GetBandsForTimeSegment(timeSegmentIndex);
            List<QRAI_Band> res = new List<QRAI_Band>();
            foreach (QRAI_Band band in bandsForTimeSeg)
            {
                // Exact double comparison, so the energy must equal the parsed file value bit for
                // bit.
                if (band.MzRange.Contains(mz) && band.CollisionEnergy == collisionEnergy)
                {
                    res.Add(band);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the band in the given time segment that contains the given m/z
        /// and whose center is the closest to the given m/z.
        /// </summary>
        /// <param name="timeSegmentIndex">The time segment index.</param>
        /// <param name="mz">The m/z.</param>
        /// <returns>The band.</returns>
        public QRAI_Band GetNearestContainingBand(int timeSegmentIndex, double mz)
        {
            List<QRAI_Band> bandList = GetContainingBands(timeSegmentIndex, mz);
            double minDistance = double.MaxValue;
            QRAI_Band nearestBand = null;
            foreach (QRAI_Band band in bandList)
            {
                double distance = Math.Abs(band.MzRange.Center - mz);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearestBand = band;
                }
            }
            return nearestBand;
        }

        /// <summary>
        /// Returns the band in the given time segment that contains the given m/z,
        /// has a collision energy that matches the given value and whose
        /// center is the closest to the given m/z.
        /// </summary>
        /// <param name="timeSegmentIndex">The time segment index.</param>
        /// <param name="mz">The m/z.</param>
        /// <param name="collisionEnergy">The collision energy.</param>
        /// <returns>The band.</returns>
        public QRAI_Band GetNearestContainingBand(int timeSegmentIndex, double mz, double collisionEnergy)
        {
            List<QRAI_Band> bandList = GetContainingBands(timeSegmentIndex, mz, collisionEnergy);
            double minDistance = double.MaxValue;
            QRAI_Band nearestBand = null;
            foreach (QRAI_Band band in bandList)
            {
                double distance = Math.Abs(band.MzRange.Center - mz);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearestBand = band;
                }
            }
            return nearestBand;
        }
    }
}
