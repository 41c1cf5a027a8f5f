using System;
using System.Data;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Manages operations of the method setup dialogs.
    /// </summary>
    public class MethodSetupContext
    {
        private BatchDataSet m_batchDS;
        private MethodDataSet m_methodDS;
        private QuantitationDataSet m_savedResultsDS;
        private short m_methodEditSampleId;
        private Dictionary<Int16, PreservedSampleResults> m_sampleResultTable;

        public MethodSetupContext( BatchDataSet batchDS, MethodDataSet methodDS )
        {
            m_batchDS = batchDS;
            m_methodDS = methodDS;
            // -1 means no sample is being edited; the lookups by compound id alone return null
            // until SaveManualIntegrationResults sees a calibration reference sample.
            m_methodEditSampleId = -1;
            m_sampleResultTable = new Dictionary<Int16, PreservedSampleResults>();
        }

        internal BatchDataSet BatchDS { get { return m_batchDS; } }
        internal MethodDataSet MethodDS { get { return m_methodDS; } }

        internal QuantitationDataSet SavedResultsDS
        {
            get
            {
                // Created lazily and shared by every preserved sample, so copied peak rows from
                // several samples go into one set.
                if ( null == m_savedResultsDS )
                {
                    m_savedResultsDS = new QuantitationDataSet();
                    // Constraints are off so copied rows can be added without their parent
                    // compound and batch rows, and duplicate keys across samples are not rejected.
                    m_savedResultsDS.EnforceConstraints = false;
                }
                return m_savedResultsDS;
            }
        }

        public List<QuantitationDataSet.PeakRow> GetManuallyIntegratedPeakRows( Int16 sampleID )
        {
            PreservedSampleResults psr = null;
            if (m_sampleResultTable.TryGetValue( sampleID, out psr ))
            {
                return psr.GetManuallyIntegratedPeakRows();
            }
            // Null, not an empty list, when nothing has been saved for the sample.
            return null;
        }

        public List<QuantitationDataSet.PeakQualifierRow> GetManuallyIntegratedQualifierRows( Int16 sampleID )
        {
            // Once the method reports deleted compounds or qualifiers, no saved qualifier rows are
            // returned for any sample.
            if ( !m_methodDS.CompoundsDeleted && !m_methodDS.QualifiersDeleted )
            {
                PreservedSampleResults psr = null;
                if ( m_sampleResultTable.TryGetValue( sampleID, out psr ) )
                {
                    return psr.GetManuallyIntegratedQualifierRows();
                }
            }
            return null;
        }

        public QuantitationDataSet.PeakRow GetManuallyIntegratedPeakRow( Int16 compoundId )
        {
            // If no sample is being edited, there are no saved rows to return.
            if ( -1 != Convert.ToInt32( m_methodEditSampleId ) )
            {
                if ( MIPeakPreserved( compoundId ) )
                {
                    PreservedSampleResults psr = null;
                    if ( m_sampleResultTable.TryGetValue( m_methodEditSampleId, out psr ) )
                    {
                        return psr.GetManuallyIntegratedPeakRow( compoundId );
                    }
                }
            }
            return null;
        }

        public QuantitationDataSet.PeakRow GetManuallyIntegratedPeakRow( QuantitationDataSet.TargetCompoundRow compoundRow )
        {
            Int16 sampleId = compoundRow.SampleID;
            // If we are returning batch data, the simple id will be -1 and we will resort to the 
            // sample id associated with the method being edited(only set when the cached rows
            // can be returned).
            if ( -1 == Convert.ToInt32( sampleId ) )
            {
                // A sample id of -1 marks method-level rows, so the lookup falls back to the
                // sample being edited.
                return GetManuallyIntegratedPeakRow( compoundRow.CompoundID );
            }
            
            Int16 compoundId = compoundRow.CompoundID;
            QuantitationDataSet.BatchRow sampleRow = compoundRow.BatchRowParent;
            {
                if ( MIPeakPreserved( compoundId ) )
                {
                    PreservedSampleResults psr = null;
                    if ( m_sampleResultTable.TryGetValue( sampleId, out psr ) )
                    {
                        return psr.GetManuallyIntegratedPeakRow( compoundId );
                    }
                    else
                    {
                        // Results for this sample are captured on first request; the indexer below
                        // then relies on SaveManualIntegrationResults having added the entry.
                        SaveManualIntegrationResults( sampleRow );
                        return m_sampleResultTable[sampleId].GetManuallyIntegratedPeakRow( compoundId );
                    }
                }
            }
            return null;
        }

        public QuantitationDataSet.PeakQualifierRow GetManuallyIntegratedQualifierRow( Int16 compoundId, Int16 qualifierId )
        {
            // If no sample is being edited, there are no saved rows to return.
            if ( -1 != Convert.ToInt32( m_methodEditSampleId ) )
            {
                if ( MIQualifierPreserved( compoundId, qualifierId ) )
                {
                    PreservedSampleResults psr = null;
                    if ( m_sampleResultTable.TryGetValue( m_methodEditSampleId, out psr ) )
                    {
                        return psr.GetManuallyIntegratedQualifierPeakRow( compoundId, qualifierId );
                    }
                }
            }
            return null;
        }

        public QuantitationDataSet.PeakQualifierRow GetManuallyIntegratedQualifierRow( QuantitationDataSet.TargetQualifierRow qualifierRow )
        {
            Int16 sampleId = qualifierRow.SampleID;
            // If we are returning batch data, the simple id will be -1 and we will resort to the 
            // sample id associated with the method being edited(only set when the cached rows
            // can be returned).
            if ( -1 == Convert.ToInt32( sampleId ) )
            {
                return GetManuallyIntegratedQualifierRow( qualifierRow.CompoundID, qualifierRow.QualifierID );
            }

            Int16 compoundId = qualifierRow.CompoundID;
            Int16 qualifierId = qualifierRow.QualifierID;
            
            QuantitationDataSet.BatchRow sampleRow = qualifierRow.TargetCompoundRowParent.BatchRowParent;
            {
                if ( MIQualifierPreserved( compoundId, qualifierId ) )
                {
                    PreservedSampleResults psr = null;
                    if ( m_sampleResultTable.TryGetValue( sampleId, out psr ) )
                    {
                        return psr.GetManuallyIntegratedQualifierPeakRow( compoundId, qualifierId );
                    }
                    else
                    {
                        // Same on-demand capture as for peak rows, which also refreshes the peak
                        // rows saved for this sample.
                        SaveManualIntegrationResults( sampleRow );
                        return m_sampleResultTable[sampleId].GetManuallyIntegratedQualifierPeakRow( compoundId, qualifierId );
                    }
                }
            }
            return null;
        }

        public void SaveManualIntegrationResults( QuantitationDataSet.BatchRow sampleRow )
        {
            // A repeat call replaces the sample's earlier snapshot instead of keeping the first
            // one.
            if ( m_sampleResultTable.ContainsKey( sampleRow.SampleID ) )
            {
                m_sampleResultTable.Remove( sampleRow.SampleID );
            }
            // A sample that is its own calibration reference becomes the sample used by the
            // compound-id-only lookups.
            if(!sampleRow.IsCalibrationReferenceSampleIDNull() && sampleRow.CalibrationReferenceSampleID == sampleRow.SampleID )
                m_methodEditSampleId = sampleRow.SampleID;

            PreservedSampleResults psr = new PreservedSampleResults( this, sampleRow );
            // The key was removed above, so this check only matters if the constructor itself
            // added an entry for this sample.
            if(!m_sampleResultTable.ContainsKey(sampleRow.SampleID))
                m_sampleResultTable.Add(sampleRow.SampleID, psr);
        }

        private bool MIPeakPreserved( Int16 compoundId )
        {
            // The compound id is not consulted; preservation depends only on the method's deleted
            // flags.
            return ( !m_methodDS.CompoundsDeleted );
        }

        private bool MIQualifierPreserved( Int16 compoundId, Int16 qualifierId )
        {
            return ( !m_methodDS.CompoundsDeleted && !m_methodDS.QualifiersDeleted );
        }

        /// <summary>
        /// Snapshot of one sample's hand-integrated peak and qualifier rows, copied into the shared
        /// saved results set so later batch changes do not alter them.
        /// </summary>
        private class PreservedSampleResults
        {
            private MethodSetupContext m_context;

            // The sample for which these results are preserved.
            Int16 m_sampleID;

            /// <summary>
            /// A collection of rows containing compounds that are to be preserved in the method
            /// resulting from the method setup dialogs. The rows are collected when the method
            /// setup process is initiated, however, comparison is deferred.
            /// </summary>
            private Dictionary<Int16, QuantitationDataSet.PeakRow> m_miPeakRows;
            private Dictionary<TargetQualifierRowId, QuantitationDataSet.PeakQualifierRow> m_miPeakQualifierRows;

            internal PreservedSampleResults( MethodSetupContext methodSetupContext, QuantitationDataSet.BatchRow sampleRow )
            {
                m_context = methodSetupContext;
                m_sampleID = sampleRow.SampleID;
                SaveManualIntegrationResults( sampleRow );
            }

            internal BatchDataSet BatchDS { get { return m_context.BatchDS; } }
            internal MethodDataSet MethodDS { get { return m_context.MethodDS; } }
            internal QuantitationDataSet SavedResultsDS { get { return m_context.SavedResultsDS; } }


            internal QuantitationDataSet.PeakRow GetManuallyIntegratedPeakRow( Int16 compoundId )
            {
                QuantitationDataSet.PeakRow preservedRow = null;
                m_miPeakRows.TryGetValue( compoundId, out preservedRow );
                return preservedRow;
            }

            internal QuantitationDataSet.PeakQualifierRow GetManuallyIntegratedQualifierPeakRow( Int16 compoundId, Int16 qualifierId )
            {
                QuantitationDataSet.PeakQualifierRow preservedRow = null;
                // Batch id 0 is used for the key, so a match only occurs for rows saved from batch
                // 0.
                TargetQualifierRowId key = new TargetQualifierRowId( 0, m_sampleID, compoundId, qualifierId );
                m_miPeakQualifierRows.TryGetValue( key, out preservedRow );
                return preservedRow;
            }

            internal List<QuantitationDataSet.PeakRow> GetManuallyIntegratedPeakRows()
            {
                return new List<QuantitationDataSet.PeakRow>( m_miPeakRows.Values );
            }

            internal List<QuantitationDataSet.PeakQualifierRow> GetManuallyIntegratedQualifierRows()
            {
                return new List<QuantitationDataSet.PeakQualifierRow>( m_miPeakQualifierRows.Values );
            }

            /// <summary>
            /// Method keeps references to batch rows for compounds with peaks that
            /// had been manually integrated.  
            /// </summary>
            /// <remarks>
            /// This method only looks at small molecule data, it is called when the method setup control dialog
            /// is presented to allow compounds to be added for method setup. The batch table will contain all of the
            /// compounds. The method setup process opts not to delete the deselected compounds from the batch 
            /// because those compounds may have been manually integrated.  For those that are manually integrated
            /// the info is saved, then restored post method setup.
            /// 
            /// Another case to handle it when during method setup a compound and/or qualifier is deselected.  
            /// The actual configuration occurs and a "DeletedCompounds" event is fired.  We do to want to save these so
            /// we qualify the compounds we find against the compounds in the current method dataset.  If not the
            /// caller will see preserved data when the obsolete compounds wer selected before config for method setup.
            /// These compounds would be incorrectly indicated as preserved.
            /// 
            /// Compounds that are not deleted need a compound is special consideration because these compounds could 
            /// have changed in a way that would not allow the preservation of the primary peak.
            /// These indicate that the change in the peak are indicative of the change in compounds resulting in one 
            /// having no peak even thought the peak is integrated.
            /// 
            /// We already know the MI info is preserved, now we need to determine if the peak and/or compound themselves
            /// are preserved.
            /// </remarks>
            internal void SaveManualIntegrationResults( QuantitationDataSet.BatchRow sampleRow )
            {
                // Both maps are rebuilt from scratch on each call.
                m_miPeakRows = new Dictionary<Int16, QuantitationDataSet.PeakRow>();
                m_miPeakQualifierRows = new Dictionary<TargetQualifierRowId, QuantitationDataSet.PeakQualifierRow>();

                // Any exception ends the scan silently, leaving whatever rows were saved before
                // it.
                try
                {
                    foreach ( QuantitationDataSet.TargetCompoundRow batchCompoundRow in sampleRow.GetTargetCompoundRows() )
                    {
                        Int16 compoundId = batchCompoundRow.CompoundID;

                        // If there is a compound in the method data set that should match with a compound in the batch, then
                        // check to see if we want to save the peak.
                        QuantitationDataSet.TargetCompoundRow methodCompoundRow = MethodDS.TargetCompound.FindByBatchIDSampleIDCompoundID(
                            -1, -1, compoundId );
                        // Compounds with no method-level row (batch -1, sample -1) are skipped
                        // along with their qualifiers.
                        if ( null != methodCompoundRow )
                        {
                            if ( KeepTargetPeak( batchCompoundRow, methodCompoundRow ) )
                            {
                                // Get the primary peak from the batch compound row.
                                QuantitationDataSet.PeakRow primaryPeakRow = (QuantitationDataSet.PeakRow)BatchDS.FindPrimaryPeak( batchCompoundRow );

                                if ( null != primaryPeakRow )
                                {
                                    // Add throws on a duplicate compound id, which would end the
                                    // scan through the catch below.
                                    m_miPeakRows.Add( batchCompoundRow.CompoundID, CopyAndSavePeakRow( primaryPeakRow ) );
                                }
                            }
                            // Check each qualifer to see
                            foreach ( QuantitationDataSet.TargetQualifierRow batchQualifierRow in batchCompoundRow.GetTargetQualifierRows() )
                            {
                                QuantitationDataSet.TargetQualifierRow methodQualifierRow = MethodDS.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                                    -1, -1, compoundId, batchQualifierRow.QualifierID );

                                // If there is not a qualifier in the method data set for the current batch qualifier,
                                // skip this qualifier, but check the next qualifier.
                                if (null == methodQualifierRow ||
                                    !KeepQualifierPeak( batchQualifierRow, methodQualifierRow ))
                                {
                                    continue;
                                }

                                foreach ( QuantitationDataSet.PeakQualifierRow peakQualifierRow in batchQualifierRow.GetPeakQualifierRows() )
                                {
                                    if ( peakQualifierRow.ManuallyIntegrated )
                                    {
                                        TargetQualifierRowId key = new TargetQualifierRowId( batchQualifierRow.BatchID, batchQualifierRow.SampleID,
                                            compoundId, batchQualifierRow.QualifierID );

                                        m_miPeakQualifierRows.Add( key, CopyAndSaveQualifierPeakRow( peakQualifierRow ) );

                                        // Add the integrated peak row if it is preserved from the peak qualifier.
                                        if ( m_miPeakRows.ContainsKey( compoundId ) )
                                        {
                                            break;
                                        }

                                        // The qualifier's parent peak is kept so the qualifier's
                                        // compound also has a saved peak row, even if the primary
                                        // peak was not kept.
                                        m_miPeakRows.Add( compoundId, CopyAndSavePeakRow( peakQualifierRow.PeakRowParent ) );
                                        // Only the first manually integrated peak of each
                                        // qualifier is saved.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch ( Exception )
                {
                }
            }
        

            /// <summary>
            /// Method to determine if a batch compound peak should be preserved.
            /// </summary>
            /// <param name="batchCompoundRow"></param>
            /// <param name="methodCompoundRow"></param>
            /// <returns></returns>
            /// <remarks>
            /// Using the extracted result of TargetCompound.SignalType rather than the extraction method 
            /// to avoid unnecessary hassle in checking the method where rows may not exist.
            /// </remarks>
            private static bool KeepTargetPeak( QuantitationDataSet.TargetCompoundRow batchCompoundRow,
                QuantitationDataSet.TargetCompoundRow methodCompoundRow )
            {
                QuantitationDataSet sampleDataSet = batchCompoundRow.Table.DataSet as QuantitationDataSet;
                
                QuantitationDataSet.PeakRow primaryPeakRow = (QuantitationDataSet.PeakRow)sampleDataSet.FindPrimaryPeak( batchCompoundRow );
                // Only a hand-integrated primary peak is a candidate; the remaining checks can
                // only turn it down.
                bool keepPeak = ( null != primaryPeakRow && primaryPeakRow.ManuallyIntegrated );
                
                if ( keepPeak )
                {
                    keepPeak = SameSignalAndScanType( batchCompoundRow, methodCompoundRow ) && PeakRTInExtractionWindow( batchCompoundRow, methodCompoundRow );
                }

                if ( keepPeak && "MS" == batchCompoundRow.SignalType )
                {
                    keepPeak = ( batchCompoundRow.MZ == methodCompoundRow.MZ 
                        && batchCompoundRow.MZExtractionWindowFilterLeft == methodCompoundRow.MZExtractionWindowFilterLeft
                        && batchCompoundRow.MZExtractionWindowFilterRight == methodCompoundRow.MZExtractionWindowFilterRight
                        && batchCompoundRow.MZExtractionWindowUnits == methodCompoundRow.MZExtractionWindowUnits );

                    // Two null SelectedMZ values count as equal; if exactly one is null they are
                    // not preserved.
                    bool selectedMZPreserved = ( ( batchCompoundRow.IsSelectedMZNull() == methodCompoundRow.IsSelectedMZNull() ) && batchCompoundRow.IsSelectedMZNull() ) 
                        || ( batchCompoundRow.IsSelectedMZNull() == methodCompoundRow.IsSelectedMZNull() && batchCompoundRow.SelectedMZ == methodCompoundRow.SelectedMZ );

                    keepPeak &= selectedMZPreserved;
                }

                return keepPeak;
            }

            private static bool KeepQualifierPeak( QuantitationDataSet.TargetQualifierRow batchQualifierRow,
                QuantitationDataSet.TargetQualifierRow methodQualifierRow )
            {
                // The result comes from the last hand-integrated peak row; with none it stays
                // false.
                bool keepPeak = false;
                foreach (QuantitationDataSet.PeakQualifierRow r in batchQualifierRow.GetPeakQualifierRows())
                {
                    if (r.ManuallyIntegrated)
                    {
                        QuantitationDataSet.TargetCompoundRow batchCompoundRow = batchQualifierRow.TargetCompoundRowParent;
                        QuantitationDataSet.TargetCompoundRow methodCompoundRow = methodQualifierRow.TargetCompoundRowParent;
                        keepPeak = SameSignalAndScanType( batchCompoundRow, methodCompoundRow );
                        if ( keepPeak && "MS" == batchCompoundRow.SignalType )
                        {
                            keepPeak = ( batchQualifierRow.MZ == methodQualifierRow.MZ 
                                && batchQualifierRow.MZExtractionWindowFilterLeft == methodQualifierRow.MZExtractionWindowFilterLeft
                                && batchQualifierRow.MZExtractionWindowFilterRight == methodQualifierRow.MZExtractionWindowFilterRight
                                && batchQualifierRow.MZExtractionWindowUnits == methodQualifierRow.MZExtractionWindowUnits );

                            bool selectedMZPreserved = ( ( batchQualifierRow.IsSelectedMZNull() == methodQualifierRow.IsSelectedMZNull() )
                                && batchQualifierRow.IsSelectedMZNull() ) ||
                                ( batchQualifierRow.IsSelectedMZNull() == methodQualifierRow.IsSelectedMZNull() && batchQualifierRow.SelectedMZ == methodQualifierRow.SelectedMZ );

                            keepPeak &= selectedMZPreserved;
                        }
                    }
                }
                
                return keepPeak;
            }
            private static bool SameSignalAndScanType( QuantitationDataSet.TargetCompoundRow batchCompoundRow, QuantitationDataSet.TargetCompoundRow methodCompoundRow )
            {
                bool sameSignal = false;
                // MS data are keyed by SignalType and ScanType only (MZ extraction is tracked seperatley).
                if ( "MS" == batchCompoundRow.SignalType )
                {
                    sameSignal = ( batchCompoundRow.ScanType == methodCompoundRow.ScanType );
                }
                else
                {
                    // UV and FLD data are keyed by SignalType, SignalName and SignalInstance.
                    bool sameName = ( ( batchCompoundRow.IsSignalNameNull() == methodCompoundRow.IsSignalNameNull() ) && batchCompoundRow.IsSignalNameNull() ) 
                        || ( batchCompoundRow.IsSignalNameNull() == methodCompoundRow.IsSignalNameNull() && batchCompoundRow.SignalName == methodCompoundRow.SignalName );

                    bool sameInstance = ( ( batchCompoundRow.IsSignalInstanceNull() == methodCompoundRow.IsSignalInstanceNull() ) && batchCompoundRow.IsSignalInstanceNull() ) 
                        || ( batchCompoundRow.IsSignalInstanceNull() == methodCompoundRow.IsSignalInstanceNull() && batchCompoundRow.SignalInstance == methodCompoundRow.SignalInstance );

                    sameSignal = ( sameName && sameInstance );
                }
                return sameSignal;
            }

            private static bool PeakRTInExtractionWindow( QuantitationDataSet.TargetCompoundRow batchCompoundRow, QuantitationDataSet.TargetCompoundRow methodCompoundRow )
            {
                // If there is no peak retention time, the rows are preserved.
                bool PeakRTInExtractionWindow = true;
                if ( !batchCompoundRow.IsRetentionTimeNull() )
                {
                    double retentionTime = methodCompoundRow.RetentionTime;
                    double leftDelta;
                    double rightDelta;

                    if ( Enums.RTRecognitionWindowUnits_Minutes == methodCompoundRow.RetentionTimeDeltaUnits )
                    {
                        leftDelta = methodCompoundRow.LeftRetentionTimeDelta;
                        rightDelta = methodCompoundRow.RightRetentionTimeDelta;
                    }
                    else // Percent
                    {
                        // Percent deltas scale with the method retention time: RT 5.0 with deltas
                        // of 10 gives 0.5 each way, so the window is 4.5 to 5.5.
                        double m = retentionTime/100.0;
                        leftDelta = methodCompoundRow.LeftRetentionTimeDelta * m;
                        rightDelta = methodCompoundRow.RightRetentionTimeDelta * m;
                    }
                    double left = retentionTime - leftDelta;
                    double right = retentionTime + rightDelta;

                    // Both ends are inclusive.
                    PeakRTInExtractionWindow = ( batchCompoundRow.RetentionTime >= left ) && ( batchCompoundRow.RetentionTime <= right );
                }
                return PeakRTInExtractionWindow;
            }

            private QuantitationDataSet.PeakRow CopyAndSavePeakRow( QuantitationDataSet.PeakRow row )
            {
                QuantitationDataSet.PeakDataTable dataTable = SavedResultsDS.Peak;
                QuantitationDataSet.PeakRow newRow = dataTable.NewPeakRow();

                foreach ( DataColumn column in dataTable.Columns )
                {
                    // Columns are copied by name from the saved table's schema, so the source row
                    // must contain every one of those columns.
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                dataTable.AddPeakRow( newRow );

                return newRow;
            }

            private QuantitationDataSet.PeakQualifierRow CopyAndSaveQualifierPeakRow( QuantitationDataSet.PeakQualifierRow row )
            {
                QuantitationDataSet.PeakQualifierDataTable dataTable = SavedResultsDS.PeakQualifier;
                QuantitationDataSet.PeakQualifierRow newRow = dataTable.NewPeakQualifierRow();

                foreach ( DataColumn column in dataTable.Columns )
                {
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                dataTable.AddPeakQualifierRow( newRow );

                return newRow;
            }
        }
    }
}
