using BrilaTro;

namespace BrilaTro
{
    /// <summary>
    /// Represents a list of library entries.
    /// </summary>
    public class LibEntryList : ItemList<LibEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LibEntryList"/> class.
        /// </summary>
        /// <param name="batch">The batch object.</param>
        public LibEntryList(Batch batch) : base(batch)
        {
        }

        /// <summary>
        /// Creates a new library entry.
        /// </summary>
        /// <returns>The newly created library entry.</returns>
        internal LibEntry NewLibEntry()
        {
            // The constructor adds the entry to this list, so the result is already a member and
            // has a PrimaryIndex.
            return new LibEntry(this);
        }
    }
}
