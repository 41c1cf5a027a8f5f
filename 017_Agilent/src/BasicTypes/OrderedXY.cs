using System;
using Mathematics;

namespace BasicTypes
{
  /// <summary>
  /// Base class king pair of orderd values like x and y. 
  /// </summary>
  public abstract class OrderedXY
  {
    /// <summary>
    /// Given an index, GetX() has to return a value. 
    /// </summary>
    /// <param name="index">Index used as location.</param>
    /// <returns>Location</returns>
    public abstract double GetX(int index);
    /// <summary>
    /// Given an index, GetY() has to return a value. 
    /// </summary>
    /// <param name="index">Index used as location.</param>
    /// <returns>Intensity</returns>
    public abstract float GetY(int index);
    /// <summary>
    /// Length of X and y
    /// </summary>
    public abstract int Length { get; }
    /// <summary>
    /// Default constructor
    /// </summary>
    public OrderedXY()
    {
    }
    /// <summary>
    /// Total all intensities.
    /// </summary>
    float _summedIntensity = -1;
    /// <summary>
    /// The sum is cached on first read, with -1 marking that it has not been computed, and is never
    /// reset when data changes. A true sum of 0 is cached correctly.
    /// </summary>
    public float SummedIntensity
    {
      get
      {
        if (_summedIntensity < 0)
        {
          double sum = 0;
          var limit = Length;
          for (var i = 0; i < limit; i++)
            sum += GetY(i);
          _summedIntensity = (float)sum;
        }
        return _summedIntensity;
      }
    }
    /// <summary>
    ///  Find summed intensity of all into x=range.w and x=range.w+range.span
    /// </summary>
    /// <param name="range">Range</param>
    /// <returns> intensity</returns>
    public float SumIntensity(RangeDouble range, ref int intialStartingIndex)
    {
      // Compared as floats, so bounds lose precision. An empty or inverted range throws.
      var min = (float)range.Min;
      var max = (float)range.Max;
      if (max <= min)
        throw new Exception("");

      int length = Length;
      if (length == 0)
        return 0f;
      // The caller's index is clamped into range and then updated to where the range starts, so
      // repeated queries over rising ranges can reuse it.
      if (intialStartingIndex > length - 1)
        intialStartingIndex = length - 1;
      if (intialStartingIndex < 0)
        intialStartingIndex = 0;

      int iStarting = intialStartingIndex;
      // When the hint is past min, the scan walks left to the first point below min; the start is
      // the next point after it.
      if (GetX(intialStartingIndex) > min)
      {
        iStarting = 0;
        for (var i = intialStartingIndex; i >= 0; i--)
        {
          if (GetX(i) < min)
          {
            iStarting = i + 1;
            break;
          }
        }
      }
      else if (GetX(intialStartingIndex) < min)
      {
        iStarting = length;
        for (var i = intialStartingIndex; i < length; i++)
        {
          if (GetX(i) > min)
          {
            if (i == 0)
            {
              iStarting = 0;
              break;
            }
            // Points equal to min are included: when the preceding point sits exactly on min, the
            // start steps back to it.
            var ii = (GetX(i - 1) < min) ? i : i - 1;
            iStarting = ii;
            break;
          }
        }
      }
      intialStartingIndex = iStarting;
      double summedHeight = 0;
      // Requires rising x; stops at the first point past max. Max is inclusive.
      for (var i = iStarting; i < length; i++)
      {
        var x = GetX(i);
        if (x > max)
          break;
        summedHeight += GetY(i);
      }
      return (float)summedHeight;
    }

    #region search

    public int GetIndexLeftOf(float x)
    {
      // Returns -1 when every point is at or right of x. Throws on an empty list.
      if (GetX(0) >= x)
        return -1;
      if (GetX(Length - 1) < x)
        return Length - 1;

      int iStart = 0;
      // The last point was handled above, so the search covers indices 0 through Length-2 and
      // returns the last index whose x is below the target.
      int iEnd = Length - 2;
      int iResult = BinarySearch(iStart, iEnd, x);
      return iResult;
    }

    /// <summary>
    /// Determines which point is nearest the specified value.
    /// </summary>
    /// <param name="x"> The x value to search for.</param>
    /// <returns>The index of the element in x-Profile that is nearest to the value given.</returns>
    public int GetNearestIndex(float x)
    {
      int iResult = GetIndexLeftOf(x);
      if (iResult < 0) iResult = 0;
      if (iResult == this.Length - 1) return iResult;
      float a = (float)GetX(iResult);
      float b = (float)GetX(iResult + 1);
      // Ties go to the right-hand point.
      if (!((x - a) < (b - x)))
        iResult++;
      return iResult;
    }

    int BinarySearch(int iStart, int iEnd, float x)
    {
      int iResult = -2;
      if ((iEnd - iStart) < 2)
      {
        if (GetX(iEnd) < x)
          iResult = iEnd;
        else
          iResult = iStart;
      }
      else
      {
        int iMiddle = (iStart + iEnd) / 2;
        float m = (float)GetX(iMiddle);
        if (m < x)
          iResult = BinarySearch(iMiddle, iEnd, x);
        else if (m == x)
          iResult = iMiddle - 1;
        else
          iResult = BinarySearch(iStart, iMiddle, x);
      }
      return iResult;
    }

    #endregion

    /// <summary>
    /// Provides the min max range of the spectrum.
    /// </summary>
    public RangeDouble XRange
    {
      get
      {
        // Assumes sorted data, and throws when Length is 0.
        double a = this.GetX(0);
        double b = this.GetX(this.Length - 1);
        return new RangeDouble(a, b);
      }
    }
  }
}
