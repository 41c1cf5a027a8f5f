/*
 * Keeps a mutable list of peaks in an ArrayList and exposes it as an OrderedXY series, an
 * ISpectrum and an enumerable. A flag records whether the list is known to be sorted by location,
 * and every adding method clears it. Sort, GetX, GetY, LocationSpan, GetImage,
 * CalculateSummmedHeight and GetDifference sort on demand before relying on location order.
 * GetImage adds peak heights into bins whose boundaries must first be given with SetBins.
 * GetDifference walks two location-sorted lists together to find the peaks of this list that the
 * other does not hold.
 */
extern alias msutils;
using System;
using System.Collections;
using System.Collections.Generic;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{
    public class PeakList : OrderedXY, ISpectrum, IEnumerable
    {
        #region Internal classes

        /// <summary>
        /// Chooses the key that Comparer sorts on: Location or Height.
        /// </summary>
        public enum SortingType { ByLocation, ByIntensity };

        /// <summary>
        /// Walks the shared ArrayList by index; pos starts at -1 so the first MoveNext lands on
        /// element 0, and reading Current before that or past the end makes the ArrayList indexer
        /// throw.
        /// </summary>
        private class PeakListEnumerator : IEnumerator
        {
            private ArrayList _pklist;
            int pos = -1;

            public PeakListEnumerator(ArrayList pklist)
            {
                _pklist = pklist;
            }

            public object Current
            {
                get
                {
                    return _pklist[pos];
                }
            }

            public bool MoveNext()
            {
                pos++;
                return (pos < _pklist.Count);
            }

            public void Reset()
            {
                pos = -1;
            }
        }
       

        /// <summary>
        /// Compare two Peaks
        /// </summary>
        public class Comparer : IComparer, IComparer<Peak>
        {
            private SortingType _type;
            public Comparer(SortingType type)
            {
                _type = type;
            }

            /// <summary>
            /// Compare two Peaks
            /// </summary>
            public int Compare(object o1, object o2)
            {
                Peak p1 = (Peak)o1;
                Peak p2 = (Peak)o2;
                return Compare(p1, p2);
            }

            /// <summary>
            /// Returns 0 at once when p1 == p2; otherwise it orders ascending by the chosen value,
            /// and equal values also give 0, so ArrayList.Sort leaves tied peaks in no set order.
            /// </summary>
            public int Compare(Peak p1, Peak p2)
            {
                if (p1 == p2) return 0;

                double value1 = 0;
                double value2 = 0;

                switch (_type)
                {
                    case SortingType.ByLocation:
                        value1 = p1.Location;
                        value2 = p2.Location;
                        break;
                    case SortingType.ByIntensity:
                        value1 = p1.Height;
                        value2 = p2.Height;
                        break;
                }

                int result = 0;
                if (value1 < value2) result = -1;
                else if (value1 > value2) result = 1;

                return result;
            }
        }

        #endregion

        #region Base class overrides

        /// <summary>
        /// Each call sorts by location first, so index counts in location order; Sort returns at
        /// once while the list is marked sorted, so only the first call after a change pays for
        /// sorting.
        /// </summary>
        public override double GetX(int index)
        {
            Sort(SortingType.ByLocation);
            return this[index].Location;
        }

        public override float GetY(int index)
        {
            Sort(SortingType.ByLocation);
            return this[index].Height;
        }

        public override int Length
        {
            get
            {
                return _peaks.Count;
            }
        }
        #endregion

        #region ISpectrum Members

        public float RT
        {
            get
            {
                return _rt;
            }
            set
            {
                _rt = value;
            }
        }

        public int SignalCount
        {
            get
            {
                return _peaks.Count;
            }
        }

        #endregion

        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        { 
            // The enumerator reads the live ArrayList held by this list, not a copy.
            return new PeakListEnumerator(_peaks);
        }
        #endregion

        #region Members

        /// <summary>
        /// Also handed out by the Peaks property; changes made through that reference leave
        /// _sortedByLocation as it was.
        /// </summary>
        protected ArrayList _peaks;
        /// <summary>
        /// True only after a location sort with no add since; Sort uses it to skip re-sorting.
        /// </summary>
        private bool _sortedByLocation;

        /// <summary>
        /// Bin boundaries given by SetBins and read by FindBin; entry i is the start of bin i.
        /// </summary>
        private float[] _binStarts;
        private float _rt;

        private TOFCalib _calib;
        
        #endregion

        #region Construction

        /// <summary>
        /// The base library's peak list (as its isotope pattern calculators hand it out) as a peak list of the MFE.
        /// </summary>
        public static implicit operator PeakList(msutils::BasicTypes.PeakList other)
        {
            PeakList result = new PeakList();
            foreach (msutils::BasicTypes.Peak p in other)
            {
                // Location is passed for both of Peak2D's first two arguments, and the quality
                // code is narrowed through byte before becoming a Peak.Tag.
                result.Add(new Peak2D(p.Location, p.Location, p.Height, (Peak.Tag)(byte)p.QualityCode));
            }
            return result;
        }

        public PeakList()
        {
            _peaks = new ArrayList();
        }

        public PeakList(int size, float rt)
        {
            _peaks = new ArrayList(size);
            _rt = rt;
        }

        /// <summary>
        /// Creates a PeakList from a list of peaks
        /// </summary>
        /// <param name="peaks"></param>
        public PeakList(IList<SpectralPeak> peaks)
        {
            _peaks = new ArrayList();
            int length = peaks.Count;
            for (int i = 0; i < length; i++)
            {
                double mz = peaks[i].CentroidMZ;
                // Same conversion as the implicit operator, with the centroid m/z in both location
                // arguments and a tag of 0.
                Peak2D peak = new Peak2D(mz, mz, peaks[i].Height, 0);
                this.Add(peak);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Keeps the array reference as given; it must be set before GetImage, because FindBin
        /// reads it.
        /// </summary>
        public void SetBins(float[] binStarts)
        {
            _binStarts = binStarts;
        }

        public ArrayList Peaks
        {
            get
            {
                return _peaks;
            }
        }

        public PeakList(ICollection<Peak3D> peaks)
        {
            //compute average rt
            float frtSum = 0;
            float fmzSum = 0;
            foreach (Peak3D p3d in peaks)
            {
                // Weight RT by height of peak
                float fmz = (float)p3d.Abundance;
                // RT becomes the abundance-weighted mean: abundances 1 and 3 at RT 2.0 and 4.0
                // give (2 + 12) / 4 = 3.5.
                frtSum += fmz * p3d.RT;
                fmzSum += fmz;
            }

            _peaks = new ArrayList(peaks.Count);
            _rt = frtSum / fmzSum;
            // Peaks are stored in collection order without sorting; _sortedByLocation starts
            // false, so the first location-based call sorts them.
            foreach (Peak3D p3d in peaks)
            {
                _peaks.Add(p3d);
            }
        }

        /// <summary>
        /// Returns the span of the locations of the peaks.
        /// </summary>
        public double LocationSpan
        {
            get
            {
                if (this.Length == 0) return 0;
                // Once sorted, the first and last entries hold the smallest and largest locations.
                Sort(PeakList.SortingType.ByLocation);
                return ((Peak)_peaks[this.Length - 1]).Location - ((Peak)_peaks[0]).Location;
            }
        }

        public TOFCalib Calib
        {
            get
            {
                return _calib;
            }
            set
            {
                _calib = value;
            }
        }

        public Peak this[int i]
        {
            get
            {
                return (Peak)_peaks[i];
            }
        }

        public void Sort(SortingType type)
        {
            // A ByIntensity sort clears the flag, so a later ByLocation request sorts again, while
            // a ByLocation request on an already sorted list does no work.
            if ((type == SortingType.ByLocation) && (_sortedByLocation))
            {
                return;
            }

            _peaks.Sort(new Comparer(type));

            _sortedByLocation = (type == SortingType.ByLocation);

        }

        public void Add(Peak p)
        {
            // Clearing the flag makes the next location-based call re-sort instead of trusting the
            // old order.
            _sortedByLocation = false;

            _peaks.Add(p);
        }

        public void AddRange(IList peaks)
        {
            _sortedByLocation = false;

            _peaks.AddRange(peaks);
        }

        public void Add(PeakList peaks)
        {
            _sortedByLocation = false;

            foreach (Peak p in peaks)
            {
                _peaks.Add(p);
            }
        }


        public void KeepRange(int startIndex, int count)
        {
            // A contiguous slice of a sorted list stays sorted, so the flag keeps its value; a
            // start or count outside the list makes GetRange throw.
            _peaks = _peaks.GetRange(startIndex, count);
        }

        public float MaxHeight
        {
            get
            {
                // Starting from 0 means an empty list, or one with only negative heights, reports
                // 0.
                float max = 0.0F;
                foreach (Peak pk in _peaks)
                {
                    float h = pk.Height;
                    max = (max >= h) ? max : h;
                }
                return max;
            }
        }

        public void TrimToSize()
        {
            _peaks.TrimToSize();
        }

        /// <summary>
        /// Sums peak intensities in the bins in the specified range to produce an image.
        /// </summary>
        /// <param name="binRange">Starting and ending bins, inclusive.</param>
        /// <returns>Image</returns>
        public float[] GetImage(RangeInt binRange)
        {
            float[] image = new float[binRange.Span];

            // Location order lets each FindBin call resume from the previous peak's bin instead of
            // from bin 0.
            Sort(SortingType.ByLocation);
            int searchStartBin = 0;

            foreach (Peak pk in _peaks)
            {
                searchStartBin = FindBin(pk.Location, searchStartBin);
                // Peaks that land below binRange.Min are skipped, and the first peak above
                // binRange.Max ends the loop, since every later peak lies at an equal or higher
                // location.
                if (searchStartBin >= binRange.Min)
                {
                    if (searchStartBin > binRange.Max) break;
                    image[searchStartBin - binRange.Min] += pk.Height;
                }
            }

            return image;
        }


        public float SummedHeight
        {
            get
            {
                return SummedIntensity;
            }
        }

        public float CalculateSummmedHeight(RangeDouble xRange, ref int searchStartSignalIndex)
        {
            // Sorts first, then delegates to the base class's SumIntensity, passing
            // searchStartSignalIndex through by ref.
            Sort(SortingType.ByLocation);
            return SumIntensity(xRange, ref searchStartSignalIndex);
        }

        public void Remove(Peak pk)
        {
            // ArrayList.Remove drops only the first matching element and keeps the order of the
            // rest, so the sorted flag stays valid.
            _peaks.Remove(pk);
        }

        /// <summary>
        /// Returns a PeakList containing peaks from this list 
        /// that do not appear in the indicated sublist.
        /// </summary>
        public PeakList GetDifference(PeakList subList)
        {
            this.Sort(SortingType.ByLocation);
            subList.Sort(SortingType.ByLocation);
            // Both lists are sorted so one forward pass suffices; this index only moves ahead
            // across the calls to FindPeak, which matches peaks with ==.
            int searchStartSignalIndex = 0;
            PeakList difference = new PeakList();
            foreach (Peak pk in _peaks)
            {
                // A negative index means pk was not found in subList, so it goes into the
                // difference.
                if (FindPeak(subList, pk, ref searchStartSignalIndex) < 0)
                {
                    difference.Add(pk);
                }
            }
            return difference;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Scans forward from searchStart for the same peak reference. The scan stops early once a
        /// location passes the target, which relies on both lists being sorted. searchStart
        /// advances past peaks located before the target so the next call resumes there.
        /// </summary>
        private static int FindPeak(PeakList peaks, Peak peak, ref int searchStart)
        {
            int numPeaks = peaks.Length;
            int index = -1;
            double loc = peak.Location;
            int nextStart = searchStart;
            for (int i = searchStart; i < numPeaks; i++)
            {
                Peak p = peaks[i];
                // Only peaks strictly before loc advance nextStart, so peaks that share the
                // target's location stay in range for the next search; -1 is returned when no
                // match is met.
                if (p.Location < loc) nextStart = i + 1;
                if (p == peak)
                {
                    index = i;
                    break;
                }
                if (p.Location > loc)
                {
                    break;
                }
            }
            searchStart = nextStart;
            return index;
        }

        /// <summary>
        /// Returns the first bin from startBin whose next boundary is at or above loc. With
        /// binStarts {0, 10, 20, 30}, loc 15 stops at bin 1 because 20 &gt;= 15, and loc 25 matches
        /// nothing in bins 0 to 1, so it falls back to bin 2 (lastBin - 1).
        /// </summary>
        private int FindBin(double loc, int startBin)
        {
            int lastBin = _binStarts.Length - 1;
            int bin = lastBin - 1;
            for (int ibin = startBin; ibin < lastBin - 1; ibin++)
            {
                if (_binStarts[ibin + 1] >= loc)
                {
                    bin = ibin;
                    break;
                }
            }
            return bin;
        }

        #endregion
    }
}
