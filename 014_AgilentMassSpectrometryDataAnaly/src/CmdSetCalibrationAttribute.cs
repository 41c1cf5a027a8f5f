using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Is an AppCommand object to set the values in the rows of the batch DataSet
    /// </summary>
    [CommandClass( "QuantSetCalibrationAttribute" )]
    public sealed class CmdSetCalibrationAttribute : CmdSetColumnValueBase
    {
        /// <summary>
        /// When true, Do edits the calibration row of every sample in the calibration batch instead
        /// of only this one.
        /// </summary>
        bool m_applyAllSamples;
        /// <summary>
        /// Child commands created in Do; this list exists only in apply-all mode, and Undo and Redo
        /// check it to choose which path to take.
        /// </summary>
        List<CmdSetColumnValueBase> m_commands;

        /// <summary>
        /// Constructor for command object to insert values into
        /// the batch DataSet at a particular RowID.
        /// </summary>
        /// <param name="context">App command context</param>
        /// <param name="compoundId">target compound id</param>
        /// <param name="levelId">level id</param>
        /// <param name="name">column name</param>
        /// <param name="value">value to set</param>
        [CommandEntry]
        public CmdSetCalibrationAttribute( AppCommandContext context, short batchId, short sampleId, short compoundId, short levelId, String name, object value, bool applyAllSamples )
            : base( context, context.BatchDataSet, new CalibrationRowId( batchId, sampleId, compoundId, levelId ), name, value )
        {
            m_applyAllSamples = applyAllSamples;

            if( m_applyAllSamples )
            {
                m_commands = new List<CmdSetColumnValueBase>();
            }
        }

        protected override void Dispose( Boolean disposing )
        {
            if( disposing && ( m_commands != null ) )
            {
                foreach( CmdSetColumnValueBase command in m_commands )
                {
                    command.Dispose();
                }

                m_commands.Clear();
                m_commands = null;
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// In apply-all mode one child command is made per matching sample, and the row timestamp
        /// is updated. Otherwise the single-row base behaviour runs.
        /// </summary>
        public override object Do()
        {
            if( this.m_applyAllSamples )
            {
               
                CalibrationRowId rid = ( CalibrationRowId )RowId;

                // get all rows that belong to this calibration batch
                DataRow[] batchRows = DataSet.Batch.Select( SchemaConsts.CalibrationBatchID + "=" + rid.BatchId.ToString() );

                // apply the change for each of the matching rows.
                List<string> editedRows = new List<string>();
                foreach( QuantitationDataSet.BatchRow row in batchRows )
                {
                    short refId = row.CalibrationReferenceSampleID;

                    // The check and the edit below both go to the reference sample's calibration row.
                    string rowKey = row.BatchID.ToString( CultureInfo.InvariantCulture ) + "/" + refId.ToString( CultureInfo.InvariantCulture );
                    QuantitationDataSet.CalibrationRow cRow = DataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID( row.BatchID, refId, rid.CompoundId, rid.LevelId );

                    // Samples with no matching reference calibration row, or whose reference row
                    // was already edited, are skipped and get no child command.
                    if( cRow != null && !editedRows.Contains( rowKey ) )
                    {
                        editedRows.Add( rowKey );
                        CmdSetColumnValueBase cmd = new CmdSetColumnValueBase( Context, DataSet, new CalibrationRowId( row.BatchID, refId, rid.CompoundId, rid.LevelId ), this.Name, this.Value );
                        m_commands.Add( cmd );
                        cmd.Do();
                        // The timestamp is written straight to the row outside any child command,
                        // so Undo does not restore it.
                        cRow.LevelLastUpdateTime = System.DateTime.Now;
                    }
                }

                return null;
            }
            else
            {
                return base.Do();
            }
        }

        public override object Undo()
        {
            // Undo and Redo go over the children in the same order; each child only touches its
            // own row.
            if( this.m_commands != null )
            {
                foreach( CmdSetColumnValueBase command in m_commands )
                {
                    command.Undo();
                }
            }
            else
            {
                return base.Undo();
            }

            return null;
        }

        public override object Redo()
        {
            if( this.m_commands != null )
            {
                foreach( CmdSetColumnValueBase command in m_commands )
                {
                    command.Redo();
                }
            }
            else
            {
                return base.Redo();
            }

            return null;
        }

        /// <summary>
        /// Gets the command paramaters.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public override object[] GetParameters()
        {
            CalibrationRowId rowId = ( CalibrationRowId )RowId;
            return new object[] { rowId.BatchId, rowId.SampleId, rowId.CompoundId, rowId.LevelId, this.Name, this.Value, this.m_applyAllSamples };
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

                String compoundName = tRow.GetCompoundName();

                String levelName = ( row.IsLevelNameNull() ) ? String.Empty : row.LevelName;

                // In apply-all mode the message leaves out the file name because several samples
                // are affected.
                if( m_applyAllSamples )
                {
                    // build action string for all samples
                    actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeAllSamples,
                        new object[] { Name, Value, levelName, row.LevelID, compoundName, this.OldValue } );
                }
                else
                {
                    // The file name comes from the batch row that is the target compound's parent.
                    String fileName = ( tRow.BatchRowParent.IsDataFileNameNull() ) ? String.Empty : tRow.BatchRowParent.DataFileName;
                    // build action string
                    actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttribute, new object[] { 
                        Name, Value, levelName, row.LevelID, compoundName, fileName, this.OldValue } );
                }
            }
            catch( System.Exception )
            {
                // row not found for some reason
                CalibrationRowId rowId = ( CalibrationRowId )RowId;
                actionString = String.Format( CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeUnknown, new object[] { Name, Value, rowId.LevelId, rowId.CompoundId } );
            }

            return actionString;
        }
    }
}
