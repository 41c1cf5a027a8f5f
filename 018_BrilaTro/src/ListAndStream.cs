using System.IO;

namespace BrilaTro
{
    /// <summary>
    /// Represents a class that holds a list and its corresponding memory stream.
    /// </summary>
    public class ListAndStream
    {
        /// <summary>
        /// Gets or sets the list.
        /// </summary>
        public IItemList List;

        /// <summary>
        /// Gets or sets the memory stream.
        /// </summary>
        public MemoryStream Stream;
    }
}
