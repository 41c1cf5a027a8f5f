/*
 * Estimates a baseline under a trace by shooting straight segments from one low anchor point to
 * the next. A forward pass starts from the first point and a reverse pass from the last, and the
 * two are combined by taking the lower value at each point. Each pass starts at the lowest point
 * within one shooting length of its end, hops from anchor to anchor, and finishes with shrinking
 * hops down to the lowest remaining point. The IFunction objects give the shooting length per
 * index. The rise limit m_maxYChangePerShot is set only by the forward pass and is also used by
 * the reverse pass, so the forward pass must run first.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
  public class BaselineFinder
  {
    /// <summary>
    /// Extra search distance, in multiples of the shooting length, allowed when a segment would
    /// climb too steeply.
    /// </summary>
    private const float SearchExtention = 1f;

    protected IFunction _shootingLengthForward;
    protected IFunction _shootingLengthBackward;

    /// <summary>
    /// Largest rise a segment may take over one shot before its search is extended. It is
    /// recomputed at the start of each forward pass as 40% of the trace's range and is
    /// float.MaxValue until then.
    /// </summary>
    private float m_maxYChangePerShot = float.MaxValue;

    public BaselineFinder(IFunction shootingLengthForward, IFunction shootingLengthBackward)
    {
      _shootingLengthForward = shootingLengthForward;
      _shootingLengthBackward = shootingLengthBackward;
    }

    /// <summary>
    /// The two passes can cut differently across peaks; keeping the pointwise minimum means neither
    /// pass can lift the baseline above the other.
    /// </summary>
    public virtual float[] DetermineBaseline(float[] data) 
    {
      float[] baseLine1 = MeasureBaselineShooting(data);
      float[] baseLine2 = MeasureBaselineShootingReverse(data);

      int arrayLength = baseLine1.Length;
      float[] outputBaseline = new float[arrayLength];
      for (int i = 0; i < arrayLength; ++i)
      {
        if ((baseLine1[i] <= baseLine2[i]))
        {
          outputBaseline[i] = baseLine1[i];
        }
        else
        {
          outputBaseline[i] = baseLine2[i];
        }
      }            
      return outputBaseline;
    }

    /// <summary>
    /// Halves the function value and rounds it, with a floor of 1 so every hop advances. For
    /// example, Y = 15 gives (int)(0.5 + 7.5) = 8 points, and Y = 1 gives 1.
    /// </summary>
    private int ShootingLength(int pix, bool isForward)
    {
        double shootingLength = isForward ? _shootingLengthForward.Y(pix) : _shootingLengthBackward.Y(pix);
        int result = (int)(0.5 + 0.5 * shootingLength);
        if (result <= 1)
            return 1;
        else
            return result;
    }

    private float[] MeasureBaselineShooting(float[] trace)
    {  
      int iStart = 0;
      int iEnd = trace.Length - 1;
      int iAnchorPnt = 0;
      int size = trace.Length;
      float[] baseline = new float[size];

      float low = trace[0];
      float max = low;
      foreach (float y in trace)
      {
        float val = (float)y;
        low = (low <= val) ? low : val;
        max = (max >= val) ? max : val;
      }
      // This must be set before any region is measured, because both region methods compare rises
      // against it; for example, a trace spanning 2 to 12 allows a rise of 4.
      m_maxYChangePerShot = (max - low) * 0.4f;

      int steepness = ShootingLength(iAnchorPnt,true);
      int iSearchSegEnd = iAnchorPnt + steepness;
      iSearchSegEnd = (iSearchSegEnd <= iEnd) ? iSearchSegEnd : iEnd;            
      int minPnt = iAnchorPnt;
      float minY = trace[iAnchorPnt];
      // The first anchor is the lowest point of the first shooting window. Points before it get
      // that flat level, since no segment is shot into them.
      for (int i = iAnchorPnt; i <= iSearchSegEnd; ++i)
      {
        if (minY > trace[i])
        {
          minY = trace[i];
          minPnt = i;
        }
      }

      for (int i = iAnchorPnt; i < minPnt; ++i)
      {
        baseline[(i - iStart)] = minY;
      }
      steepness = ShootingLength(minPnt,true);
      // Each hop returns a later index, so this loop ends once a full shot would pass the last
      // point.
      while (minPnt + steepness <= iEnd)
      {            
        minPnt = MeasureBaselineAtRegion(trace, minPnt, steepness, baseline);

        steepness = ShootingLength(minPnt, true); // adjust the segment size in case the instrument has been ramping
      }
      // Finishes the tail by finding the first lowest point after the last anchor and shooting
      // with a length that exactly reaches it. That point is no higher than any anchor before it,
      // so the extended search never fires, each hop lands at or before it, and the shrinking
      // length reaches zero.
      int maxPnt = minPnt;
      minY = trace[maxPnt];
      for (int i=(maxPnt+1); i <= iEnd; ++i)
      {
        if (minY > trace[i])
        {
          minY = trace[i];
          maxPnt = i;
        }
      }            
      steepness = maxPnt - minPnt;            
      while (steepness > 0)
      {
        minPnt = MeasureBaselineAtRegion(trace, minPnt, steepness, baseline);
        steepness = maxPnt - minPnt;
      }            
      // Points from the tail minimum to the end are held flat at its level.
      for (int i = maxPnt; i <= iEnd; ++i)
      {
        baseline[(i - iStart)] = minY;
      }
      
      return baseline;
    }
    /// <summary>
    /// Mirror image of the forward pass, walking from the last point toward index 0 with the
    /// backward shooting function. It does not recompute m_maxYChangePerShot and uses whatever the
    /// preceding forward pass set.
    /// </summary>
    private float[] MeasureBaselineShootingReverse(float[] trace)
    {
      int iStart = 0;
      // Here iEnd is the array length and only sizes the baseline; the walk is bounded below by
      // iStart.
      int iEnd = trace.Length - iStart;
      int iAnchorPnt = trace.Length - 1;
      float[] baseline = new float[iEnd];

      int steepness = ShootingLength(iAnchorPnt, false);
      int iSearchSegStart = iAnchorPnt - steepness;
      iSearchSegStart = (iSearchSegStart >= iStart) ? iSearchSegStart : iStart;             
      int minPnt = iAnchorPnt;
      float minY = trace[iAnchorPnt];
      for (int i=iAnchorPnt; i >= iSearchSegStart; --i)
      {
        if (minY > trace[i])
        {
          minY = trace[i];
          minPnt = i;
        }
      }            
      for (int i=iAnchorPnt; i > minPnt; --i)
      {
        baseline[(i - iStart)] = minY;
      }
      
      steepness = ShootingLength(minPnt,false);
      while (minPnt-steepness >= iStart)
      {
        minPnt = MeasureBaselineAtRegionReverse(trace, minPnt, steepness, baseline);
        steepness = ShootingLength(minPnt, false);// adjust the segment size in case the instrument has been ramping
      }
      int maxPnt = minPnt;
      minY = trace[maxPnt];
      for (int i = (maxPnt - 1); i >= iStart; --i)
      {
        if (minY > trace[i])
        {
          minY = trace[i];
          maxPnt = i;
        }
      }            
      steepness = minPnt - maxPnt;
      while (steepness > 0)
      {
        minPnt = MeasureBaselineAtRegionReverse(trace, minPnt, steepness,baseline);
        steepness = minPnt - maxPnt;
      }            
      for (int i = maxPnt; i >= iStart; --i)
      {
        baseline[(i - iStart)] = minY;
      }
      return baseline;
    }
    
    /// <summary>
    /// Shoots one segment forward from the anchor. Among the next iShootingLength points it picks
    /// the one reached with the lowest slope, with ties going to the farther point. It then fills
    /// the baseline by linear interpolation from the anchor up to, but not including, that point,
    /// and returns its index as the next anchor. Example: anchor value 5 at index 10, length 3,
    /// values 7, 6, 8 at indices 11 to 13 give slopes 2, 0.5 and 1, so index 12 is chosen and
    /// indices 10 and 11 get 5 and 5.5. The caller must keep anchor + length inside the trace.
    /// </summary>
    private int MeasureBaselineAtRegion(float[] trace, int iAnchorPnt, int iShootingLength, float[] aBaseline)
    {
      int iStart = 0;
      double anchorLevel = trace[iAnchorPnt];
      int nextPnt = iAnchorPnt + 1;
      double lowestSlope = trace[nextPnt] - anchorLevel;

      double thisSlope;
      for (int i=(iAnchorPnt + 2); i <= iAnchorPnt + iShootingLength; ++i)
      {
        thisSlope = (trace[i] - anchorLevel) / (i - iAnchorPnt);
        if (thisSlope <= lowestSlope)
        {
          lowestSlope = thisSlope;
          nextPnt = i;
        }
      }

      // If the best point is the last one in the window and still rises more than the limit, the
      // search extends by about one more shooting length, capped at the end. The first point whose
      // rise is within the limit wins; otherwise the lowest-slope point seen, including the
      // original one, is taken.
      if ((nextPnt == iAnchorPnt + iShootingLength) && (trace[nextPnt] - anchorLevel > m_maxYChangePerShot))
      {
        int iSearchEndPnt = nextPnt + (int)(0.5f + SearchExtention * iShootingLength);                
        if (iSearchEndPnt > trace.Length - 1) iSearchEndPnt = trace.Length - 1;
        float minSlope = (float)lowestSlope;            
        int minSlopePnt = nextPnt;
        bool bFound = false;

        for (int i = nextPnt + 1; i <= iSearchEndPnt; ++i)
        {
          float delt = trace[i] - (float)anchorLevel;
          lowestSlope = delt / (i - iAnchorPnt);
          if (delt <= m_maxYChangePerShot)
          {
            nextPnt = i;
            bFound = true;
            break;
          }
          else if (lowestSlope < minSlope)
          {
            minSlope = (float)lowestSlope;
            minSlopePnt = i;
          }                    
        }

        if (!bFound)
        {
          nextPnt = minSlopePnt;
          lowestSlope = minSlope;
        }
      }

      for (int i = iAnchorPnt; i < nextPnt; ++i)
      {
        aBaseline[(i - iStart)] = (float)(anchorLevel + (i - iAnchorPnt) * lowestSlope);
      }
      return nextPnt;
    }

    /// <summary>
    /// Same as MeasureBaselineAtRegion but shooting toward lower indices, with slopes measured per
    /// point walked backwards; the anchor must be at least iShootingLength from index 0.
    /// </summary>
    private int MeasureBaselineAtRegionReverse(float[] trace, int iAnchorPnt, int iShootingLength, float[] aBaseline)
    {
      int iStart = 0;
      double anchorLevel = trace[iAnchorPnt];
      int nextPnt = iAnchorPnt - 1;
      double lowestSlope = trace[nextPnt] - anchorLevel;
      double thisSlope;
      for (int i = iAnchorPnt - 2; i >= iAnchorPnt - iShootingLength; --i)
      {
        thisSlope = (trace[i] - anchorLevel) / (iAnchorPnt - i);
        if (thisSlope <= lowestSlope)
        {
          lowestSlope = thisSlope;
          nextPnt = i;
        }
      }            
      if ((nextPnt == iAnchorPnt - iShootingLength) && (trace[nextPnt] - anchorLevel > m_maxYChangePerShot))            
      {
        int iSearchEndPnt = nextPnt - (int)(0.5f + SearchExtention * iShootingLength);
        if (iSearchEndPnt < 0) iSearchEndPnt = 0;
        float minSlope = (float)lowestSlope;
        int minSlopePnt = nextPnt;
        bool bFound = false;
        for (int i = nextPnt - 1; i >= iSearchEndPnt; --i)
        {
          float delt = trace[i] - (float)anchorLevel;
          lowestSlope = delt / (iAnchorPnt - i);
          if (delt <= m_maxYChangePerShot)
          {
            nextPnt = i;
            bFound = true;
            break;
          }
          else if (lowestSlope < minSlope)
          {
            minSlope = (float)lowestSlope;
            minSlopePnt = i;
          }                    
        }

        if (!bFound)
        {
          nextPnt = minSlopePnt;
          lowestSlope = minSlope;
        }
      }
      // Fills from the anchor down to, but not including, the returned point, which becomes the
      // next anchor.
      for (int i = iAnchorPnt; i > nextPnt; --i)
      {
        aBaseline[(i - iStart)] = (float)(anchorLevel + (iAnchorPnt - i) * lowestSlope);
      }
      return nextPnt;
    }

  }
}
