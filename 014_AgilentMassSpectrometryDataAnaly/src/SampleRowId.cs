/*
 * Identifies one Batch table row by its batch and sample numbers and applies that identity to a
 * dataset, to add, remove or find the matching row. Each dataset operation holds the dataset's
 * LockObject, and the add and remove operations wrap their work in BeginChange and EndChange.
 */
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Unique sample id within a batch
    /// </summary>
    [System.Serializable]
    public sealed class SampleRowId : RowIdBase
    {
        public SampleRowId(short batch, short sample)
            :
        base(batch, sample)
        {
        }

        public SampleRowId(SampleRowId sampleRowId)
            : base(sampleRowId)
        {
        }

        [SDKVisible(SDKVisibility.PrivateAPI)]
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so an instance of another RowIdBase type carrying
            // the same numbers is not equal.
            if (typeof(SampleRowId) != obj.GetType())
            {
                return false;
            }

            SampleRowId p = (SampleRowId)obj;
            return (this.BatchId == p.BatchId) && (this.SampleId == p.SampleId);
        }


        [SDKVisible(SDKVisibility.PrivateAPI)]
        public override int GetHashCode()
        {
            // The batch number goes to the upper 16 bits and the sample number is added below.
            // Example: batch 1 and sample 2 give 65536 + 2 = 65538.
            int hashCode = (this.BatchId << 16) + this.SampleId;
            return hashCode;
        }


        [SDKVisible(SDKVisibility.PrivateAPI)]
        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    // EndChange sits in finally, so it runs even when adding throws and the
                    // Begin/End calls stay paired.
                    dataset.BeginChange();
                    QuantitationDataSet.BatchRow sampleRow = dataset.Batch.NewBatchRow();
                    sampleRow[SchemaConsts.BatchBatchID] = this.BatchId;
                    sampleRow[SchemaConsts.BatchSampleID] = this.SampleId;
                    dataset.Batch.AddBatchRow(sampleRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        [SDKVisible(SDKVisibility.PrivateAPI)]
        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.BatchRow sampleRow = dataset.Batch.FindByBatchIDSampleID(this.BatchId, this.SampleId);
                    if (sampleRow == null)
                    {
                        // A missing row throws. EndChange still runs through the finally block,
                        // and the lock is released when the exception leaves it.
                        throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
                    }
                    else
                    {
                        dataset.Batch.RemoveBatchRow(sampleRow);
                    }
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        [SDKVisible(SDKVisibility.PrivateAPI)]
        public override DataRow FindRow(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                // Returns null when no row has this batch and sample pair.
                return dataset.Batch.FindByBatchIDSampleID(this.BatchId, this.SampleId);
            }
        }
    }
}
