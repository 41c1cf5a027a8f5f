using System;
using System.IO;
using System.Data;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// An XML reader designed to read XML .batch.quant files.
    /// The Xml data read by this reader is expected to represent the dataset specified in the constructor.
    /// </summary>
    class BatchReader : XmlTextReader
    {
        #region Private instance variables
        private DataSetBase dataset;
        private short batchId;
        private BatchAttributes attributes;
        #endregion

        /// <summary>
        /// Constructs this reader with the specified stream, dataset. 
        /// The Xml data read by this reader must represent the specified
        /// dataset when it is completely read.
        /// </summary>
        /// <param name="stream">The stream this reader will read from.</param>
        /// <param name="batchDataSet">The dataset to write to, when reading.</param>
        /// <param name="batchIdToAssign">The BatchId to assign to added rows.</param>
        internal BatchReader(Stream stream, DataSetBase batchDataSet, short batchIdToAssign, BatchAttributes batchAttributes)
            : base(stream)
        {
            // Disabling the resolver keeps the reader from fetching external DTDs or entities
            // named in the file.
            this.XmlResolver = null;
            this.dataset = batchDataSet;
            this.batchId = batchIdToAssign;
            this.attributes = batchAttributes;

            // Every table of the dataset is hooked, so rows added to any table while the XML is
            // loaded get this reader's BatchId.
            foreach(DataTable dataTable in this.dataset.Tables)
            {
                dataTable.RowChanged += new DataRowChangeEventHandler(this.RowChanged);
            }
        }

        /// <summary>
        /// Internal Dataset being read into. Not designed for 
        /// client consumption.
        /// </summary>
        internal DataSetBase DataSet { get { return this.dataset; } }

        #region Private methods
        /// <summary>
        /// Sets BatchId of added rows.
        /// </summary>
        private void RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if(DataRowAction.Add == e.Action)
            {
                // Rows added from XML carry whatever BatchId the file held; this overwrites it so
                // the rows belong to the batch being loaded.
                e.Row[SchemaConsts.BatchBatchID] = this.batchId;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Only unhooks the row handlers and does not call the base Close, so the underlying stream
        /// is left open.
        /// </summary>
        public override void Close()
        {
            foreach(DataTable dataTable in this.dataset.Tables)
            {
                dataTable.RowChanged -= new DataRowChangeEventHandler(this.RowChanged);
            }
        }

        public override void MoveToAttribute(int i)
        {
            // Batch attributes are read when the reader is positioned on the root element's
            // attributes, before the base move.
            if ("QuantitationDataSet" == this.LocalName)
            {
                this.attributes.ReadXml(this, this.dataset);
            }
            base.MoveToAttribute(i);
        }
        #endregion
    }
}
