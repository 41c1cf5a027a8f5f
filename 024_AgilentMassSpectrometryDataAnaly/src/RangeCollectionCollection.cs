using System;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A type-safe collection of RangeCollection objects
    /// </summary>
    [Serializable]
    public class RangeCollectionCollection : CollectionBase, IConsistency
    {
        /// <summary>
        /// Version number for exchange export state
        /// </summary>
        readonly int m_version = 0;

        bool m_HasChanged;

        #region IConsistency Members

        /// <summary>
        /// IConsistency.CheckingSuspended.
        /// </summary>
        public bool CheckingSuspended
        {
            set { }
            get { return false; }
        }

        /// <summary>
        /// IConsistency.HasChanged
        /// </summary>
        public virtual bool HasChanged
        {
            get 
            { 
                // Locks on the instance, so callers locking the same object serialize with these
                // members.
                lock (this)
                {
                    if (m_HasChanged)
                    {
                        return m_HasChanged;
                    }
                    else
                    {
                        // The collection is changed if its own flag is set or any contained entry
                        // reports a change; entries not implementing IConsistency are skipped.
                        for (int i = 0; i < this.List.Count; i++)
                        {
                            IConsistency r = this.List[i] as IConsistency;
                            if (r != null && r.HasChanged)
                            {
                                return true;
                            }
                        }
                        return m_HasChanged; 
                    }
                }
            }
        }

        /// <summary>
        /// IConsistency.MakeConsistent
        /// </summary>
        public virtual void MakeConsistent()
        {
            // Clears only this collection's flag; contained entries keep their own flags, so
            // HasChanged can still return true afterwards.
            m_HasChanged = false;
        }

        /// <summary>
        /// Set the HasChanged flag to true.
        /// </summary>
        protected void MarkAsChanged()
        {
            m_HasChanged = true;
        }

        #endregion

        /// <summary>
        /// Indexer property. Provides the public property interface to the collection.
        /// </summary>
        public RangeCollection this[int index]
        {
            get
            {
                lock (this)
                {
                    // The cast is guaranteed by OnValidate, which rejects anything other than
                    // RangeCollection.
                    return (RangeCollection)List[index];
                }
            }
            set
            {
                lock (this)
                {
                    List[index] = value;
                    m_HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Add a new RangeCollection to this collection
        /// </summary>
        /// <param name="value">The RangeCollection to add.</param>
        /// <returns></returns>
        public int Add(RangeCollection value)
        {
            lock (this)
            {
                m_HasChanged = true;
                return (List.Add(value));
            }
        }

        /// <summary>
        /// Retrieve the index of the given value.
        /// </summary>
        public int IndexOf(RangeCollection value)
        {
            lock (this)
            {
                return (List.IndexOf(value));
            }
        }

        /// <summary>
        /// Insert a RangeCollection to the collection.
        /// </summary>
        /// <param name="index">The index for insertion.</param>
        /// <param name="value">The RangeCollection object to insert.</param>
        public void Insert(int index, RangeCollection value)
        {
            lock (this)
            {
                List.Insert(index, value);
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Remove the specified RangeCollection from the collection
        /// </summary>
        /// <param name="value">The RangeCollection to remove.</param>
        public void Remove(RangeCollection value)
        {
            lock (this)
            {
                List.Remove(value);
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Check for membership in the collection.
        /// </summary>
        public bool Contains(RangeCollection value)
        {
            lock (this)
            {
                return (List.Contains(value));
            }
        }

        /// <summary>
        /// Performs additional custom processes before inserting a new element into the
        /// CollectionBase instance. Accepts only RangeCollection.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls this before insert and set, so a null or wrong type throws
            // before the list changes.
            if (!(value is RangeCollection))
            {
                throw (new ArgumentException(Resources.Value_Must_Be_Of_Type_RangeCollection, Resources.Value));
            }
        }

        /// <summary>
        /// Copy the collection to a RangeCollection array.
        /// </summary>
        /// <param name="array">The destination RangeCollection array.</param>
        /// <param name="index">An index indicating at which position to start copying.</param>
        public void CopyTo(RangeCollection[] array, int index)
        {
            lock (this)
            {
                ArrayList internalArrList = this.InnerList;
                if (array == null)
                {
                    throw new ArgumentNullException();
                }
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(Resources.Index_Must_Be_Greater_Than_EqualTo_Zero);
                }
                if (array.Rank != 1)
                {
                    throw new ArgumentException(Resources.Array_Must_Be_Single_Dimensional);
                }
                // Example: array length 10, index 7 leaves room for 3; a collection of 4 throws.
                if (array.Length - index < internalArrList.Count)
                {
                    throw new ArgumentException(Resources.Insufficient_Space_In_Destination_Array);
                }

                // copy elements of inner arrayList to the specified array.
                for (int i = 0; i < internalArrList.Count; i++)
                {
                    // Elements are stored by reference, not cloned.
                    array[i + index] = (RangeCollection)internalArrList[i];
                }
            }
        }
    }
}
