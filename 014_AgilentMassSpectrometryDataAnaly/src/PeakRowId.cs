using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Identify a Peak within a Batch and Sample.
	/// </summary>
	public sealed class PeakRowId : RowIdBase
	{
		private Int16		compoundId;
		private Int16		peakId;

		#region Constructors
		#region PeakRowId( Int16 batch, Int16 sample, Int16 compound, Int16 peak )
        /// <summary>
        /// PeakRowId constructor
        /// </summary>
		public PeakRowId( Int16 batch, Int16 sample, Int16 compound, Int16 peak )
			: base( batch, sample )
		{
			compoundId = compound;
			peakId = peak;
		}
		#endregion
		#endregion

		#region Properties
		#region CompoundId
        /// <summary>
        /// CompoundId property
        /// </summary>
		public Int16 CompoundId
		{
			get { return compoundId; }
		}
		#endregion

		#region PeakId
        /// <summary>
        /// PeakId property
        /// </summary>
		public Int16 PeakId
		{
			get { return peakId; }
		}
		#endregion
		#endregion

		#region Overridden methods
		#region Equals
        /// <summary>
        /// The Equals method
        /// </summary>
		public override bool Equals( object obj )
		{
			if ( obj == null )
			{
				return false;
			}
			if ( typeof( PeakRowId ) != obj.GetType() )
			{
				return false;
			}
			PeakRowId rowId = ( PeakRowId ) obj;
			// Compound and peak ids are compared through the private fields.
			return ( BatchId == rowId.BatchId )
				&& ( SampleId == rowId.SampleId )
				&& ( compoundId == rowId.compoundId )
				&& ( peakId == rowId.peakId );
		}
		#endregion

		#region GetHashCode
        /// <summary>
        /// The GetHashCode method
        /// 
        /// Assume that the IDs will fit int with room to spare.
        /// </summary>
		public override int GetHashCode()
		{
			// Assume that the IDs will fit int with room to spare.
			return ( BatchId << 30 ) + ( SampleId << 20 ) + ( CompoundId << 10 ) + peakId;
		}
		#endregion

		#region AddRowTo
        /// <summary>
        /// The AddRowTo method
        /// </summary>
		public override void AddRowTo( DataSetBase dataset )
		{
			lock ( dataset.LockObject )
			{
				try
				{
					// BeginChange and EndChange are paired through finally, so a failed add still
					// ends the change under the lock.
					dataset.BeginChange();

					QuantitationDataSet.PeakRow newRow = dataset.Peak.NewPeakRow();
					newRow[SchemaConsts.PeakBatchID] = BatchId;
					newRow[SchemaConsts.PeakSampleID] = SampleId;
					newRow[SchemaConsts.PeakCompoundID] = compoundId;
					newRow[SchemaConsts.PeakPeakID] = peakId;

					// Only the four key columns are set; all other columns keep the new row's
					// defaults.
					dataset.Peak.AddPeakRow( newRow );
				}
				finally
				{
					dataset.EndChange();
				}
			}
		}
		#endregion

		#region RemoveRowFrom
        /// <summary>
        /// The RemoveRowFrom method
        /// </summary>
		/// <param name="dataset"></param>
		public override void RemoveRowFrom( DataSetBase dataset )
		{
			lock ( dataset.LockObject )
			{
				try
				{
					dataset.BeginChange();
					QuantitationDataSet.PeakRow r = dataset.Peak.FindByBatchIDSampleIDCompoundIDPeakID( BatchId, SampleId, compoundId, peakId );
					// A missing row throws with the target-compound-not-found message.
					if ( r == null )
					{
						throw new ApplicationCommandException( ExceptionMessages.TargetCompoundNotFound );
					}
					dataset.Peak.RemovePeakRow( r );
				}
				finally
				{
					dataset.EndChange();
				}
			}
		}
		#endregion

		#region FindRow
        /// <summary>
        /// The FindRow method
        /// </summary>
		public override DataRow FindRow( DataSetBase dataset )
		{
			lock ( dataset.LockObject )
			{
				return dataset.Peak.FindByBatchIDSampleIDCompoundIDPeakID( BatchId, SampleId, compoundId, peakId );
			}
		}
		#endregion
		#endregion
	}
}
