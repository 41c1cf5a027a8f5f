using System;
using System.Globalization;
using System.Data;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an app command object to remove a calibration level from the 
    /// method datatable.
    /// </summary>
    [CommandClass("QuantRemoveMethodCalibration")]
    public sealed class CmdRemoveMethodCalibration : CmdRemoveRowBase
    {
        #region Private Constants

        private const string CatBase = "AppCommand.RemoveCalibrationCmd";
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor for command object to remove calibration.
        /// 
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="compoundId">Target compound ID of the calibration</param>
        /// <param name="levelId">Level ID of the calibration to remove</param>
        [CommandEntry]
        public CmdRemoveMethodCalibration( AppCommandContext context, short compoundId, short levelId  )
            : base( context, context.MethodDataSet, new CalibrationRowId( -1, -1, compoundId, levelId ) )
        {
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            CalibrationRowId rowId = ( CalibrationRowId )RowId;
            return new object[] { rowId.CompoundId, rowId.LevelId };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            // Stays null only until one of the two branches below assigns it, so the method never
            // returns null.
            string actionString = null;

            // get the actual target compound ID 
            CalibrationRowId rowId = ( CalibrationRowId )RowId;

            // Any failure while resolving the row or its parent falls back to the IDs-only
            // message, so a missing row never stops the action string from being built.
            try
            {
                // get the row
                QuantitationDataSet.CalibrationRow row = ( QuantitationDataSet.CalibrationRow )( RowId.FindRow( Context.MethodDataSet ) );

                //get target compound name from parent row
                String compoundName = row.TargetCompoundRowParent.GetCompoundName();

                // Null columns become empty strings so the format arguments are never null.
                String levelName = row.IsLevelNameNull() ? String.Empty : row.LevelName;
                String fileName = row.IsCalibrationSTDPathNameNull() ? String.Empty : row.CalibrationSTDPathName;

                // build action string
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodCalibration, levelName, compoundName, fileName );
            }
            catch( Exception )
            {
                // row not found for some reason
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodCalibrationUnknown, rowId.LevelId, rowId.CompoundId );
            }

            return actionString;
        }

        #endregion
    }

    /// <summary>
    ///<para>Remove Row AppCommand</para>
    /// </summary>
    public abstract class CmdRemoveRowBase : AppCommandBase
    {
        #region Private Data Members

        /// <summary>
        /// Dataset the row is removed from and restored into; fixed at construction.
        /// </summary>
        private DataSetBase dataset;

        private RowIdBase rowId;

        /// <summary>
        /// Snapshot of the removed row, taken on Do and used by Undo; null until Do runs and again
        /// after Dispose.
        /// </summary>
        private RowStore rowStore;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Dispose implementation
        /// </summary>
        /// <param name="disposing">Call managed/unmanaged instance</param>
        protected override void Dispose( Boolean disposing )
        {
            // Only managed disposal releases the snapshot, and it is nulled so a second Dispose
            // does nothing.
            if( disposing && rowStore != null )
            {
                rowStore.Dispose();
                rowStore = null;
            }
            // dispose the base
            base.Dispose( disposing );
        }

        #endregion

        #region Internal Methods

        internal CmdRemoveRowBase( AppCommandContext context, DataSetBase datasetBase, RowIdBase rowId )
            : base( context )
        {
            this.dataset = datasetBase;
            this.rowId = rowId;
        }

        #endregion

        #region Public Properties

        public DataSetBase DataSet
        {
            get
            {
                return this.dataset;
            }
        }

        public RowIdBase RowId
        {
            get
            {
                return this.rowId;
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
        /// Removes the row after saving a copy; throws if the row cannot be found, so Undo never
        /// runs against a missing snapshot.
        /// </summary>
        public override object Do()
        {
            DataRow row = rowId.FindRow( this.dataset );
            if( row == null )
            {
                throw new ApplicationCommandException( ExceptionMessages.RowNotFound );
            }

            // The snapshot must be taken before RemoveRow, because afterwards the row is gone from
            // the dataset.
            this.rowStore = new RowStore( row, true );

            this.dataset.RemoveRow( this.rowId );

            return null;
        }

        /// <summary>
        /// Puts the saved row back; relies on Do having run first so rowStore is set.
        /// </summary>
        public override object Undo()
        {
            this.dataset.RestoreRow( this.rowStore );

            return null;
        }

        /// <summary>
        /// Removes again by ID without taking a new snapshot; the one from Do is still used by the
        /// next Undo.
        /// </summary>
        public override object Redo()
        {
            this.dataset.RemoveRow( this.rowId );

            return null;
        }

        #endregion
    }

   
}
