using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.BaseTOFClasses;
using Agilent.MassSpectrometry.RandomReadWrappers;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Groups isotopic peaks into clusters and assigns charge states to them.
  /// </summary>
  public class LwIsotopeGrouper
  {
    private IIsotopeGrouper m_baseGrouper;
    private IIonGroupingParameters m_parameters;
    /// <summary>
    /// Tracks whether the native grouper must be reconfigured before its next use.
    /// </summary>
    private bool m_parametersHaveChanged;

    /// <summary>
    /// Constructs a grouper with default ion grouping parameters.
    /// </summary>
    public LwIsotopeGrouper()
    {
      m_baseGrouper = null;
      m_parameters = new IonGroupingParameters();
      m_parametersHaveChanged = true;
    }

    /// <summary>
    /// Initializes the parameters
    /// </summary>
    public void SetParameters(IIonGroupingParameters parameters)
    {
      // Only the two spacing tolerances and the isotope model are compared; a change to any other
      // parameter is ignored.
      if (m_parameters.MzSpacingToleranceMDa != parameters.MzSpacingToleranceMDa ||
          m_parameters.MzSpacingTolerancePpm != parameters.MzSpacingTolerancePpm ||
          m_parameters.IsotopeModel != parameters.IsotopeModel)
      {
        m_parameters = parameters;
        m_parametersHaveChanged = true;
      }
    }

    /// <summary>
    /// Assigns charge states to peaks within the given peak list with charges in the range minZ
    /// to maxZ, using m_parameters. This routine calls the ChargeStateAssignmentWrapper; the actual algorithms used
    /// are documented there. When deisotoping, isotopic peaks are removed from the returned list and the heights of
    /// the remaining peaks are updated with the summed heights of their clusters.
    /// </summary>
    public ILwMsPeakList AssignChargeStates(ILwMsPeakList peakList, int minZ, int maxZ, bool deisotope = false)
    {
      // a little more error checking could be done here, but for now, requiring
      // guidance from the documentation, this should work:
      if (peakList.Count == 0)
      {
        // The same list instance is returned, not a copy, when the list is empty.
        return peakList;
      }
      // Only the first peak is checked; the whole list is assumed to share one x unit.
      if (!peakList[0].XIsMz)
      {
        throw new System.InvalidOperationException("Charge state assignment requires MS peaks to be in m/z units");
      }

      IIsotopeGrouper isotopeGrouper = this.GetIsotopeGrouper();

      // The minZ, maxZ and deisotope arguments reach the grouper only when the parameters have
      // changed. A later call that changes only these arguments reuses the old settings.
      if (m_parametersHaveChanged) 
      {
        // Converts mDa to Da and ppm to a fraction. For example, 2 mDa becomes 0.002 and 10 ppm
        // becomes 1e-5.
        double spacingTol = m_parameters.MzSpacingToleranceMDa / 1000.0;
        double ppmTol = m_parameters.MzSpacingTolerancePpm / 1000000.0;
        isotopeGrouper.SetParameters(m_parameters.IsotopeModel, (short)minZ, (short)maxZ, deisotope, spacingTol, ppmTol);
      }
      // The caller's list is left untouched; all changes go to the clone.
      ILwMsPeakList peaks = peakList.Clone();

      // The arrays passed to the grouper are indexed by position in this ascending m/z order, and
      // RemoveAt relies on the same indices.
      peaks.Sort(LwPeakAttribute.ParentCenterX, SortDirection.Ascending);
      int N = peaks.Count;
      int[] ids = new int[N];
      int[] changedStates = new int[N];
      int[] clusterIds = new int[N];
      double[] as1 = new double[N];
      double[] as2 = new double[N];
      bool[] used = new bool[N];
      
      for(int ip=0;ip<peaks.Count;ip++)
      {
        ILwMsPeak peak;
        peak = peaks[ip];
        ids[ip] = ip;
        changedStates[ip] = 0;
        clusterIds[ip] = 0;
        as1[ip] = peak.CenterX;
        as2[ip] = peak.Height;
        used[ip] = false;
      }
      int clusterCount = isotopeGrouper.AssignChargeStates(ids, as1, as2, changedStates, clusterIds);

      bool firstCharge1Found = true;
      bool guessChargeOne = false;

      // Peaks between clusters need to be evacuated after we are done updating heights,
      // and we are doing the operation backwards from how it is usually done:

      for (int i = N - 1; i >= 0; i--) 
      {
        int newCid = clusterIds[i];
        if (deisotope && firstCharge1Found && !used[i]) 
        {
          double intens = 0;
          // Sums the heights of the peaks in the same cluster, walking down to the first one with
          // a non-negative state. That peak receives the cluster total.
          for (int j = i; j >= 0; j--)
          {
            if (clusterIds[j] == newCid)
            {
              intens += as2[j];
              used[j] = true;
              if (changedStates[j] >= 0)
              {
                as2[j] = intens;
                break;
              }
            }
          }
        }

        int z = changedStates[i];
        // Remove by index:
        if (deisotope && (z < 0))
        {
          peaks.RemoveAt(i);
          continue;
        }
        ILwMsPeak exPeak = peaks[i];

        if (z == 0 && guessChargeOne) 
        {
          z = 1;
        }

        if (z > 0)
        {
          // don't update charge state if nothing happened:
          if (z > 0)
          {
            exPeak.Z = (Int16)z;
          }
          // Cluster id 0 means no cluster, so the peak's existing id is kept.
          if (newCid > 0)
          {
            exPeak.ClusterId = (Int16)newCid;
          }
          if (firstCharge1Found && (as2[i] != exPeak.Height))
          {
            exPeak.Height = as2[i];
          }
        }
      }
      return peaks;
    }

    private IIsotopeGrouper GetIsotopeGrouper()
    {
      if (m_baseGrouper == null)
      {
        m_baseGrouper = new ChargeStateAssignmentWrapper();
        // A newly created grouper has no settings, so the next call must configure it.
        m_parametersHaveChanged = true;
      }
      return m_baseGrouper;
    }
  }
}
