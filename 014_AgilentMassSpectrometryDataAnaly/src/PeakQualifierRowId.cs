using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Identify a Qualifier for a Peak within a Batch and Sample.
	/// </summary>
	public sealed class PeakQualifierRowId : RowIdBase
	{
		private Int16		compoundId;
		private Int16		peakId;
		private Int16		qualifierId;

		#region Constructors
		#region PeakQualifierRowId( Int16 batchId, Int16 sampleId, Int16 compoundId, Int16 peakId, Int16 qualifierId )
        /// <summary>
        /// PeakQualifierRowId constructor
        /// </summary>
        public PeakQualifierRowId( Int16 batchId, Int16 sampleId, Int16 compoundId, Int16 peakId, Int16 qualifierId )
            : base( batchId, sampleId )
		{
			this.compoundId = compoundId;
			this.peakId = peakId;
			this.qualifierId = qualifierId;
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

		#region QualifierId
        /// <summary>
        /// QualifierId property
        /// </summary>
		public Int16 QualifierId
		{
			get { return qualifierId; }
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
			if ( typeof( PeakQualifierRowId ) != obj.GetType() )
			{
				return false;
			}
			// The exact type check makes ids of other RowIdBase types never equal, even when they
			// share batch and sample.
			PeakQualifierRowId rowId = ( PeakQualifierRowId ) obj;
			return ( BatchId == rowId.BatchId )
				&& ( SampleId == rowId.SampleId )
				&& ( compoundId == rowId.compoundId )
				&& ( peakId == rowId.peakId )
				&& ( qualifierId == rowId.qualifierId );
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
			// Assume that the IDs will fit in an Int32 with room to spare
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
					dataset.BeginChange();

					// All five key columns are filled before the row is added to the table.
					QuantitationDataSet.PeakQualifierRow newRow = dataset.PeakQualifier.NewPeakQualifierRow();
					newRow[SchemaConsts.PeakQualifierBatchID]	= BatchId;
					newRow[SchemaConsts.PeakQualifierSampleID]	= SampleId;
					newRow[SchemaConsts.PeakQualifierCompoundID]	= compoundId;
					newRow[SchemaConsts.PeakQualifierPeakID]		= peakId;
					newRow[SchemaConsts.PeakQualifierQualifierID]	= qualifierId;
					
					dataset.PeakQualifier.AddPeakQualifierRow( newRow );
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
		public override void RemoveRowFrom( DataSetBase dataset )
		{
			lock ( dataset.LockObject )
			{
				try
				{
					dataset.BeginChange();
					// This lookup takes the qualifier id before the peak id, unlike the
					// constructor order.
					QuantitationDataSet.PeakQualifierRow r = dataset.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
						BatchId, SampleId, compoundId, qualifierId, peakId );
					if ( r == null )
					{
						// A missing row throws with the target-compound-not-found message, the
						// same one used for peaks.
						throw new ApplicationCommandException( ExceptionMessages.TargetCompoundNotFound );
					}
					dataset.PeakQualifier.RemovePeakQualifierRow( r );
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
				return dataset.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID( BatchId, SampleId, compoundId, qualifierId, peakId );
			}
		}
		#endregion
		#endregion
	}
}
