using System.Collections.Generic;
using BrilaTro;

namespace BrilaTro
{
    /// <summary>
    /// Represents an item in a batch.
    /// </summary>
    public abstract class Item
    {
        /// <summary>
        /// Gets or sets the save flag indicating whether the item should be saved.
        /// </summary>
        public bool SaveFlag { get; set; } = true;

        /// <summary>
        /// Gets the item list that the item belongs to.
        /// </summary>
        public IItemList List;

        /// <summary>
        /// -1 means not yet placed in a list; Add and ReIndexPrimary assign real indices.
        /// </summary>
        private int _primaryIndex = -1;

        /// <summary>
        /// Gets the batch of the item.
        /// </summary>
        public Batch Batch => List?.GetBatch();

        /// <summary>
        /// Gets a value indicating whether the item is selected.
        /// </summary>
        public bool IsSelected => List.GetSelection?.Contains(this) ?? false;

        /// <summary>
        /// Re-references the item.
        /// </summary>
        public abstract void ReReference();

        /// <summary>
        /// Sets the save flag for dependent items.
        /// </summary>
        public abstract void SetDependentsSaveFlag();

        /// <summary>
        /// Re-indexes the item.
        /// </summary>
        public abstract void ReIndex();

        /// <summary>
        /// Gets a value indicating whether the item has been deleted.
        /// </summary>
        public bool Deleted { get; private set; }

        /// <summary>
        /// Gets or sets the primary index of the item.
        /// </summary>
        [Tsv]
        public int PrimaryIndex
        {
            // Unsaved items report -1, so references to them are saved as -1 and WriteToStream
            // skips them.
            get { return SaveFlag ? _primaryIndex : -1; }
            set { _primaryIndex = value; }
        }

        /// <summary>
        /// Deletes the item.
        /// </summary>
        public void Delete()
        {
            // Makes Delete run once, so OnDelete cannot unlink twice.
            if (Deleted) return;
            // Selection and current are cleared before OnDelete removes the item from the list.
            List?.RemoveFromSelectionAndCurrent(this);
            Deleted = true;
            OnDelete();
        }

        /// <summary>
        /// Called when the item is modified.
        /// </summary>
        public void OnModified()
        {
            // Items with no list raise no modified flag.
            List?.SetItemModified();
        }

        /// <summary>
        /// Checks if the item is valid.
        /// </summary>
        /// <returns>True if the item is valid, otherwise false.</returns>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Called when the item is deleted.
        /// </summary>
        protected virtual void OnDelete()
        {
        }

        /// <summary>
        /// Sets the item list for the item.
        /// </summary>
        /// <param name="list">The item list.</param>
        /// <returns>The item with the updated item list.</returns>
        public Item SetList(IItemList list)
        {
            // Only sets the link; it does not add the item to that list or give it an index.
            List = list;
            return this;
        }
    }
}
