namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="IInjectionCompoundType"/> interface.
  /// </summary>
  public static class ExtensionsIInjectionCompoundType
  {
    /// <summary>
    /// Gets the identified peaks.
    /// </summary>
    /// <param name="injectionCompound">The object on which the method is invoked.</param>
    /// <param name="filterPredicate">The filter predicate used to filter the resulting peaks.</param>
    /// <returns>IEnumerable&lt;IPeakRefType&gt;.</returns>
    /// <exception cref="System.ArgumentNullException">injectionCompound is null</exception>
    public static IEnumerable<IPeakRefType> GetIdentifiedPeakReferences(this IInjectionCompoundType injectionCompound, Predicate<IPeakRefType> filterPredicate = null)
    {
      if (injectionCompound == null)
      {
        throw new ArgumentNullException("injectionCompound");
      }

      // Starts empty so callers get an empty sequence rather than null when nothing is identified.
      IEnumerable<IPeakRefType> result = new List<IPeakRefType>();
      if (injectionCompound.Identification != null)
      {
        var qualifiedInjectionCompoundIdentificationType = injectionCompound.Identification.Item;
        if (qualifiedInjectionCompoundIdentificationType != null && qualifiedInjectionCompoundIdentificationType.Peaks != null)
        {
          // Deferred filter: the predicate runs only when the result is enumerated, and a null
          // predicate keeps every peak.
          result = qualifiedInjectionCompoundIdentificationType.Peaks.Where(peakRefType => filterPredicate == null || filterPredicate(peakRefType));
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the identified injection compounds.
    /// </summary>
    /// <param name="injectionCompound">The object on which the method is invoked.</param>
    /// <param name="filterPredicate">The filter predicate used to filter the resulting injection compounds.</param>
    /// <returns>IEnumerable&lt;IInjectionCompoundRefType&gt;.</returns>
    /// <exception cref="System.ArgumentNullException">injectionCompound is null</exception>
    public static IEnumerable<IInjectionCompoundRefType> GetIdentifiedInjectionCompoundsReferences(this IInjectionCompoundType injectionCompound, Predicate<IInjectionCompoundRefType> filterPredicate = null)
    {
      if (injectionCompound == null)
      {
        throw new ArgumentNullException("injectionCompound");
      }

      IEnumerable<IInjectionCompoundRefType> result = new List<IInjectionCompoundRefType>();
      if (injectionCompound.Identification != null)
      {
        var qualifiedInjectionCompoundIdentificationType = injectionCompound.Identification.Item;
        if (qualifiedInjectionCompoundIdentificationType != null && qualifiedInjectionCompoundIdentificationType.InjectionCompounds != null)
        {
          // Same deferred filtering as for peaks; a null predicate keeps every reference.
          result = qualifiedInjectionCompoundIdentificationType.InjectionCompounds.Where(injectionCompoundRefType => filterPredicate == null || filterPredicate(injectionCompoundRefType));
        }
      }

      return result;
    }
  }
}
