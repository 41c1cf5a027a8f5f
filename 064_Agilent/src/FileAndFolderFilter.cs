namespace Agilent
{
  namespace MassSpectrometry
  {
    namespace DataAnalysis
    {
      namespace Quantitative
      {
        namespace ComplianceUI
        {
          /// <summary>
          /// This represents a file or folder filter group.  It can contain 1 or more filter items
          /// Each item represents a file/folder and its associated extensions if it is a file
          /// </summary>
          public class FileAndFolderFilter
          {
            /// <summary>
            /// Initializes a new instance of the <see cref="FileAndFolderFilter" /> class.
            /// </summary>
            public FileAndFolderFilter() { }

            /// <summary>
            /// Initializes a new instance of the <see cref="FileAndFolderFilter" /> class with a name for this filter and one or more file/folder filter item
            /// </summary>
            /// <param name="name">The name.</param>
            /// <param name="items">The items.</param>
            public FileAndFolderFilter(string name, params FileAndFolderFilterItem[] items)
            {
              // Name is stored without validation; null or empty is accepted as passed.
              Name = name;
              // The items array is stored as given, not copied, so later changes to the caller's
              // array show through FilterItems. Calling with only a name gives an empty array,
              // never null.
              FilterItems = items;
            }
            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; set; }
            /// <summary>
            /// Gets or sets the filter items.
            /// </summary>
            /// <value>The filter items.</value>
            public FileAndFolderFilterItem[] FilterItems { get; set; }
          }

          /// <summary>
          /// This represents a single file or folder filter item
          /// and its associated extensions if it is a file
          /// </summary>
          public class FileAndFolderFilterItem
          {
            /// <summary>
            /// Initializes a new instance of the <see cref="FileAndFolderFilterItem" /> class.
            /// </summary>
            public FileAndFolderFilterItem() { }

            /// <summary>
            /// Initializes a new instance of the <see cref="FileAndFolderFilterItem" /> class.
            /// </summary>
            /// <param name="isFolder">if set to <c>true</c> [is folder].</param>
            /// <param name="extensions">The extensions.</param>
            public FileAndFolderFilterItem(bool isFolder, params string[] extensions)
            {
              // No copy or null check is made: with no extensions passed, params yields an empty
              // array, while an explicit null argument leaves Extensions null, so readers must
              // handle both.
              IsFolder = isFolder;
              // The extensions only matter when IsFolder is false; for a folder item they are kept
              // but describe no file type.
              Extensions = extensions;
            }
            /// <summary>
            /// Gets or sets a value indicating whether this instance is folder.
            /// </summary>
            /// <value><c>true</c> if this instance is folder; otherwise, <c>false</c>.</value>
            public bool IsFolder { get; set; }
            /// <summary>
            /// Gets or sets the extensions.
            /// </summary>
            /// <value>The extensions.</value>
            public string[] Extensions { get; set; }
          }
        }
      }
    }
  }
}
