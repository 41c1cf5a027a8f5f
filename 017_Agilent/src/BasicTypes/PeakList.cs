using System;
using System.Collections;
using System.Collections.Generic;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
  /// <summary>
  /// Several members sort the shared list in place by location, so index order changes after those
  /// calls.
  /// </summary>
  public class PeakList : OrderedXY, ISpectrum, IEnumerable
  {
    public enum SortingType
    {
      ByLocation, ByIntensity
    };
    public PeakList()
    {
      m_peaks = new ArrayList();
    } 

    public PeakList(int size, float rt)
    {
      m_peaks = new ArrayList(size);
      _rt = rt;
    }

    public PeakList(IList<Agilent.MassSpectrometry.DataAnalysis.SpectralPeak> peaks)
    {
      m_peaks = new ArrayList();
      for (int i = 0, iCount = peaks.Count; i < iCount; i++)
      {
        double mz = peaks[i].CentroidMZ;
        // The centroid m/z is used as both the location and the alternative location.
        Peak2D p = new Peak2D(mz, mz, (float)peaks[i].Height, Peak.Tag.Normal);
        Add(p);
      }
    }

    public ArrayList Peaks
    {
      get { return m_peaks; }
    }

    public void SetBins(float[] binStarts)
    {
      _binStarts = binStarts;
    }

    /// <summary>
    /// PeakList's MZ span. This is typically used as a nornalization parameter. In addition, 
    /// the method Sort() is invoked internally for sorting like below:
    /// m_peaks.Sort(new PeakSortOrderByLocation());
    /// </summary>
    public double LocationSpan
    {
      get
      {
        if (Length == 0)
          return 0;

        // Sorts the shared list in place as a side effect.
        Sort(SortingType.ByLocation);

        return ((Peak)m_peaks[Length - 1]).Location - ((Peak)m_peaks[0]).Location;
      }
    }

    public TOFCalib Calib
    {
      get { return _calib; }
      set { _calib = value; }
    }

    #region OrderedXY functions

    public override double GetX(int index)
    {
      // Sorting on every access is cheap because the sorted-by-location flag makes repeat calls
      // return at once.
      Sort(SortingType.ByLocation);
      return ((Peak)m_peaks[index]).Location;
    }

    public override float GetY(int index)
    {
      Sort(SortingType.ByLocation);
      return ((Peak)m_peaks[index]).Height;
    }

    /// <summary>
    /// Access to peak by index.
    /// </summary>
    /// <param name="i">index</param>
    /// <returns>peak at location</returns>
    public Peak this[int i]
    {
      get { return (Peak) m_peaks[i]; }
    }
    /// <summary>
    /// The number of points in this instance that is needed to display the profile.
    /// </summary>
    public override int Length
    {
      get { return m_peaks.Count; }
    }

    #endregion //OrderedXY functions

    public void Sort(SortingType type)
    {
      // Only location order is cached. A request to sort by intensity always re-sorts, and
      // afterwards the flag is cleared.
      if (type == SortingType.ByLocation && _sortedByLocation)
        return;
      m_peaks.Sort(new Comparer(type));
      _sortedByLocation = type == SortingType.ByLocation;
    }

    /// <summary>
    /// Retention time.
    /// </summary>
    public float RT
    {
      get { return _rt; }
      set { _rt = value; }
    }
    /// <summary>
    /// Count of signals (measure of centers) in the PeakList
    /// </summary>
    public int SignalCount
    {
      get { return m_peaks.Count; }
    }

    /// <summary>
    /// Returns enumerator to PeakList
    /// </summary>
    /// <returns>Instance of PeakListEnumerator</returns>
    public IEnumerator GetEnumerator()
    {
      return new PeakListEnumerator(m_peaks);
    }
    #region Enumerator inner class

    /// <summary>
    /// Enumerator over the peaks of a peak list
    /// </summary>
    class PeakListEnumerator : IEnumerator
    {
      readonly ArrayList _pklist;
      /// <summary>
      /// Starts before the first element, as IEnumerator requires. The enumerator reads the live
      /// list, so changing the list while enumerating is not detected.
      /// </summary>
      int pos = -1;
      /// <summary>
      /// constructor
      /// </summary>
      /// <param name="pklist">Target PeakList</param>
      public PeakListEnumerator(ArrayList pklist)
      {
        _pklist = pklist;
      }
      /// <summary>
      /// Current peak
      /// </summary>
      public object Current
      {
        get
        {
          return _pklist[pos];
        }
      }
      /// <summary>
      /// Moves position to next peak.
      /// </summary>
      /// <returns>Returns true when there is another element in the collection.</returns>
      public bool MoveNext()
      {
        pos++;
        return (pos < _pklist.Count);
      }
      /// <summary>
      /// Resets the position. 
      /// </summary>
      public void Reset()
      {
        pos = -1;
      }
    }
    #endregion //Enumerator inner class

    /// <summary>
    /// Appends peak item.
    /// </summary>
    /// <param name="p">Peak item</param>
    public void Add(Peak p)
    {
      // Any addition may break location order, so the cached flag is cleared.
      _sortedByLocation = false;
      m_peaks.Add(p);
    }

    public void AddRange(IList peaks)
    {
      _sortedByLocation = false;
      m_peaks.AddRange(peaks);
    }

    public void Add(PeakList peaks)
    {
      _sortedByLocation = false;
      foreach (Peak p in peaks)
      {
        m_peaks.Add(p);
      }
    }

    public void KeepRange(int startIndex, int count)
    {
      // Keeps the current order of the elements and leaves the sorted flag as it was.
      m_peaks = m_peaks.GetRange(startIndex, count);
    }

    public float MaxHeight
    {
      get
      {
        // Starts at 0, so an empty list, or one with only negative heights, returns 0.
        float maxH = 0;
        foreach (object item in m_peaks)
        {
          float h = ((Peak)item).Height;
          maxH = (maxH >= h) ? maxH : h;
        }
        return maxH;
      }
    }
    /// <summary>
    /// Sets the capacity to the actual number of items.
    /// </summary>
    public void TrimToSize()
    {
      m_peaks.TrimToSize();
    }

    /// <summary>
    /// Creates an image.
    /// </summary>
    /// <param name="binRange">Range of bins.</param>
    /// <returns></returns>
    public float[] GetImage(RangeInt binRange)
    {
      // Needs SetBins first. Peaks are visited in rising location order, so the bin search can
      // resume from the last bin found instead of starting over.
      var image = new float[binRange.Span];
      Sort(SortingType.ByLocation);
      int found = 0;
      foreach (Peak pk in m_peaks)
      {
        // FindBin falls back to the second-to-last bin, so peaks beyond the last bin boundary pile
        // up there unless the range stops first.
        found = FindBin(pk.Location, found);
        if (found >= binRange.Min)
        {
          if (found > binRange.Max)
            break;
          image[found - binRange.Min] += pk.Height;
        }
      }
      return image;
    }
    /// <summary>
    /// Summed height
    /// </summary>
    public float SummedHeight
    {
      // SummedIntensity is cached after its first use, so later additions to the list are not
      // reflected.
      get
      {
        return SummedIntensity;
      }
    }
    /// <summary>
    ///  SummedHeight
    /// </summary>
    /// <param name="xRange"> in_xRange </param>
    /// <param name="searchStartSignalIndex">Index where the search starts.</param>
    /// <returns> Summed height</returns>
    public float CalculateSummmedHeight(RangeDouble xRange, ref int searchStartSignalIndex)
    {
      Sort(SortingType.ByLocation);
      return SumIntensity(xRange, ref searchStartSignalIndex);
    }

    #region Set operation

    /// <summary>
    /// Returns difference of two PeakLists.
    /// </summary>
    /// <param name="subList">Peaks to leave out.</param>
    /// <returns></returns>
    public PeakList GetDifference(PeakList subList)
    {
      // Both lists must be sorted by location for the forward-only search cursor in FindPeak.
      Sort(SortingType.ByLocation); //internal call
      subList.Sort(SortingType.ByLocation);
      int searchStart = 0;
      PeakList diffPl = new PeakList();
      foreach (Peak pk in m_peaks)
      {
        // Peaks are matched by reference, not by location; equal-valued copies still count as
        // different.
        int found = FindPeak(subList, pk, ref searchStart);
        if (found < 0)
          diffPl.Add(pk);
      }
      return diffPl;
    }

    static int FindPeak(PeakList peaks, Peak peak, ref int searchStart)
    {
      int count = peaks.Length;
      int index = -1;
      double location = peak.Location;
      int subsearch = searchStart;
      // Scanning stops at a match or at the first peak whose location is past the target. Later
      // searches restart after the peaks located before the target, because the outer loop moves
      // forward in location; peaks at the same location stay for the next search.
      for (int i = searchStart; i < count; i++)
      {
        Peak currPeak = peaks[i];
        if (currPeak.Location < location) subsearch = i + 1;
        if (currPeak == peak)
        {
          index = i;
          break;
        }
        else if (currPeak.Location > location)
        {
          break;
        }
      }
      searchStart = subsearch;
      return index;
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Returns i where _binStarts[i+1] &gt;= loc, so peaks at a bin start go into the preceding
    /// bin. Example: starts {0,10,20,30} with loc 10 gives bin 0.
    /// </summary>
    int FindBin(double loc, int startBin)
    {
      int iLast = _binStarts.Length - 1;
      int bin = iLast - 1;
      for (int i = startBin; i < iLast - 1; i++)
      {
        if (_binStarts[i + 1] >= loc)
        {
          bin = i;
          break;
        }
      }
      return bin;
    }

    #endregion //private methods

    #region Comparer

    /// <summary>
    /// Comparer for a peak based by its mz value or intensity
    /// </summary>
    public class Comparer : IComparer, IComparer<Peak>
    {
      private readonly SortingType _type;
      public Comparer(SortingType type)
      {
        _type = type;
      }
      public int Compare(object o1, object o2)
      {
        Peak p1 = (Peak)o1;
        Peak p2 = (Peak)o2;
        return Compare(p1, p2);
      }
      #region IComparer<Peak> Members

      public int Compare(Peak p1, Peak p2)
      {
        // The reference check comes first so a peak always compares equal to itself. NaN values
        // also compare as 0.
        if (p1 == p2) return 0;
        double pk1 = 0, pk2 = 0;
        switch (_type)
        {
          case SortingType.ByLocation:
            pk1 = p1.Location;
            pk2 = p2.Location;
            break;
          case SortingType.ByIntensity:
            pk1 = p1.Height;
            pk2 = p2.Height;
            break;
          default:
            break;
        }
        int result = 0;
        if (pk1 < pk2)
          result = -1;
        else if (pk1 > pk2)
          result = 1;
        return result;
      }
      #endregion
    }

    #endregion

    #region Data members
    protected ArrayList m_peaks;
    private bool _sortedByLocation = false;
    // Fields for bins
    float[] _binStarts;
    /// <summary>Retention time in minutes.
    ///  
    /// This is not always available.
    /// </summary>
    float _rt;
    private TOFCalib _calib;
    #endregion

    #region Removal

    /// <summary>
    /// Removes the specified item
    /// </summary>
    /// <param name="pk">item to remove</param>
    public void Remove(Peak pk)
    {
      // Does not clear the sorted flag; removing an element cannot break the order.
      m_peaks.Remove(pk);
    }

    #endregion
  }
}
