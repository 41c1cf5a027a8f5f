namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Contains methods that extend the blind IEnumerable interface with specific
  /// functionality for the AcamlObjectModel.
  /// </summary>
  public static class ExtensionsIEnumerable
  {
    /// <summary>
    /// Finds an element in a list based on the given unique identifier. The prerequisite
    /// is that element type implements the <see cref="IObjectBaseType"/> interface.
    /// </summary>
    /// <typeparam name="TElement">Represents the element type.</typeparam>
    /// <param name="list">The list to search in.</param>
    /// <param name="id">The id of the object to search.</param>
    /// <returns>The object with the given id, or null if there is no such object.</returns>
    public static TElement FindById<TElement>(this IEnumerable<TElement> list, Guid id) where TElement : IObjectBaseType
    {
      TElement result = default(TElement);

      if (list != null)
      {
        // Ids are compared as strings against the Guid's default "D" format: lowercase with
        // hyphens, with no braces and no case folding.
        result = list.FirstOrDefault(e => e.Id.Equals(id.ToString()));
      }

      return result;
    }

    /// <summary>
    /// Resolves a list of references to the given full objects, using the actual list of full objects.
    /// The link objects must implement <see cref="IObjectBaseType"/> to set the correct id, and represent
    /// a reference.
    /// </summary>
    /// <typeparam name="TElement">Represents the element type.</typeparam>
    /// <param name="list"> The full list of reference objects used to match the objects to resolve to.</param>
    /// <param name="objectsToMatch">Represents the list of link/reference objects to resolve.</param>
    /// <returns>The matched objects with resolved links.</returns>
    public static IEnumerable<TElement> Resolve<TElement>(this IEnumerable<TElement> list, IEnumerable<IObjectBaseType> objectsToMatch) where TElement : IObjectBaseType
    {
      if (objectsToMatch == null)
      {
        return null;
      }

      // The output keeps the order and count of objectsToMatch; unmatched references give default
      // entries, and a null list throws once the result is enumerated.
      return objectsToMatch.Select(objectToMatch => list.FirstOrDefault(item => item.Id.Equals(objectToMatch.Id)));
    }
  }
}
