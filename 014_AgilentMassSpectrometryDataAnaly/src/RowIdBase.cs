using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Encapsulate a BatchId and a SampleId.
	/// </summary>
	[ Serializable ]
	public abstract class RowIdBase
	{
		/// <summary>
		/// Batch and sample ids are set only in the constructors and have no setters, which keeps
		/// subclass hash codes stable.
		/// </summary>
		private Int16 m_batchId;
		private Int16 m_sampleId;

		/// <summary>
		/// Perform the work of moving a row reference into a data set.
		/// </summary>
		/// <param name="dataset"></param>
		[ SDKVisible( SDKVisibility.QuantitationSDKOnly ) ]
		public abstract void AddRowTo( DataSetBase dataset );
		
		/// <summary>
		/// Perform the work of moving a row reference into a data set.
		/// </summary>
		/// <param name="dataset"></param>
		[ SDKVisible( SDKVisibility.QuantitationSDKOnly ) ]
		public abstract void RemoveRowFrom( DataSetBase dataset );

		/// <summary>
		/// Find and return the row.
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		[ SDKVisible( SDKVisibility.QuantitationSDKOnly ) ]
		public abstract DataRow FindRow( DataSetBase dataset );

		#region Constructors
		#region RowIdBase( Int16 batch, Int16 sample )
        /// <summary>
        /// RowIdBase constructor
        /// </summary>
		protected RowIdBase( Int16 batch, Int16 sample )
		{
			m_batchId = batch;
			m_sampleId = sample;
		}
		#endregion

		#region RowIdBase( RowIdBase rowId )
        /// <summary>
        /// RowIdBase constructor
        /// </summary>
        protected RowIdBase( RowIdBase rowId )
            : this( rowId.m_batchId, rowId.m_sampleId )
		{
		}
		#endregion
		#endregion

		#region Properties
		#region BatchId
        /// <summary>
        /// BatchId property
        /// </summary>
		public Int16 BatchId
		{
			get { return m_batchId; }
		}
		#endregion

		#region SampleId
        /// <summary>
        /// SampleId property
        /// </summary>
		public Int16 SampleId
		{
			get { return m_sampleId; }
		}
		#endregion
		#endregion
	}
}
