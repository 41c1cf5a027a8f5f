using System;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
  /// <summary>
  /// Signal peak with two-dimensional locations, and area property calibration peaks are separated by measures.
  /// </summary>
  public class Peak2D : Peak, IIsotope
  {
    #region Data members
    double m_alternativeLocation;
    float m_area;

    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    public Peak2D()
    {
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="loc">Location along the x-axis</param>
    /// <param name="alternativeLocation">Another location along the x-axis</param>
    /// <param name="height">Intensity, height, measure y-axis</param>
    /// <param name="errorCode">Bit file set</param>
    public Peak2D(double loc, double alternativeLocation, float height, Tag errorCode = Tag.Normal)
      : base(loc, height, errorCode)
    {
      m_alternativeLocation = alternativeLocation;
    }
    /// <summary>
    /// Clone use
    /// </summary>
    /// <param name="p">Source peak</param>
    /// <param name="abundanceScale"></param>
    public Peak2D(Peak2D p, float abundanceScale)
      : base(p.Location, p.Height * abundanceScale, p.QualityCode)
    {
      this.m_alternativeLocation = p.AlternativeLocation;
      // Both height and area are scaled by the same factor. Location and tag are copied unchanged.
      this.m_area = p.m_area * abundanceScale;
    }

    public override Peak CreatePeakAt(double location)
    {
      return new Peak2D(location, location, 0.0f, Tag.SoftwareIntroduced);
    }

    /// <summary>
    /// Property - Area
    /// </summary>
    public float Area
    {
      get { return m_area; }
      set { m_area = value; }
    }

    public double AlternativeLocation
    {
      get
      {
        return m_alternativeLocation;
      }
    }
    /// <summary>
    /// Set/Alter peak's location
    /// </summary>
    /// <param name="value"></param>
    public void SetLocation(double value)
    {
      // Only the primary location changes. A PeakList holding this peak is not told, so its cached
      // location order may become stale.
      m_locationInSpectrum = value;
    }

    #region IIsotope Members

    /// <summary>
    /// Peaks carry no chromatographic data, so NaN marks the value as unavailable.
    /// </summary>
    double IIsotope.RetentionTime
    {
      get { return Double.NaN; }
    }

    double IIsotope.RetentionTimePeakWidth
    {
      get { return Double.NaN; }
    }

    double IIsotope.MZ
    {
      get { return this.Location; }
    }

    double IIsotope.Abundance
    {
      get { return Intensity; }
    }

    /// <summary>
    /// Height is reported for both abundance and max height.
    /// </summary>
    double IIsotope.MaxHeight
    {
      get { return Intensity; }
    }

    float IIsotope.QualityScore
    {
      get { return float.NaN; }
    }

    #endregion
  }
}
