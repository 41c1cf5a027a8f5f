using System;

namespace BasicTypes
{
  /// <summary>
  /// Encapsulates a peak with its potential internal errors.
  /// </summary>
  public class Peak
  {
    #region Error code for the profile.
    /// <summary>
    /// These bits are set to indicate various conditions that has to be considered when using the 
    /// peaks as calibrants.
    /// </summary>
    public enum Tag : byte
    {
      /// <summary>
      /// Not error normal peak.
      /// </summary>
      Normal = 0x00,
      /// <summary>
      /// Peak is flat topped in intensity and will be risky to use for calibration.
      /// </summary>
      Saturated = 0x01,
      /// <summary>
      /// Peak significantly suffers of a mass overlapping in the spetrum. 
      /// Significance depends on the peak and the degree of the overlap and is determined by user thesholds.
      /// </summary>
      MzOverlapping = 0x02,
      /// <summary>
      /// Peak have a "potential" detector ring. Reserved for future.
      /// </summary>
      PotentialDetectorRing = 0x04,
      /// <summary>
      /// This software introduce peak for internal purposes, highly not recommendable to be used for
      /// calibration.
      /// The severity of this is judged highest over others. If any other diagnostic bits for instance
      /// 0x01 or 0x02 are set the severity of the peak is escalated immediatly to this level. 
      /// </summary>
      SoftwareIntroduced = 0x08,
      /// <summary>
      /// In the case that a peak is free from any irregularities, the software may
      /// choose to set the Statistics bit 0x80. This indicates that the added peak has passed through
      /// the statistical test vs constituents of the profile and can be used in the mass calibration
      /// calculation. To set the bit the statistics on the constituent peaks must be availiable.
      /// </summary>
      StatisticsOnConstituentNeeded = 0x80,
      /// <summary>
      /// All bits are set, not acceptable code
      /// </summary>
      Forbiden = 0xFF
    };

    #endregion
    #region Data members
    /// <summary>
    /// Height for a peak or amplitude of the intensity.
    /// </summary>
    protected float m_height;
    protected double m_locationInSpectrum;
    /// <summary>
    /// Bit flags; combine them with PutTag and RemoveTag instead of assigning directly.
    /// </summary>
    protected Tag m_qualityCode;
    /// <summary>
    /// Constructor
    /// </summary>
    public Peak()
    {
    }
    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="loc">location on the x-axis</param>
    /// <param name="height">The amplitude to the base line.</param>
    /// <param name="qualityCode">Defines if the profile is saturated or suffers of some mass overlap</param>
    public Peak(double loc, float height, Tag qualityCode = Tag.Normal)
    {
      m_locationInSpectrum = loc;
      m_height = height;
      m_qualityCode = qualityCode;
    }

    #endregion
    /// <summary>
    /// Format content for ToString().
    /// </summary>
    public override string ToString()
    {
      // The tag is appended only when some bit is set, so normal peaks print as "loc, height".
      return String.Format("{0:0.0000}, {1:0}", m_locationInSpectrum, m_height) +
        ((byte)m_qualityCode == 0 ? String.Empty : String.Format(" [{0}]", m_qualityCode.ToString()));
    }
    /// <summary>
    /// Creates peak at a location. Sometimes, for convinience, the parameters are adjusted as well.
    /// </summary>
    /// <param name="location">location</param>
    /// <returns>new Peak</returns>
    public virtual Peak CreatePeakAt(double location)
    {
      // Software-introduced placeholder peaks have zero height.
      return new Peak(location, 0.0f, Tag.SoftwareIntroduced);
    }

    /// <summary>
    /// Reads quality code.
    /// </summary>
    public virtual Tag QualityCode
    {
      get { return m_qualityCode; }
    }

    public void PutTag(Tag tag)
    {
      // OR-ing sets a bit without clearing the ones already set.
      m_qualityCode |= tag;
    }

    public void RemoveTag(Tag tag)
    {
      m_qualityCode &= ~tag;
    }

    public static bool CodeForSaturated(Tag code)
    {
      return (Tag.Saturated & code) != 0;
    }
    public static bool CodeForOverlapping(Tag code)
    {
      return (Tag.MzOverlapping & code) != 0;
    }

    /// <summary>
    /// True when the bit is set, whatever other flags are present.
    /// </summary>
    public bool Saturated { get { return Peak.CodeForSaturated(QualityCode); } }
    public bool Overlapping { get { return Peak.CodeForOverlapping(QualityCode); } }

    /// <summary>
    /// Location in PeakList
    /// </summary>
    public virtual double Location
    {
      get { return m_locationInSpectrum; }
    }
    /// <summary>
    /// Height for a peak or amplitude of the intensity. Has public set access.
    /// </summary>
    public virtual float Height
    {
      get { return m_height; }
      set { m_height = value; }
    }

    /// <summary>
    /// Widened from Height; subclasses that override Height change this value too.
    /// </summary>
    public virtual double Intensity
    {
      get
      {
        return Height;
      }
    }
  }//Peak
}
