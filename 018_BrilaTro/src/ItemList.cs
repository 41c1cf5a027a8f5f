using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreLinq;
using BrilaTro;


namespace BrilaTro
{
    /// <summary>
    /// Represents a list of items in a batch.
    /// </summary>
    /// <typeparam name="T">The type of items in the list.</typeparam>
    public class ItemList<T> : List<T>, IItemList where T : Item, new()
    {
        /// <summary>
        /// Event handler for the OnCurrentChanged event.
        /// </summary>
        public BatchEventHandler OnCurrentChanged;

        /// <summary>
        /// Event handler for the OnSelectionChanged event.
        /// </summary>
        public BatchEventHandler OnSelectionChanged;

        /// <summary>
        /// Event handler for the OnListModified event.
        /// </summary>
        public BatchEventHandler OnListModified;

        /// <summary>
        /// Event handler for the OnItemModified event.
        /// </summary>
        public BatchEventHandler OnItemModified;

        private readonly object _lockObj = new object();
        private bool _itemModified;
        private bool _listModified;
        private bool _currentChanged;
        private bool _selectionChanged;
        private int _nextIndex;

        /// <summary>
        /// The batch that the item list belongs to.
        /// </summary>
        public Batch Batch;

        /// <summary>
        /// Sets the current changed flag.
        /// </summary>
        public void SetCurrentChanged()
        {
            // Each flag is raised once until the handlers run, so many changes cause one batch
            // notice.
            if (_currentChanged) return;
            _currentChanged = true;
            Batch.SetSelectionChanged();
        }

        /// <summary>
        /// Sets the selection changed flag.
        /// </summary>
        public void SetSelectionChanged()
        {
            if (_selectionChanged) return;
            _selectionChanged = true;
            Batch.SetSelectionChanged();
        }

        /// <summary>
        /// Sets the item modified flag.
        /// </summary>
        public void SetItemModified()
        {
            if (_itemModified) return;
            _itemModified = true;
            Batch.SetModified();
        }

        /// <summary>
        /// Sets the list modified flag.
        /// </summary>
        public void SetListModified()
        {
            if (_listModified) return;
            _listModified = true;
            Batch.SetModified();

        }

        public void ClearModified()
        {
            _listModified = false;
            _itemModified = false;
        }

        /// <summary>
        /// Invokes the selection event handlers.
        /// </summary>
        public void InvokeSelectionHandlers()
        {
            // Selection handlers run before current handlers here, while InvokeChangeHandlers runs
            // current first.
            if (_selectionChanged) OnSelectionChanged?.Invoke();
            _selectionChanged = false;

            if (_currentChanged) OnCurrentChanged?.Invoke();
            _currentChanged = false;

        }

        /// <summary>
        /// Clears the selection changed flags.
        /// </summary>
        public void ClearSelectionChanged()
        {
            _selectionChanged = false;
            _currentChanged = false;
        }

        /// <summary>
        /// Invokes the change event handlers.
        /// </summary>
        public void InvokeChangeHandlers()
        {
            // Each flag is cleared after its handler, so a handler that changes the list again
            // raises a fresh flag for the next round.
            if (_listModified) OnListModified?.Invoke();
            _listModified = false;

            if (_itemModified) OnItemModified?.Invoke();
            _itemModified = false;

            if (_currentChanged) OnCurrentChanged?.Invoke();
            _currentChanged = false;

            if (_selectionChanged) OnSelectionChanged?.Invoke();
            _selectionChanged = false;

        }

        /// <summary>
        /// Removes an item from the list.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        public new void Remove(T item)
        {
            lock (_lockObj)
                base.Remove(item);
            SetListModified();
        }

        /// <summary>
        /// Current and selection are cleared first, so neither keeps pointing at removed items.
        /// </summary>
        public new void Clear()
        {
            Current = default(T);
            SetSelection((T[])null);
            base.Clear();
            SetListModified();
        }

        /// <summary>
        /// Clear and AddRange give the kept items new PrimaryIndex values from the running counter,
        /// without restarting at zero.
        /// </summary>
        public void RemoveItems(IEnumerable<T> items)
        {
            // Item equality decides what is removed; a duplicate in items removes all equal
            // entries.
            var newItems = this.Except(items).ToArray();
            Clear();
            AddRange(newItems);
            SetListModified();
        }

        private int GetNextIndex()
        {
            return _nextIndex++;
        }

        /// <summary>
        /// Writes the items in the list to a stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        /// <param name="includeCachedValues">Specifies whether to include cached values.</param>
        public void WriteToStream(Stream stream, bool includeCachedValues)
        {
            // Only items with SaveFlag are written; with none, nothing at all goes to the stream.
            var itemsToSave = this.Where(i => i.SaveFlag).ToArray();

            if (itemsToSave.FirstOrDefault() == null) return;

            var writer = new TsvWriter<T>();

            // Invalid items are logged but still written if their PrimaryIndex is at least zero.
            var orphans = itemsToSave.Where(x => !x.IsValid()).ToArray();
            if (orphans.Length != 0)
            {
                Logging.Logging.Error(
                    $"ERROR, report your last action that lead to this error to support! There are {orphans.Length} orphan items ({typeof(T)}) {String.Join(",", orphans.Select(x => x.PrimaryIndex.ToString()).ToArray())}","WriteToStream");
            }
            writer.Write(itemsToSave.Where(i => i.PrimaryIndex > -1).ToList(), stream, includeCachedValues);
        }

        /// <summary>
        /// Get batch
        /// </summary>
        /// <returns></returns>
        public Batch GetBatch()
        {
            return this.Batch;
        }

        /// <summary>
        /// Casts to T, so an item of another type throws.
        /// </summary>
        public void RemoveFromSelectionAndCurrent(Item item)
        {
            if (Selection.Remove((T)item)) SetSelectionChanged();
            if (Current == item) Current = null;
        }

        /// <summary>
        /// Reads the items in the list from a stream.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        public void ReadFromStream(Stream stream)
        {
            var reader = new TsvReader<T>();

            var timer = System.Diagnostics.Stopwatch.StartNew();
            // Each read item goes through Add, so PrimaryIndex values from the file are replaced
            // by the running counter.
            var items = reader.Read(stream);
            items.ForEach(i => i.List = this);
            AddRange(items);
        }

        /// <summary>
        /// Re-indexes the primary items in the list.
        /// </summary>
        public void ReIndexPrimary()
        {
            // Renumbers saved items 0, 1, 2 in list order so saved indices are dense; this must
            // run before ReIndex copies indices into referring items.
            _nextIndex = 0;
            foreach (var i in this.Where(i => i.SaveFlag))
                i.PrimaryIndex = _nextIndex++;
        }

        /// <summary>
        /// Re-references the items in the list.
        /// </summary>
        public void ReReference()
        {
            // Invalid items are dropped before linking, so ReReference never runs on them.
            var orphans = RemoveAll(i => !i.IsValid());
            if (orphans > 0) Logging.Logging.Error(
                $"ERROR, report to support! Removed {orphans} orphan items ({typeof(T)})", "ReReference");
            ForEach(i => i.ReReference());
        }

        /// <summary>
        /// Re-indexes the items in the list.
        /// </summary>
        public void ReIndex()
        {
            ForEach(i => i.ReIndex());
        }

        /// <summary>
        /// Gets or sets the current item in the list.
        /// </summary>
        public T Current
        {
            get
            {
                // A deleted item never shows as current, even if it was not cleared.
                return ((Item)_current)?.Deleted == false ? _current : null;
            }
            set
            {
                if (_current == value) return;
                _current = value;
                SetCurrentChanged();
            }
        }

        /// <summary>
        /// Gets the selected items in the list.
        /// </summary>
        public List<Item> GetSelection {
            get {
                // A fresh copy on every call, so changing it does not change the selection.
                return Selection.Cast<Item>().ToList();
            }
        }
        private T _current;

        /// <summary>
        /// The list of selected items.
        /// </summary>
        public List<T> Selection = new List<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemList{T}"/> class.
        /// </summary>
        protected ItemList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemList{T}"/> class with the specified batch.
        /// </summary>
        /// <param name="batch">The batch object.</param>
        public ItemList(Batch batch)
        {
            Batch = batch;
        }

        /// <summary>
        /// Adds items to the selection.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddToSelection(params T[] items)
        {
            // New items come first in the resulting order.
            SetSelection(items.Union(Selection));
        }

        /// <summary>
        /// Adds items to the selection.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddToSelection(IEnumerable<T> items)
        {
            AddToSelection(items.ToArray());
        }

        /// <summary>
        /// Removes items from the selection.
        /// </summary>
        /// <param name="items">The items to remove.</param>
        public void RemoveFromSelection(params T[] items)
        {
            SetSelection(Selection.Except(items));
        }

        /// <summary>
        /// Sets the selection to the specified items.
        /// </summary>
        /// <param name="items">The items to set as the selection.</param>
        public void SetSelection(params T[] items)
        {
            if (items == null)
            {
                // Clearing an already empty selection raises no change.
                if (Selection.Count < 1) 
                    return;

                Selection.Clear();

                SetSelectionChanged();
                return;
            }
            
            IEnumerable<T> removeItems = Selection.Except(items);
            IEnumerable<T> addItems = items.Except(Selection);

            // Order alone does not count as a change, so reordering the same items keeps the old
            // order.
            if (!removeItems.Any() && !addItems.Any()) return;


            Selection.Clear();

                // Nulls and duplicates are dropped from the new selection.
                Selection.AddRange((from i in items where i != null select i).Distinct());

            SetSelectionChanged();
        }

        /// <summary>
        /// Sets the selection to the specified items.
        /// </summary>
        /// <param name="items">The items to set as the selection.</param>
        public void SetSelection(IEnumerable<T> items)
        {
            SetSelection(items.ToArray());
        }

        /// <summary>
        /// Adds a range of items to the list.
        /// </summary>
        /// <param name="collection">The collection of items to add.</param>
        public new void AddRange(IEnumerable<T> collection)
        {
            collection.ForEach(Add);
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public new void Add(T item)
        {
            // The item is linked before the lock, and its index is drawn and the item appended
            // under the same lock so indices match list order.
            item.List = this;
            lock (_lockObj)
            {
                item.PrimaryIndex = GetNextIndex();
                base.Add(item);
            }

            SetListModified();
        }

        /// <summary>
        /// Casts to T, so an item of another type throws.
        /// </summary>
        public void Add(Item item)
        {
            Add((T)item);
        }

        /// <summary>
        /// Gets the type of the list.
        /// </summary>
        /// <returns>The type of the list.</returns>
        System.Type IItemList.GetType()
        {
            return GetType();
        }
    }
}
