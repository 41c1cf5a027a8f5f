namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  using System.Collections.Generic;
  using System.Linq;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="IBinaryDataType"/> interface.
  /// </summary>
  public static class ExtensionsIBinaryDataType
  {
    /// <summary>
    /// Gets the binary data items of the current item and all binary data items in directories.
    /// </summary>
    /// <param name="binaryData">The object on which the method is invoked.</param>
    /// <returns>IEnumerable&lt;BinaryDataItemType&gt;</returns>
    public static IEnumerable<BinaryDataItemType> GetBinaryDataItems(this IBinaryDataType binaryData)
    {
      // The result is always a new list, never null, even for a null input.
      var items = new List<BinaryDataItemType>();

      if (binaryData == null)
      {
        return items;
      }

      if (binaryData.DataItems != null)
      {
        // Items at this level come first, followed by directory contents depth-first in directory
        // order.
        items.AddRange(binaryData.DataItems);
      }

      if (binaryData.DirItems != null)
      {
        foreach (var dirItem in binaryData.DirItems)
        {
          items.AddRange(GetBinaryDataItemsRecursive(dirItem));
        }
      }

      return items;
    }

    /// <summary>
    /// Gets the binary directories of all binary data items in directories.
    /// </summary>
    /// <param name="binaryData">The object on which the method is invoked.</param>
    /// <returns>IEnumerable&lt;BinaryDataDirectoryType&gt;</returns>
    public static IEnumerable<BinaryDataDirectoryType> GetBinaryDirItems(this IBinaryDataType binaryData)
    {
      var items = new List<BinaryDataDirectoryType>();

      if (binaryData == null)
      {
        return items;
      }

      if (binaryData.DirItems != null)
      {
        // Each level adds all of its own directories before going into the first one, so for root
        // dirs A and B the order is A, B, then A's subtree, then B's subtree.
        items.AddRange(binaryData.DirItems);
        foreach (var dirItem in binaryData.DirItems)
        {
          items.AddRange(GetBinaryDirItemsRecursive(dirItem));
        }
      }

      return items;
    }

    /// <summary>
    /// Gets the relative data file references of all binary items.
    /// </summary>
    /// <param name="binaryData">The object on which the method is invoked.</param>
    /// <returns>IEnumerable&lt;System.String&gt;.</returns>
    public static IEnumerable<string> GetRelativeDataFileReferences(this IBinaryDataType binaryData)
    {
      // Only items whose data is a file reference give a path; other data kinds are skipped, and
      // the list is built right away.
      return GetBinaryDataItems(binaryData).Where(dataItem => dataItem.Data != null && dataItem.Data.Item != null).Select(dataItem => dataItem.Data.Item).OfType<IDataFileRefType>().Select(dataFileRef => dataFileRef.Path).ToList();
    }

    private static IEnumerable<BinaryDataItemType> GetBinaryDataItemsRecursive(BinaryDataDirectoryType binaryDataDirectory)
    {
      var items = new List<BinaryDataItemType>();

      // Directories are assumed non-null; a null entry in a DirItems list throws here.
      if (binaryDataDirectory.DataItems != null)
      {
        items.AddRange(binaryDataDirectory.DataItems);
      }

      if (binaryDataDirectory.DirItems != null)
      {
        foreach (var dirItem in binaryDataDirectory.DirItems)
        {
          items.AddRange(GetBinaryDataItemsRecursive(dirItem));
        }
      }

      return items;
    }

    private static IEnumerable<BinaryDataDirectoryType> GetBinaryDirItemsRecursive(BinaryDataDirectoryType binaryDataDirectory)
    {
      var items = new List<BinaryDataDirectoryType>();

      if (binaryDataDirectory.DirItems != null)
      {
        items.AddRange(binaryDataDirectory.DirItems);
        foreach (var dirItem in binaryDataDirectory.DirItems)
        {
          items.AddRange(GetBinaryDirItemsRecursive(dirItem));
        }
      }

      return items;
    }
  }
}
