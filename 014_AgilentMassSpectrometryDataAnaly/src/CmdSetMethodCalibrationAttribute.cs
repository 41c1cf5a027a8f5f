using System;
using System.Data;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an AppCommand object to set the values in the rows of the method DataSet
    /// </summary>
    [CommandClass( "QuantSetMethodCalibrationAttribute" )]
    public sealed class CmdSetMethodCalibrationAttribute : CmdSetColumnValueBase
    {
        private object m_oldLevelLastUpdateTime;
        private object m_oldLevelResponseFactor;
        private DateTime m_levelLastUpdateTime;

        /// <summary>
        /// Constructor for command object to insert values into
        /// the method DataSet at a particular RowID.
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="compoundId">target compound id</param>
        /// <param name="levelId">if of calibration level</param>
        /// <param name="name">column name</param>
        /// <param name="value">value to set</param>
        [CommandEntry]
        public CmdSetMethodCalibrationAttribute( AppCommandContext context, short compoundId, short levelId, String name, object value )
            : base( context, context.MethodDataSet, new CalibrationRowId( -1, -1, compoundId, levelId ), name, value )
        {
        }

        /// <summary>
        /// Sets the Last Updated time and clears the Level Response Factor before the column
        /// itself is set; their values before are kept for Undo.
        /// </summary>
        public override object Do()
        {
            DataRow row = RowId.FindRow( DataSet );
            m_oldLevelLastUpdateTime = row[ "LevelLastUpdateTime" ];
            m_oldLevelResponseFactor = row[ "LevelResponseFactor" ];
            m_levelLastUpdateTime = DateTime.Now;
            SetLevelColumns( m_levelLastUpdateTime, null );
            return base.Do();
        }

        public override object Undo()
        {
            object oldValue = base.Undo();
            SetLevelColumns( m_oldLevelLastUpdateTime, m_oldLevelResponseFactor );
            return oldValue;
        }

        public override object Redo()
        {
            SetLevelColumns( m_levelLastUpdateTime, null );
            return base.Redo();
        }

        private void SetLevelColumns( object levelLastUpdateTime, object levelResponseFactor )
        {
            // An edit made straight on the row runs this command while the data set is already
            // changing itself, where SetColumnValue would write nothing.
            bool selfChanging = DataSet.SelfChanging;
            DataSet.SelfChanging = false;
            try
            {
                // Set the Last Updated time
                DataSet.SetColumnValue( RowId, "LevelLastUpdateTime", levelLastUpdateTime );

                // Clear out the Level Response Factor, or put it back on Undo
                DataSet.SetColumnValue( RowId, "LevelResponseFactor", levelResponseFactor );
            }
            finally
            {
                DataSet.SelfChanging = selfChanging;
            }
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            CalibrationRowId rowId = ( CalibrationRowId )RowId;
            return new object[] { rowId.CompoundId, rowId.LevelId, this.Name, this.Value };
        }

        /// <summary>
        /// Gets the action string for this command
        /// </summary>
        /// <returns>Action string</returns>
        public override string GetActionString()
        {
            string actionString = null;

            try
            {
                // get the actual batch ID 
                QuantitationDataSet.CalibrationRow row = ( QuantitationDataSet.CalibrationRow )RowId.FindRow( DataSet );

                //get target compound name from parent row
                QuantitationDataSet.TargetCompoundRow tRow = row.TargetCompoundRowParent;
                // A missing parent row makes this throw, so the IDs-only message is used.
                QuantitationDataSet.BatchRow bRow = tRow.BatchRowParent;

                string compoundName = tRow.GetCompoundName();
                string levelName = ( row.IsLevelNameNull() ) ? String.Empty : row.LevelName;
                string fileName = ( bRow.IsDataFileNameNull() ) ? String.Empty : bRow.DataFileName;

                // build action string
                actionString = string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttribute, new object[] { 
                    Name, Value, levelName, row.LevelID, compoundName, fileName, this.OldValue } );
            }
            catch( System.Exception )
            {
                CalibrationRowId rowId = ( CalibrationRowId )RowId;
                actionString = string.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeUnknown, new object[] { Name, Value, rowId.LevelId, rowId.CompoundId } );
            }

            return actionString;
        }
    }
}
