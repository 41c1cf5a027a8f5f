/*
 * Gives typed, table-by-table access to one quantitation data set: batch, target compound, target
 * qualifier, calibration, peak and peak qualifier rows. Each table has a count property and a
 * Get...Rows method returning an array. Single rows are found by composite short keys that grow by
 * one field per level, starting from batchID and sampleID. Helpers that take an ITargetCompoundRow
 * find its calibration rows, primary peak, calibration reference and related ISTD compound.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Data;

    public interface IQuantDataSet
    {
        /// <summary>
        /// Typed as System.Data.PropertyCollection, which is a Hashtable, so entries are untyped
        /// key/value pairs and every read needs a cast.
        /// </summary>
        PropertyCollection BatchProperties
        {
            get;
        }
        
        INumericFormat NumberFormat
        {
            get;
        }
        
        int BatchRowCount
        {
            get;
        }
        
        int TargetCompoundRowCount
        {
            get;
        }
        
        int TargetQualifierRowCount
        {
            get;
        }
        
        int CalibrationRowCount
        {
            get;
        }
        
        int PeakRowCount
        {
            get;
        }
        
        int PeakQualifierRowCount
        {
            get;
        }
        
        IBatchRow[] GetBatchRows();
        
        ITargetCompoundRow[] GetTargetCompoundRows();
        
        ITargetQualifierRow[] GetTargetQualifierRows();

        ICalibrationRow[] GetCalibrationRows();
        
        ICalibrationRow[] GetCalibrationRowsForCompound(ITargetCompoundRow compoundRow);
        
        ITargetCompoundRow GetCalReferenceForCompound(ITargetCompoundRow compoundRow);
        
        /// <summary>
        /// Creation takes the compound row rather than raw keys. DeleteAllCalibrationRows below
        /// clears every calibration row at once, not per compound.
        /// </summary>
        ICalibrationRow CreateCalibrationRowForCompound(ITargetCompoundRow compoundRow);

        void DeleteAllCalibrationRows();
        IPeakRow[] GetPeakRows();
        
        IPeakQualifierRow[] GetPeakQualifierRows();
        
        IBatchRow FindBatchRow(short batchID,
                               short sampleID);
        
        ITargetCompoundRow FindTargetCompoundRow(short batchID,
                                                 short sampleID,
                                                 short compoundID);
        
        ITargetQualifierRow FindTargetQualifierRow(short batchID,
                                                   short sampleID,
                                                   short compoundID,
                                                   short qualifierID);
        
        ICalibrationRow FindCalibrationRow(short batchID,
                                           short sampleID,
                                           short compoundID,
                                           short levelID);
        
        IPeakRow FindPeakRow(short batchID,
                             short sampleID,
                             short compoundID,
                             short peakID);
        
        /// <summary>
        /// Five-part key: qualifierID comes before peakID, after the batch, sample and compound
        /// keys.
        /// </summary>
        IPeakQualifierRow FindPeakQualifierRow(short batchID,
                                               short sampleID,
                                               short compoundID,
                                               short qualifierID,
                                               short peakID);

        IPeakRow FindPrimaryPeakRow(ITargetCompoundRow compoundRow);
        
        ITargetCompoundRow FindRelatedISTDCompound(ITargetCompoundRow compoundRow);

        /// <summary>
        /// A single settable flag for the whole data set, not one per table or row.
        /// </summary>
        bool ColumnEventsDisabled
        {
            get;
            set;
        }

        IBatchTable BatchTable { get; }
    }
}
