/*
 * Sets one column of one row in a data set and keeps the previous value so the change can be
 * undone and redone. The previous value is read when the command is built and read again in Do, so
 * Undo restores what was there when Do last ran. Undo and Redo only swap that value and the new
 * one through SetColumnValue, without looking the row up again. The class is used directly as well
 * as through subclasses that wrap these calls.
 */
using System;
using System.Data;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an AppCommand object to set the values in the rows of the batch DataSet
    /// </summary>
    public class CmdSetColumnValueBase : AppCommandBase
    {
        #region Private Data Members

        private DataSetBase dataset;

        private RowIdBase rowId;

        private string name;

        private object value;

        /// <summary>
        /// Null stands for a DBNull column, so in that case Undo hands null back to SetColumnValue.
        /// </summary>
        private object oldValue;

        private bool m_methodEdit;

        #endregion
        #region Internal Methods

        /// <summary>
        /// Constructor for command object to insert values into
        /// the batch DataSet at a particular RowID.
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="datasetBase">dataset</param>
        /// <param name="row">rowid</param>
        /// <param name="columnName">column name</param>
        /// <param name="columnValue">value to set</param>
        internal CmdSetColumnValueBase( AppCommandContext context, DataSetBase datasetBase, RowIdBase row, string columnName, object columnValue )
            : base( context )
        {
            this.dataset = datasetBase;
            this.rowId = row;
            this.name = columnName;
            this.value = columnValue;
            m_methodEdit = datasetBase is MethodDataSet;

            // The row is looked up at once, so OldValue is ready for action text before Do runs.
            DataRow currentRow = this.RowId.FindRow( this.dataset );
            this.oldValue = GetOldValue( currentRow );
        }

        #endregion
        #region Private Properties

        internal DataSetBase DataSet
        {
            get
            {
                return this.dataset;
            }
        }

        internal RowIdBase RowId
        {
            get
            {
                return this.rowId;
            }
        }

        #endregion
        #region Public Properties

        public object OldValue
        {
            get
            {
                return this.oldValue;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
        }

        public override Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
        {
            get
            {
                return Agilent.MassSpectrometry.CommandModel.Model.CommandType.ChangeModelCommand;
            }
        }

        public override bool Reversible
        {
            get
            {
                return true;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Implementation of the do command handler.
        /// </summary>
        public override object Do()
        {
            DataRow row = this.rowId.FindRow( this.dataset );
            if( row == null )
            {
                throw new ApplicationCommandException( ExceptionMessages.RowNotFound );
            }

            // Refreshed here so a change made between construction and Do is what Undo later puts
            // back.
            this.oldValue = GetOldValue( row );

            this.dataset.SetColumnValue( this.rowId, this.name, this.value );

            // Do and Redo return the new value; Undo returns the value it restored.
            return this.value;
        }

        public override object Undo()
        {
            this.dataset.SetColumnValue( this.rowId, this.name, this.oldValue );
            return this.oldValue;
        }

        public override object Redo()
        {
            this.dataset.SetColumnValue( this.rowId, this.name, this.value );
            return this.value;
        }

        /// <summary>
        /// Gets the command parameters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            // Instances built directly, such as the per-sample children of
            // CmdSetCalibrationAttribute, cannot report parameters; only subclasses that override
            // this can.
            throw new NotSupportedException();
        }

        private object GetOldValue( DataRow row )
        {
            // A DBNull column yields null rather than DBNull.Value.
            if( !row.IsNull( this.name ) )
            {
                return row[ this.name ];
            }

            return null;
        }

        #endregion
    }
}
