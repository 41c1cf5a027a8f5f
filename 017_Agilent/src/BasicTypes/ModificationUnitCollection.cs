using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{
  /// <summary>
  /// A collection of IModificationUnits. Modification information can be added to
  /// it through the method Add(IModificationUnit, UInt16). 
  /// </summary>
  public class ModificationUnitCollection
  {
    /// <summary>
    /// Keys are compared with the unit's own equality; repeated units add up their counts.
    /// </summary>
    Dictionary<IModificationUnit, short> m_modifications = new Dictionary<IModificationUnit, short>(2);

    /// <summary>
    /// Add the information of a modification unit.
    /// </summary>
    /// <param name="unit">The modification unit.</param>
    /// <param name="count">The instance count of the modification unit.</param>
    [CLSCompliant(false)]
    public void Add(IModificationUnit unit, ushort count)
    {
      if (m_modifications.ContainsKey(unit))
      {
        // Counts are cast to short, so values above 32767 become negative and sums can overflow
        // silently.
        m_modifications[unit] += (short)count;
      }
      else
      {
        m_modifications.Add(unit, (short)count);
      }
    }

    internal IDictionary<IModificationUnit, short> Modifications
    {
      get { return m_modifications; }
    }
  }
}
