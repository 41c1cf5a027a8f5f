using System;
using System.Xml;
using System.IO;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Override the standard reader and assign Read/Write append ids to rows.
	/// </summary>
	/// <remarks>
	/// When a method is saved, certain rows in certain tables get new BatchIDs and SampleIDs
	/// that are different from the those that came from the batch.  The way to accomplish
	/// this is to make a custom reader that we call when reading the file.  As we get
	/// information we assign it the ids we want it to have.
	/// </remarks>
	internal sealed class MethodReader : XmlTextReader
	{
		private MethodDataSet	m_dataset;
		private short			m_batchId;
		private short			m_sampleId;

		/// <summary>
		/// Create reader to read a quantitation data set from a method.
		/// </summary>
		/// <param name="stream">
		/// File to read from.
		/// </param>
		/// <param name="dataset">
		/// The data set to use when restoring from file.
		/// </param>
		/// <param name="batchIdToAssign">
		/// The id of the current batch.
		/// </param>
		/// <param name="sampleIdToAssign">
		/// The id of the current sample ( always zero ).
		/// </param>
		/// <remarks>We always use batch id 0, since we would like the method to be
		/// loaded up in the method editor.  It only knows about batch zero.</remarks>
		internal MethodReader( Stream stream, MethodDataSet dataset, short batchIdToAssign, short sampleIdToAssign )
			: base( stream )
		{
			m_dataset = dataset;
			m_batchId = batchIdToAssign;
			m_sampleId = sampleIdToAssign;

            // Watch all rows as they are added.  We will set the batch and sample ids 
            // as appropriate.
            foreach ( DataTable table in m_dataset.Tables )
            {
                // Each table's RowChanged is hooked before any XML is read, so every row the base
                // reader loads gets the ids below; rows added by other code while this reader is
                // alive are stamped too.
                table.RowChanged += new DataRowChangeEventHandler( RowChanged );
            }
            
		}

		// Use to take off event handlers.
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				foreach ( DataTable table in m_dataset.Tables )
				{
					// A new delegate over the same target and method compares equal to the one
					// added in the constructor, so this removes that handler; without Dispose the
					// tables keep restamping rows after loading ends.
					table.RowChanged -= new DataRowChangeEventHandler( RowChanged );
				}
			}
			base.Dispose( disposing );
		}

        private void RowChanged( object sender, DataRowChangeEventArgs e )
        {
            // Only newly added rows are stamped; edits to existing rows and deletions keep their
            // ids.
            if ( DataRowAction.Add == e.Action )
            {
				// The stored value is a short, so the column must accept a short for this
				// assignment to succeed.
				e.Row[SchemaConsts.BatchBatchID] = m_batchId;
				e.Row[SchemaConsts.BatchSampleID] = m_sampleId;
            }
        }


		public override void MoveToAttribute( int i )
		{
			// Reaching the root element's attributes hands the reader to the batch attributes
			// table before the base moves on, so root attributes are read into that table as the
			// root is parsed.
			if ( "QuantitationDataSet" == this.LocalName )
			{
				m_dataset.BatchAttributes.ReadXml( this, m_dataset );
			}

			base.MoveToAttribute( i );
		}

	}
}
