using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  /// <summary>
  /// PrecisionInfo impelemtation of the IPrecisionInfo interface
  /// Meant to encapsulate and allow backwards-compability modifications.
  /// NOTE: By design in methods are not checks for Null-Pointers, etc. So make sure that you pass valid objects!
  /// </summary>
  [Serializable]
  public class PrecisionInfo : IPrecisionInfo, ICloneable
    {
    private readonly int m_version;

    private DisplayPrecisionType m_type;
    private long m_digits;

    /// <summary>
    /// Default constructor
    /// PrecisionType is initialized to DisplayPrecisionType.SignificantDigits
    /// Digits to 0
    /// </summary>
    public PrecisionInfo()
      {
      m_type = DisplayPrecisionType.SignificantDigits;
      m_digits = 0;
      }

    /// <summary>
    /// Copy-Constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    public PrecisionInfo(IPrecisionInfo source)
      {
      // Reads through the interface, so any IPrecisionInfo implementation can be copied. A null
      // source throws NullReferenceException.
      m_type = source.PrecisionType;
      m_digits = source.Digits;
      }

    /// <summary>
    /// Convenience constructor.
    /// </summary>
    /// <param name="pType">Desired DisplayPrecisionType</param>
    /// <param name="pDigits">Desired Digits</param>
    public PrecisionInfo(DisplayPrecisionType pType, long pDigits)
      {
      m_type = pType;
      m_digits = pDigits;
      }

    #region IPrecisionInfo Members

    /// <summary>
    /// Both Clone implementations go through the copy constructor and copy the type and digits.
    /// </summary>
    IPrecisionInfo IPrecisionInfo.Clone()
      {
      return new PrecisionInfo(this);
      }

    /// <summary>
    /// Implemented explicitly, so Digits and PrecisionType are reachable only through an
    /// IPrecisionInfo reference.
    /// </summary>
    long IPrecisionInfo.Digits
      {
      get
        {
        return m_digits;
        }
      set
        {
        m_digits = value;
        }
      }

    #endregion

    #region IEquatable<IPrecisionInfo> Members

    bool IPrecisionInfo.Equals(IPrecisionInfo other)
      {
      // Any IPrecisionInfo that is not a PrecisionInfo becomes null here and compares unequal,
      // even with the same type and digits.
      PrecisionInfo pi = other as PrecisionInfo;
      return this.Equals(pi);
      }

    #endregion

    #region IPrecisionInfo Members

    DisplayPrecisionType IPrecisionInfo.PrecisionType
      {
      get
        {
        return m_type;
        }
      set
        {
        m_type = value;
        }
      }

    #endregion

    #region ICloneable Members

    object ICloneable.Clone()
      {
      return new PrecisionInfo(this);
      }

    #endregion

    #region Custom member functions

    /// <summary>
    /// Overrides the base version. Checks for equality
    /// </summary>
    /// <param name="other">The other pi</param>
    /// <returns>True if both pis are equal. False otherwise.</returns>
    /// <remarks>uses "as" and calls <see cref="Equals(PrecisionInfo)"/> internally </remarks>
    public override bool Equals(object other)
    {
        // Routes through the interface Equals, so only another PrecisionInfo can compare equal.
        return ((IPrecisionInfo)this).Equals(other as IPrecisionInfo);
    }

    /// <summary>
    /// Serves as a hash function for a particular type, suitable for use in 
    /// hashing algorithms and data structures like a hash table.
    /// </summary>
    /// 
    /// <returns>A hash code for the current object.</returns>  
    public override int GetHashCode()
      {
      return base.GetHashCode();
      }

    /// <summary>
    /// Indicates whether both PrecisionInfo have identical values and flags.
    /// </summary>
    /// <param name="other">other to test against</param>
    /// <returns>True if all attributes are identical for both instances.</returns>
    public bool Equals(PrecisionInfo other)
      {
      if (object.ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      // Equal only when both the precision type and the digit count match.
      if (m_digits == other.m_digits && m_type == other.m_type)
        return true;

      return false;
      }

    #endregion

    }
  }
