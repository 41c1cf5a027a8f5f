using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A type-safe collection of IRange objects
    /// </summary>
    [Serializable]
    public class RangeCollection : CollectionBase, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Version number for exchange export state
        /// </summary>
        readonly int m_version = 0;

        // a member var to track whether any data inside the collection has been changed
        bool m_HasChanged;
        #region Private Vars
        /// <summary>
        /// Collection-wide units and precision; the setters below keep the entries in step with it.
        /// </summary>
        private IUnitsAndPrecision m_up = new UnitsAndPrecision();
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public RangeCollection() : base() { }

        #region Overrides
        /// <summary>
        /// Compare two collections for similarity, only if their type matches.
        /// Check all the ranges inside.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (other == null)
            {
                return false;
            }

            RangeCollection otherAsRangeCollection = other as RangeCollection;
            // A non-RangeCollection becomes null here and so compares unequal.
            return (Equals(otherAsRangeCollection));
        }

        /// <summary>
        /// Compare two collections for equality, on their data.
        /// Check all the ranges inside.
        /// </summary>
        public bool Equals(RangeCollection other)
        {
            if (other == null)
            {
                return false;
            }

            // check count mismatch
            if (this.List.Count != other.List.Count)
            {
                return false;
            }

            // check dataUnit mismatch
            if (this.m_up.DataUnit != other.m_up.DataUnit ||
                this.m_up.DataValueType != other.m_up.DataValueType)
            {
                return false;
            }

            // check each range entry
            for (int i = 0; i < this.List.Count; i++)
            {
                // Order matters: the same ranges in different order are unequal.
                if (!((IRange)this.List[i]).Equals((IRange)other.List[i]))
                {
                    return false;
                }
            }

            // O.K. They are the same.
            return true;
        }

        /// <summary>
        /// Need to define this because we also define Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses reference identity, so two collections equal by Equals can hash differently;
            // keep them out of hash keys.
            return base.GetHashCode();
        }

        #endregion

        #region IConsistency Members

        /// <summary>
        /// IConsistency.CheckingSuspended.
        /// Not supported for this interface.
        /// </summary>
        public bool CheckingSuspended
        {
            set { }
            get { return false; }
        }

        /// <summary>
        /// IConsistency.HasChanged.
        /// If any ranges in the collection has changed state, then
        /// the whole collection is said to be changed.
        /// </summary>
        public virtual bool HasChanged
        {
            get
            {
                lock (this)
                {
                    if (m_HasChanged)
                    {
                        return m_HasChanged;
                    }
                    else
                    {
                        for (int i = 0; i < this.List.Count; i++)
                        {
                            IRange r = this.List[i] as IRange;
                            // Assumes every entry is non-null, which OnValidate enforces.
                            if (r.HasChanged)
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
        /// IConsistency.MakeConsistent()
        /// 
        /// Clears the changed flag of the collection.
        /// </summary>
        public virtual void MakeConsistent()
        {
            // Clears only this flag; entries that report changes still make HasChanged true.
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

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return (MakeClone());
        }

        /// <summary>
        /// Returns a new RangeCollection that is an exact duplicate of this instance.
        /// </summary>
        /// <returns></returns>
        public RangeCollection Clone()
        {
            return (MakeClone());
        }

        private RangeCollection MakeClone()
        {
            // create a new instance
            RangeCollection newRC = new RangeCollection();
            // Start from this collection's settings; entries may override precision below.
            newRC.m_up.CopyFrom(this.m_up);

            // clone or add each range entry
            IUnitsAndPrecision newUP = (IUnitsAndPrecision)(newRC.m_up);
            foreach (IRange entryRange in this)
            {
                IRange newRange = (IRange)(entryRange.Clone());
                IUnitsAndPrecision entryUP = (IUnitsAndPrecision)entryRange;

                // if the new range UP doesn't match the general UP of
                // this collection, then update the general UP
                if (newUP.PrecisionType != entryUP.PrecisionType ||
                    newUP.PrecisionDigits != entryUP.PrecisionDigits)
                {
                    // When entries differ in precision, the last differing entry wins for the
                    // clone.
                    newRC.m_up.CopyFrom(entryRange);
                }
                
                // now possibly the min-max-roundoff for ranges in this
                // collection will be different from the min-max-roundoff for
                // the entries themselves. But that's just the roundoff, and 
                // we can live with that. :)
                newRC.Add(newRange);
            }
            return newRC;
        }
        #endregion

        #region IConvertibleValueContainer Members

        /// <summary>
        /// See IConvertibleValueContainer
        /// </summary>
        public IUnitsAndPrecision UnitsAndPrecision
        {
            // Returns a copy, so changing it does not affect this collection.
            get { return new UnitsAndPrecision(this.m_up); }
        }

        /// <summary>
        /// See IConvertibleValueContainer.
        /// </summary>
        public string ValueString(int maxValues, bool withUnits)
        {
            return (GetValueString(maxValues, withUnits, false));
        }

        /// <summary>
        /// See IConvertibleValueContainer.
        /// </summary>
        public string ExtendedValueString(int maxValues, bool withUnits)
        {
            return (GetValueString(maxValues, withUnits, true));
        }

        #region Private Methods for ValueString
        private string GetValueString(int maxValues, bool withUnits, bool extendedPrecision)
        {

            CultureInfo cultureInfo = CultureInfo.CurrentCulture;
            // The list separator comes from the current culture, e.g. ',' or ';', so output
            // depends on locale.
            char separator = Convert.ToChar(cultureInfo.TextInfo.ListSeparator, CultureInfo.CurrentUICulture);
 
            // initialize ReturnVal to empty
            if (this.Count == 0)
            {
                return string.Empty;
            }

            // now we have something to work with
            IRange theRange = null;
            string unitString = string.Empty;
            StringBuilder retVal = new StringBuilder();

            // get the unitString if required
            if (this.Count > 0 & withUnits)
            {
                // all ranges in a range collection must have the same units, so just use the first range's units
                theRange = this[0];
                // Units are taken from the first entry only, matching the rule that all entries
                // share units.
                unitString = BaseUtilities.GetEnumString(theRange.DataUnit, theRange.DataValueType, StringType.ABBREVIATION, StringCasing.LOWER, true);
            }

            // create the string
            int currentValCount = 0;
            int entryIndex = 0;
            bool maxSizeComplete = false;
            while (!maxSizeComplete)
            {
                if (entryIndex >= this.Count)
                {
                    // we have reached the end of the list
                    break;
                }

                // get the new range and valCount
                int valCount = 0;
                theRange = this[entryIndex];
                string valString = string.Empty;
                if (extendedPrecision)
                {
                    valString = theRange.ExtendedValueString(false, ref valCount);
                }
                else
                {
                    valString = theRange.ValueString(false, ref valCount);
                }

                // add the new range to the return string
                if (maxValues == 0 || currentValCount + valCount <= maxValues)
                {
                    // add the range entry to the return string
                    if (currentValCount == 0)
                    {
                        retVal.AppendFormat("{0}", valString);
                    }
                    else
                    { 
                        retVal.Append(separator);
                        retVal.AppendFormat(" {0}", valString);
                    }
                }
                else
                {
                    // we need to add the last entry and exit
                    retVal.Append(" ...");
                    break;
                }

                // update currentValCount and entryIndex
                currentValCount += valCount;
                entryIndex++;
            }

            // add unitString if required and the collection is not empty
            if (currentValCount > 0 & withUnits)
            {
                retVal.AppendFormat(" {0}", unitString);
            }

            return (retVal.ToString());
        }
        #endregion // Private Methods for ValueString

        #endregion // IConvertibleValueContainer

        /// <summary>
        /// Indexer property. Provides the public property interface to the collection.
        /// </summary>
        public IRange this[int index]
        {
            get
            {
                lock (this)
                {
                    return (IRange)List[index];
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
        /// Sorts the Range Collection based on Start value and stores the object.
        /// </summary>
        public void Sort(SortDirection direction)
        {
            // synchronize to prevent more than one thread accessing the dual arrays at the same time
            lock (this)
            {

                // Empty ranges sort before non-empty ones, then by start, then by end.
                IComparer rangeComparer = new RangeComparer();
                ArrayList internalArrList = this.InnerList;

                // sort based on the specified comparer and store the object
                internalArrList.Sort(rangeComparer);

                // determine if we need to reverse the order
                if (direction == SortDirection.DESCENDING)
                {
                    // Descending is the ascending order reversed, so empty ranges end up last.
                    internalArrList.Reverse();
                }
                // Marked changed even if the order is already right.
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Reverses the order of the collection in place.
        /// </summary>
        public void Reverse()
        {
            lock (this)
            {
                ArrayList internalArrList = this.InnerList;
                internalArrList.Reverse();
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Add a new IRange to this collection.
        /// </summary>
        /// <param name="value">The IRange to add.</param>
        /// <returns></returns>
        public int Add(IRange value)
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
        public int IndexOf(IRange value)
        {
            lock (this)
            {
                return (List.IndexOf(value));
            }
        }

        /// <summary>
        /// Insert a IRange to the collection.
        /// </summary>
        /// <param name="index">The index for insertion.</param>
        /// <param name="value">The IRange to insert.</param>
        public void Insert(int index, IRange value)
        {
            lock (this)
            {
                List.Insert(index, value);
                m_HasChanged = true;
            }
        }

        /// <summary>
        /// Remove the specified IRange from the collection
        /// </summary>
        /// <param name="value">The IRange to remove.</param>
        public void Remove(IRange value)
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
        public bool Contains(IRange value)
        {
            lock (this)
            {
                return (List.Contains(value));
            }
        }

        #region Public Properties
        /// <summary>
        /// Get an overall range from this entire collection
        /// </summary>
        public IRange OverallRange
        {
            get
            {
                // Sentinels: if every entry is null or empty they stay put and an empty range is
                // returned.
                double minVal = double.MaxValue;
                double maxVal = double.MinValue;

                foreach (IRange entry in this)
                {
                    if (entry != null && !entry.IsEmpty())
                    {
                        // find min/max value across all entries
                        minVal = entry.Start < minVal ? entry.Start : minVal;
                        maxVal = entry.End > maxVal ? entry.End : maxVal;
                    }
                }

                if (minVal < double.MaxValue &&
                    maxVal > double.MinValue)
                {
                    return (new MinMaxRange(minVal, maxVal));
                }
                else
                {
                    return (new MinMaxRange());
                }
            }
        }

        /// <summary>
        /// Get a flattened version of this range collection by combining
        /// any ranges that overlap
        /// </summary>
        public RangeCollection FlattenedRangeCollection
        {
            get
            {
                // The clone carries over units and precision; its entries are then cleared.
                RangeCollection retCol = Clone();
                retCol.SetEmpty();

                IRange workingRange = null;
                ArrayList sortedEntries = new ArrayList(this.InnerList);
                sortedEntries.Sort(new RangeComparer());

                // run through and combine as possible
                foreach (IRange entry in sortedEntries)
                {
                    if (workingRange == null)
                    {
                        // Unmerged entries are added by reference and shared with this collection.
                        workingRange = entry;
                        continue;
                    }

                    // Strict comparison: ranges that only touch at an end are kept apart. The new
                    // end is the larger of the two ends, e.g. [1,10] then [2,5] gives [1,10].
                    if (entry.Start < workingRange.End)
                    {
                        // combine and continue
                        workingRange = new MinMaxRange(workingRange.Start, Math.Max(workingRange.End, entry.End));
                        ((IUnitsAndPrecision)workingRange).CopyFrom((IUnitsAndPrecision)entry);
                        continue;
                    }
                    else
                    {
                        // add to retCol and continue
                        retCol.Add(workingRange);
                        workingRange = entry;
                    }
                }

                if (workingRange != null)
                {
                    retCol.Add(workingRange);
                }

                return retCol;
            }
        }

        #endregion

        /// <summary>
        /// Performs additional custom processes before inserting a new element into the
        /// CollectionBase instance. Accepts only IRange.
        /// </summary>
        /// <param name="value">The new value.</param>
        protected override void OnValidate(Object value)
        {
            if (value as IRange == null)
            {
                throw (new ArgumentException(Resources.Value_Must_Be_Of_Type_IRange, Resources.Value));
            }
            IRange r = (IRange)value;
            DataUnit uNew = ((IUnitsAndPrecision)r).DataUnit;
            DataUnit uOld = ((IUnitsAndPrecision)this.m_up).DataUnit;
            DataValueType tNew = ((IUnitsAndPrecision)r).DataValueType;
            DataValueType tOld = ((IUnitsAndPrecision)this.m_up).DataValueType;
        }

        /// <summary>
        /// Copy the collection to a IRange array.
        /// </summary>
        /// <param name="array">The destination IRange array.</param>
        /// <param name="index">An index indicating at which position to start copying.</param>
        public void CopyTo(IRange[] array, int index)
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
                if (array.Length - index < internalArrList.Count)
                {
                    throw new ArgumentException(Resources.Insufficient_Space_In_Destination_Array);
                }
                // copy elements of inner arrayList to the specified array.
                for (int i = 0; i < internalArrList.Count; i++)
                {
                    array[i + index] = (IRange)internalArrList[i];
                }
            }
        }

        #region Utilities
        /// <summary>
        /// Check whether or not this range collection contains any entries
        /// </summary>
        /// <returns>
        /// returns true if this RangeCollection has no entries; false otherwise
        /// </returns>
        public bool IsEmpty()
        {
            if (this.List.Count == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clear this range collection
        /// </summary>
        public void SetEmpty()
        {
            // Does not set the changed flag.
            this.List.Clear();
        }

        /// <summary>
        /// Initialize the units and precision of this range collection when we can assume
        /// that this range collection is void of any entries
        /// </summary>
        public void InitializeUnitsAndPrecision(DataUnit dUnit, DataValueType dvType,
            DisplayPrecisionType precisionType, long precisionDigits)
        {
            // update dataUnit and applies changes
            SetDataUnit(dUnit);

            // update dataValueType and applies changes
            SetDataValueType(dvType);

            // update the Display Precision Type for the method data and applies changes
            SetPrecisionType(precisionType);

            // update the Display Precision Digits for the method data and applies changes
            SetPrecisionDigits(precisionDigits);
        }

        private void SetPrecisionDigits(long newDigits)
        {
            m_up.PrecisionDigits = newDigits;

            // Precision is pushed to every entry so display stays uniform.
            for (int i = 0; i < this.List.Count; ++i)
            {
                IRange r = (IRange)this.List[i];
                ((IUnitsAndPrecision)r).PrecisionDigits = newDigits;
            }
        }

        /// <summary>
        /// The number of digits to display as the fractional portion
        /// of decimal values.
        /// </summary>
        public long PrecisionDigits
        {
            get
            {
                return (m_up.PrecisionDigits);
            }
            set
            {
                SetPrecisionDigits(value);
                m_HasChanged = true;
            }
        }

        private void SetPrecisionType(DisplayPrecisionType newType)
        {
            m_up.PrecisionType = newType;

            for (int i = 0; i < this.List.Count; ++i)
            {
                IRange r = (IRange)this.List[i];
                ((IUnitsAndPrecision)r).PrecisionType = newType;
            }
        }

        /// <summary>
        /// The type of precision to use when rounding or
        /// displaying decimal values
        /// </summary>
        public DisplayPrecisionType PrecisionType
        {
            get
            {
                return (m_up.PrecisionType);
            }
            set
            {
                SetPrecisionType(value);
                m_HasChanged = true;
            }
        }

        private void SetDataUnit(DataUnit newUnit)
        {

            // With no entries the unit can be set freely.
            if (this.IsEmpty())
            {
                m_up.DataUnit = newUnit;
                return;
            }

            // An unspecified unit is adopted and pushed to all entries without conversion.
            if (m_up.DataUnit == DataUnit.NotSpecified)
            {
                m_up.DataUnit = newUnit;

                for (int i = 0; i < this.List.Count; ++i)
                {
                    IRange r = (IRange)this.List[i];
                    ((IUnitsAndPrecision)r).DataUnit = newUnit;
                }
            }
            else if (newUnit != m_up.DataUnit)
            {
                // Changing a set unit on a non-empty collection must go through ConvertUnits so
                // values are converted.
                String fail =
                    "Error -- Use ConvertUnits() to change the units of the RangeCollection!";
                throw new InvalidOperationException(fail);
            }
            else
            {
                // make sure the ranges are all at the expected dataunit
                for (int i = 0; i < this.List.Count; ++i)
                {
                    IRange r = (IRange)this.List[i];
                    if (((IUnitsAndPrecision)r).DataUnit != newUnit)
                    {
                        String fail =
                            "Error -- Use ConvertUnits() to change the units of the RangeCollection!";
                        throw new InvalidOperationException(fail);
                    }
                }
            }

        }

        /// <summary>
        /// The display data units of the entries in the collection
        /// </summary>
        public DataUnit DataUnit
        {
            get
            {
                return (m_up.DataUnit);
            }
            set
            {
                SetDataUnit(value);
                m_HasChanged = true;
            }
        }

        private void SetDataValueType(DataValueType newDVType)
        {
            if (this.IsEmpty())
            {
                m_up.DataValueType = newDVType;
                return;
            }

            if (m_up.DataValueType == DataValueType.NotSpecified)
            {
                m_up.DataValueType = newDVType;

                for (int i = 0; i < this.List.Count; ++i)
                {
                    IRange r = (IRange)this.List[i];
                    ((IUnitsAndPrecision)r).DataValueType = newDVType;
                }
            }
            else if (newDVType != m_up.DataValueType)
            {
                String fail =
                    "Error -- Cannot change the DataValueType to be different from the RangeCollection!";
                throw new InvalidOperationException(fail);
            }
            else
            {
                // make sure the ranges all have the same dvType
                for (int i = 0; i < this.List.Count; ++i)
                {
                    IRange r = (IRange)this.List[i];
                    if (((IUnitsAndPrecision)r).DataValueType != newDVType)
                    {
                        String fail =
                            "Error -- DataValueType for the RangeCollection is different from the ranges in the collection!";
                        throw new InvalidOperationException(fail);
                    }
                }
            }
        }

        /// <summary>
        /// The type of values contained in entries of this collection
        /// </summary>
        public DataValueType DataValueType
        {
            get
            {
                return (m_up.DataValueType);
            }
            set
            {
                SetDataValueType(value);
                m_HasChanged = true;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("RangeCollection");
            // Only the unit is written for the collection; type and precision come from each
            // range.
            writer.WriteElementString("DataUnit", m_up.DataUnit.ToString());
            for (int i = 0; i < this.Count; ++i)
            {
                IRange r = this[i];
                r.WriteXml(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Change the units in the list of ranges from one unit type to another
        /// The ranges are changed in place
        /// </summary>
        /// <param name="units">the interface to access the current units for various parameters</param>
        /// <param name="converter">the interface to perform look-up unit conversions</param>
        /// <returns>true if any units modified; false otherwise</returns>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            bool changed = false;
            bool changedRangeCollection = false;
            bool changedIRange = false;
            bool changedPrecision;

            // update the ranges
            for (int i = 0; i < Count; ++i)
            {
                IRange range = this[i];
                // Ranges are converted first so the collection unit matches them afterwards.
                if (ConvertUnitsOfARange(units, range, converter))
                    changedRangeCollection = true;
            }

            // update the range collection
            changedIRange = ConvertUnitsOfCollection(units);

            // Precision is refreshed last, from the new units.
            changedPrecision = UpdatePrecision();
            changed = changedIRange || changedRangeCollection || changedPrecision;
            return (changed);
        }

        /// <summary>
        /// update the precision of this range in accordance to the the new unit type
        /// </summary>
        /// <returns>returns true if any updates were necessary; false otherwise</returns>
        public bool UpdatePrecision()
        {
            bool changed = false;

            // update all individual ranges
            for (int i = 0; i < Count; ++i)
            {
                IRange r = this[i];
                if (ConvertPrecisionOfARange(r))
                    changed = true;
            }

            // update the range collection
            bool changedIRange = ConvertPrecisionOfCollection();

            return changed || changedIRange;
        }

        private bool ConvertPrecisionOfCollection()
        {
            // A non-empty collection must have type and unit before precision can be looked up; an
            // empty one is allowed to be unspecified.
            if ((m_up.DataValueType == DataValueType.NotSpecified) && Count > 0)
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            if ((m_up.DataUnit == DataUnit.NotSpecified) && Count > 0)
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);

            bool changed = false;
            if ((m_up.DataValueType != DataValueType.NotSpecified) &&
                (m_up.DataUnit != DataUnit.NotSpecified))
            {
                IPrecisionInfo pInfo = PrecisionLibrary.GetPrecision(m_up.DataValueType, m_up.DataUnit);
                DisplayPrecisionType newType = pInfo.PrecisionType;
                long newDigits = pInfo.Digits;

                // check for changes
                if (newType != m_up.PrecisionType)
                {
                    changed = true;
                    m_up.PrecisionType = newType;
                }

                if (newDigits != m_up.PrecisionDigits)
                {
                    changed = true;
                    m_up.PrecisionDigits = newDigits;
                }
            }

            return changed;
        }

        private bool ConvertUnitsOfCollection(IPSetUnits units)
        {
            DataUnit currentUnit = m_up.DataUnit;

            // hopeful sanity checks
            if (units == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }
            if ((m_up.DataValueType == DataValueType.NotSpecified) && Count > 0)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }

            if ((m_up.DataUnit == DataUnit.NotSpecified) && Count > 0)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            // set the new unit
            if (m_up.DataValueType != DataValueType.NotSpecified)
            {
                // The target unit is the one configured for this value type.
                currentUnit = units.GetUnits(m_up.DataValueType);
            }

            // check if we need to make changes
            if (m_up.DataUnit != currentUnit)
            {
                m_up.DataUnit = currentUnit;
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool ConvertUnitsOfARange(IPSetUnits units, IRange range, IUnitsConverter converter)
        {
            if (units == null || range == null || converter == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }

            // hopeful sanity checks
            DataUnit oldUnit = range.DataUnit;
            DataValueType valueType = range.DataValueType;
            if (valueType == DataValueType.NotSpecified)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (oldUnit == DataUnit.NotSpecified)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            DataUnit newUnit = units.GetUnits(valueType);
            bool changedAny = false;

            if (oldUnit != newUnit)
            {
                changedAny = true;
                // Empty ranges have no values, so only their unit label changes.
                if (!range.IsEmpty())
                {
                    // Values are converted from the old unit to the new one before the unit is
                    // relabelled.
                    converter.Interpolate(oldUnit, newUnit, range);
                }
                range.DataUnit = newUnit;
            }

            return changedAny;
        }

        private bool ConvertPrecisionOfARange(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }

            // hopeful sanity checks
            DataValueType vType = range.DataValueType;
            DataUnit uType = range.DataUnit;
            if (vType == DataValueType.NotSpecified)
            {
                throw new ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (uType == DataUnit.NotSpecified)
            {
                throw new ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            // Retrieve the Default
            DisplayPrecisionType oldType = range.PrecisionType;
            long oldDigits = range.PrecisionDigits;
            bool changed = false;
            // Precision follows the library default for the value type and unit, overriding any
            // user setting.
            IPrecisionInfo pInfo = PrecisionLibrary.GetPrecision(vType, uType);
            DisplayPrecisionType newType = pInfo.PrecisionType;
            long newDigits = pInfo.Digits;

            // check for changes
            if (newType != oldType)
            {
                changed = true;
                range.PrecisionType = newType;
            }

            if (newDigits != oldDigits)
            {
                changed = true;
                range.PrecisionDigits = newDigits;
            }

            return changed;
        }
        #endregion

        #region Inner Class RangeComparer

        private class RangeComparer : IComparer
        {
            /// <summary>
            /// Compare two IRange by their start and then end.
            /// </summary>
            public Int32 Compare(object x, object y)
            {
                IRange rx = x as IRange;
                IRange ry = y as IRange;
                if (rx == null || ry == null)
                {
                    // Non-range items compare equal, so their order after sorting is not defined.
                    return 0;
                }

                if (rx.IsEmpty() && ry.IsEmpty())
                {
                    return 0;
                }
                else if (rx.IsEmpty() && !ry.IsEmpty())
                {
                    return -1;
                }
                else if (!rx.IsEmpty() && ry.IsEmpty())
                {
                    return 1;
                }
                else if (rx.Start < ry.Start)
                {
                    return -1;
                }
                else if (rx.Start > ry.Start)
                {
                    return 1;
                }
                else if (rx.End < ry.End)
                {
                    return -1;
                }
                else if (rx.End > ry.End)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion
    }
}
