namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Data;


    //------------------------------------------------------------------------------
    // TargetCompoundRowId
    // Unique ID for TargetCompoundRow
    //------------------------------------------------------------------------------
    /// <summary>
    /// Object that identifies a Target Compound
    /// </summary>
    public sealed class TargetCompoundRowId : RowIdBase
    {
        /// <summary>
        /// Together with BatchId and SampleId, this identifies exactly one TargetCompound row; it
        /// is the row's composite primary key.
        /// </summary>
        private short compoundId;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetCompoundRowId"/> class. 
        /// </summary>
        /// <param name="batch">Parent's Batch ID.</param>
        /// <param name="sample">Parent's Sample ID.</param>
        /// <param name="compound">Primary key of the Target Compound.</param>
        public TargetCompoundRowId(short batch, short sample, short compound) : base(batch, sample)
        {
            this.compoundId = compound;
        }

        #region Read Only Properties

        /// <summary>
        /// Gets the compound id.
        /// </summary>
        /// <value>
        /// The compound id.
        /// </value>
        public short CompoundId { get { return this.compoundId; } }
        #endregion // Read Only Properties

        #region Helper Functions

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>true if <paramref name="obj"/> is an equivalent <see cref="TargetCompoundRowId"/> object; 
        /// false otherwise.
        /// </returns>
        [SDKVisible(SDKVisibility.Public)]
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // An exact type comparison is used, so only another TargetCompoundRowId can be equal,
            // never a different RowIdBase type.
            if (typeof(TargetCompoundRowId) != obj.GetType() )
            {
                return false;
            }

            TargetCompoundRowId t = (TargetCompoundRowId)obj;

            return ((this.BatchId == t.BatchId)
                    && (this.SampleId == t.SampleId)
                    && (this.compoundId == t.compoundId) );
        }

        /// <summary>
        /// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data 
        /// structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="TargetCompoundRowId"/>.
        /// </returns>
        [SDKVisible(SDKVisibility.Public)]
        public override int GetHashCode()
        {
            // Shifting packs the three IDs into one int, for example batch 1, sample 2, compound 3
            // gives 1048576 + 2048 + 3 = 1050627. IDs at or above 1024 overlap the next field, and
            // negative IDs also mix, so different keys can share a hash; Equals still tells them
            // apart.
            return ((this.BatchId << 20) + (this.SampleId << 10) + this.CompoundId);
        }
        #endregion // Helper Functions

        /// <summary>
        /// Adds a row to the dataset
        /// </summary>
        /// <param name="dataset">Dataset to which to add row</param>
        [SDKVisible(SDKVisibility.Public)]
        public override void AddRowTo(DataSetBase dataset)
        {
            // The whole add happens under the data set lock and between BeginChange and EndChange.
            // EndChange runs in finally, so it still runs if a later step throws.
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetCompoundRow row = dataset.TargetCompound.NewTargetCompoundRow();

                    row.BatchID = this.BatchId;
                    row.SampleID = this.SampleId;
                    row.CompoundID = this.compoundId;
                    ((MethodDataSet)dataset).InitTargetCompoundRow(row);
                    // Adding a key that already exists violates the table's primary key and
                    // throws; EndChange still runs.
                    dataset.TargetCompound.AddTargetCompoundRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        /// <summary>
        /// Removes row from dataset
        /// </summary>
        /// <param name="dataset">dataset to remove row from</param>
        [SDKVisible(SDKVisibility.Public)]
        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetCompoundRow row
                        = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.compoundId);

                    // Removing a key that is not present is an error rather than a no-op.
                    if (null == row)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
                    }

                    dataset.TargetCompound.RemoveTargetCompoundRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        /// <summary>
        /// Finds the row in the dataset
        /// </summary>
        /// <param name="dataset">Dataset in which to look for row</param>
        /// <returns>The row or null if not found</returns>
        [SDKVisible(SDKVisibility.Public)]
        public override System.Data.DataRow FindRow(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                // Returns null when there is no row with this key; no exception is thrown.
                return dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.compoundId);
            }
        }
    }


    //------------------------------------------------------------------------------
    // TargetQualifierRowId
    // Unique ID for TargetQualifierRow
    //------------------------------------------------------------------------------
    /// <summary>
    /// Object that identifies a TargetQualifierRow
    /// </summary>
    public sealed class TargetQualifierRowId : RowIdBase
    {
        private short compoundId;
        private short qualifierId;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetQualifierRowId"/> class. 
        /// </summary>
        /// <param name="batch">Parent's Batch ID.</param>
        /// <param name="sample">Parent's Sample ID.</param>
        /// <param name="compound">Parent's Compound ID.</param>
        /// <param name="qualifier">Primary key of the Target Qualifier.</param>
        public TargetQualifierRowId(short batch, short sample, short compound, short qualifier) : base(batch, sample)
        {
            this.compoundId = compound;
            this.qualifierId = qualifier;
        }

        #region Read Only Properties
        /// <summary>
        /// Gets the compound id.
        /// </summary>
        /// <value>
        /// The compound id.
        /// </value>
        public short CompoundId { get { return this.compoundId; } }

        /// <summary>
        /// Gets the qualifier id.
        /// </summary>
        /// <value>
        /// The qualifier id.
        /// </value>
        public short QualifierId { get { return this.qualifierId; } }
        #endregion // Read Only Properties

        #region Helper Functions
        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>true if <paramref name="obj"/> is an equivalent <see cref="TargetQualifierRowId"/> object; 
        /// false otherwise.
        /// </returns>
        [SDKVisible(SDKVisibility.Public)]
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // An exact type match is required, so keys of other row types never compare equal even
            // when the shared IDs match.
            if (typeof(TargetQualifierRowId) != obj.GetType() )
            {
                return false;
            }

            TargetQualifierRowId t = (TargetQualifierRowId)obj;

            return ((this.BatchId == t.BatchId)
                    && (this.SampleId == t.SampleId)
                    && (this.CompoundId == t.CompoundId)
                    && (this.QualifierId == t.QualifierId) );
        }

        /// <summary>
        /// Serves as a hash function for a particular type, suitable for use 
        /// in hashing algorithms and data structures like a hash table. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="TargetQualifierRowId"/>.
        /// </returns>
        [SDKVisible(SDKVisibility.Public)]
        public override int GetHashCode()
        {
            // Each ID gets 8 bits, for example 1, 2, 3, 4 gives 16777216 + 131072 + 768 + 4 =
            // 16909060. Values of 256 or more overlap the next field, so distinct keys can
            // collide; Equals decides the final equality.
            return ((this.BatchId << 24) + (this.SampleId << 16) + (this.compoundId << 8) + this.qualifierId);
        }
        #endregion // Helper Functions

        /// <summary>
        /// Adds a row to the dataset
        /// </summary>
        /// <param name="dataset">Dataset to which to add row</param>
        [SDKVisible(SDKVisibility.Public)]
        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetQualifierRow row = dataset.TargetQualifier.NewTargetQualifierRow();

                    row.BatchID = this.BatchId;
                    row.SampleID = this.SampleId;
                    row.CompoundID = this.CompoundId;
                    row.QualifierID = this.QualifierId;
                    // Unlike compound rows, qualifier defaults come from a static initializer, so
                    // this works with any DataSetBase.
                    MethodDataSet.InitTargetQualifierRow(row);
                    dataset.TargetQualifier.AddTargetQualifierRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        /// <summary>
        /// Removes row from dataset
        /// </summary>
        /// <param name="dataset">dataset to remove row from</param>
        [SDKVisible(SDKVisibility.Public)]
        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetQualifierRow row 
                        = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(this.BatchId, this.SampleId, this.CompoundId, this.qualifierId);

                    // A missing qualifier raises an application command error instead of being
                    // silently ignored.
                    if (null == row)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
                    }

                    dataset.TargetQualifier.RemoveTargetQualifierRow(row);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        /// <summary>
        /// Finds the row in the dataset
        /// </summary>
        /// <param name="dataset">Dataset in which to look for row</param>
        /// <returns>The row or null if not found</returns>
        [SDKVisible(SDKVisibility.Public)]
        public override System.Data.DataRow FindRow(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                return dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                    this.BatchId, this.SampleId, this.CompoundId, this.qualifierId);
            }
        }
    }
}

    // end namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
