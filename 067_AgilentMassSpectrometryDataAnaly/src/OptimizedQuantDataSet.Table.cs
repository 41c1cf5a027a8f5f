/*
 * Wraps the typed QuantitationDataSet tables of one batch in tables of optimized row objects, each
 * kept as a list plus an ID index. Every constructor copies the source rows into new row objects,
 * attaches each copy to its parent row, and only then builds the index from the finished list;
 * compound and qualifier tables pick a single-sample index when the dataset has exactly one batch
 * row. Add methods register with the index first, so a duplicate ID throws before the list
 * changes, and Remove methods act only on rows already in the list. Finders return null for a
 * batch ID other than the dataset's and otherwise ask the index.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   public partial class OptimizedQuantDataSet : IQuantDataSet
   {
      //-------------------------------
      //   Calibration Row Table
      //-------------------------------

      public class CalibrationRowTable
      {
         /// <summary>
         /// Owning dataset; supplies the BatchID that the finder checks against.
         /// </summary>
         private OptimizedQuantDataSet _dataSet;
         /// <summary>
         /// Kept only to expose its Columns schema.
         /// </summary>
         private QuantitationDataSet.CalibrationDataTable  _sourceTable;
         private List<CalibrationRow> _rows;
         /// <summary>
         /// Must mirror _rows: every add, remove and clear updates both, or finders and Rows
         /// disagree.
         /// </summary>
         private ICalibrationRowIndex _index;

         /// <summary>
         /// Select() with no filter returns the table's rows as DataRow[], cast here to the typed
         /// array the main constructor takes.
         /// </summary>
         internal CalibrationRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.CalibrationDataTable sourceTable) : this(dataSet, sourceTable, (QuantitationDataSet.CalibrationRow[])sourceTable.Select())
         {}

         internal CalibrationRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.CalibrationDataTable sourceTable, QuantitationDataSet.CalibrationRow[] sourceRows)
         {
            _dataSet        = dataSet;
            _sourceTable    = sourceTable;
            // Must run before the index is built, since the index constructor reads _rows; a
            // duplicate ID among the source rows throws ArgumentException from Dictionary.Add
            // there.
            InitRows(sourceRows);
            _index = new CalibrationRowIndex(_rows);
         }

         #region Init Rows

         private void InitRows(QuantitationDataSet.CalibrationRow[] sourceRows)
         {
            _rows = new List<CalibrationRow>(sourceRows.Length);

            foreach(QuantitationDataSet.CalibrationRow sourceRow in sourceRows)
            {
               // Each copy is bound to this table, filled from its source row, listed, and then
               // attached to its parent compound row as it loads.
               CalibrationRow row = new CalibrationRow(this);
               row.CopyFrom(sourceRow);
               _rows.Add(row);
               row.TargetCompoundRowParent.AddCalibrationChildRow(row);
            }
         }

         #endregion

         internal OptimizedQuantDataSet         QuantDataSet      { get { return _dataSet; } }
         internal DataColumnCollection          Columns           { get { return _sourceTable.Columns; } }
         internal List<CalibrationRow>          Rows              { get { return _rows; }  }

         #region Public Methods

         /// <summary>
         /// Returns a row bound to this table but neither listed nor indexed until it is passed to
         /// AddCalibrationRow.
         /// </summary>
         public CalibrationRow NewCalibrationRow()
         {
            return new CalibrationRow(this);
         }

         public void AddCalibrationRow (CalibrationRow row)
         {
            // Registering with the index first means a duplicate throws before _rows is touched,
            // keeping list and index in step.
            if(!_index.AddRow(row))
                throw new ArgumentException("A CalibrationRow with this ID has already been added");

            _rows.Add(row);
         }

         public void RemoveCalibrationRow (CalibrationRow row)
         {
            // List.Contains is a linear scan; a row not in this table is ignored, so the index is
            // never asked to drop a key that belongs to a different row with the same IDs.
            if(_rows.Contains(row))
            {
               _rows.Remove(row);
               _index.RemoveRow(row);
            }
         }

         public void DeleteCalibrationRows()
         {
            // List and index are cleared together so no stale key can satisfy a later lookup.
            _rows.Clear();
            _index.Clear();
         }

         #endregion


         internal CalibrationRow FindByBatchIDSampleIDCompoundIDLevelID(short batchID, short sampleID, short compoundID, short levelID)
         {
            // Rows of any batch other than the dataset's own are never held, so this returns null
            // without consulting the index.
            if(batchID != _dataSet.BatchID)
               return null;

            // sampleID is passed through even though a single-sample index ignores it.
            return _index.Lookup(sampleID, compoundID, levelID);
         }
      }

      #region Peak Row Table

      public class PeakRowTable
      {
         private OptimizedQuantDataSet _dataSet;
         private QuantitationDataSet.PeakDataTable  _schemaTable;
         private List<PeakRow> _rows;
         private IPeakRowIndex _index;

         /// <summary>
         /// Default form loads every source row, not only manually integrated ones.
         /// </summary>
         internal PeakRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.PeakDataTable schemaTable) : this(dataSet, schemaTable, (QuantitationDataSet.PeakRow[])schemaTable.Select(), false)
         {}

         internal PeakRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.PeakDataTable schemaTable, QuantitationDataSet.PeakRow[] sourceRows, bool manualIntegrationOnly)
         {
            _dataSet     = dataSet;
            _schemaTable = schemaTable;

            // manualIntegrationOnly keeps only manually integrated rows and copies them with
            // CopyManualIntegrationFrom; otherwise every row is copied with CopyFrom.
            if ( manualIntegrationOnly ) 
               InitRows_ManualIntegrationOnly(sourceRows);
            else
               InitRows(sourceRows);

            if ( _dataSet.BatchRowCount == 1 )
               _index = new PeakRowIndex(_rows);
            else
               _index = new PeakRowIndex(_rows); 
         }

         #region Init Rows

         private void InitRows_ManualIntegrationOnly(QuantitationDataSet.PeakRow[] sourceRows)
         {
            // No capacity is given because the number of rows that pass the filter is not known in
            // advance.
            _rows = new List<PeakRow>();

            foreach(QuantitationDataSet.PeakRow sourceRow in sourceRows)
            {
               // IsManuallyIntegratedNull is checked first because reading a typed-row column that
               // holds DBNull throws; a null flag counts as not manually integrated.
               if ( !sourceRow.IsManuallyIntegratedNull() && sourceRow.ManuallyIntegrated )
               {
                  PeakRow row = new PeakRow(this);
                  row.CopyManualIntegrationFrom(sourceRow);
                  _rows.Add(row);
                  row.TargetCompoundRowParent.AddPeakChildRow(row);
               }
            }
         }

         private void InitRows (QuantitationDataSet.PeakRow[] sourceRows)
         {
            // Presized, since every source row is kept.
            _rows = new List<PeakRow>(sourceRows.Length);

            foreach(QuantitationDataSet.PeakRow sourceRow in sourceRows)
            {
               PeakRow peakRow = new PeakRow(this);
               peakRow.CopyFrom(sourceRow);
               _rows.Add(peakRow);
               peakRow.TargetCompoundRowParent.AddPeakChildRow(peakRow);
            }
         }

         #endregion

         internal OptimizedQuantDataSet         QuantDataSet      { get { return _dataSet; } }
         internal DataColumnCollection          Columns           { get { return _schemaTable.Columns; } }
         internal List<PeakRow>                 Rows              { get { return _rows; }  }

         #region Public Methods

         public PeakRow NewPeakRow()
         {
            return new PeakRow(this);
         }

         /// <summary>
         /// Index first, so a duplicate throws before the row is listed or attached to its parent
         /// compound.
         /// </summary>
         public void AddPeakRow (PeakRow row)
         {
            if(!_index.AddRow(row))
                throw new ArgumentException("A PeakRow with this ID has already been added");

            _rows.Add(row);

            // Attaching here matches the load path, so the parent's child peak list includes rows
            // added later.
            row.TargetCompoundRowParent.AddPeakChildRow(row);
         }

         public void RemovePeakRow (PeakRow row)
         {
            // Only rows already listed are removed from the index, so a foreign row cannot evict
            // another row's key.
            if(_rows.Contains(row))
            {
               _index.RemoveRow(row);
               _rows.Remove(row);
            }
         }

         /// <summary>
         /// Besides list and index, tells the dataset's TargetCompound to drop each compound's
         /// child peak rows, so parents do not keep peaks this table no longer holds.
         /// </summary>
         public void Clear()
         {
            _rows.Clear();
            _index.Clear();
            _dataSet.TargetCompound.ClearAllChildPeakRows();
         }

         #endregion

         internal PeakRow FindByBatchIDSampleIDCompoundIDPeakID(short batchID, short sampleID, short compoundID, short peakID)
         {
            // A foreign batch ID misses without an index lookup.
            if(batchID != _dataSet.BatchID)
               return null;

            return _index.Lookup(sampleID, compoundID, peakID);
         }

      }

      #endregion

      #region Peak Qualifier Row Table

      public class PeakQualifierRowTable
      {
         private OptimizedQuantDataSet _dataSet;
         private QuantitationDataSet.PeakQualifierDataTable  _schemaTable;
         private List<PeakQualifierRow> _rows;
         private IPeakQualifierRowIndex _index;

         /// <summary>
         /// Default form loads every source peak-qualifier row.
         /// </summary>
         internal PeakQualifierRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.PeakQualifierDataTable schemaTable) : this(dataSet, schemaTable, (QuantitationDataSet.PeakQualifierRow[])schemaTable.Select(), false)
         {}

         internal PeakQualifierRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.PeakQualifierDataTable schemaTable, QuantitationDataSet.PeakQualifierRow[] sourceRows, bool manualIntegrationOnly)
         {
            _dataSet     = dataSet;
            _schemaTable = schemaTable;

            if ( manualIntegrationOnly ) 
               InitRows_ManualIntegrationOnly(sourceRows);
            else
               InitRows(sourceRows);

            if ( _dataSet.BatchRowCount == 1 )
               _index = new PeakQualifierRowIndex(_rows);
            else
               _index = new PeakQualifierRowIndex(_rows); 
         }

         #region Init Rows

         /// <summary>
         /// Same filter as the peak table: only rows whose ManuallyIntegrated flag is non-null and
         /// true are copied.
         /// </summary>
         private void InitRows_ManualIntegrationOnly(QuantitationDataSet.PeakQualifierRow[] sourceRows)
         {
            _rows = new List<PeakQualifierRow>();

            foreach(QuantitationDataSet.PeakQualifierRow sourceRow in sourceRows)
            {
               // The null check must come first, since reading a DBNull flag on a typed row
               // throws.
               if ( !sourceRow.IsManuallyIntegratedNull() && sourceRow.ManuallyIntegrated )
               {
                  PeakQualifierRow row = new PeakQualifierRow(this);
                  row.CopyManualIntegrationFrom(sourceRow);
                  _rows.Add(row);
                  // Peak-qualifier rows attach to their parent target qualifier row rather than to
                  // a compound.
                  row.TargetQualifierRowParent.AddPeakQualifierChildRow(row);
               }
            }
         }

         private void InitRows (QuantitationDataSet.PeakQualifierRow[] sourceRows)
         {
            _rows = new List<PeakQualifierRow>(sourceRows.Length);

            foreach(QuantitationDataSet.PeakQualifierRow sourceRow in sourceRows)
            {
               PeakQualifierRow row = new PeakQualifierRow(this);
               row.CopyFrom(sourceRow);
               _rows.Add(row);
               row.TargetQualifierRowParent.AddPeakQualifierChildRow(row);
            }
         }

         #endregion

         internal OptimizedQuantDataSet         QuantDataSet      { get { return _dataSet; } }
         internal DataColumnCollection          Columns           { get { return _schemaTable.Columns; } }
         internal List<PeakQualifierRow>        Rows              { get { return _rows; }  }

         #region Public Methods

         public PeakQualifierRow NewPeakQualifierRow()
         {
            return new PeakQualifierRow(this);
         }

         public void AddPeakQualifierRow (PeakQualifierRow row)
         {
            // A duplicate throws before the row is listed or attached to its parent qualifier.
            if(!_index.AddRow(row))
                throw new ArgumentException("A PeakQualifierRow with this ID has already been added");

            _rows.Add(row);
            row.TargetQualifierRowParent.AddPeakQualifierChildRow(row);
         }

         public void RemovePeakQualifierRow (PeakQualifierRow row)
         {
            // Rows not in this table are ignored, leaving the index untouched.
            if(_rows.Contains(row))
            {
               _rows.Remove(row);
               _index.RemoveRow(row);
            }
         }

         public void Clear()
         {
            _rows.Clear();
            _index.Clear();
         }

         #endregion

         internal PeakQualifierRow FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
            short batchID, short sampleID, short compoundID, short qualifierID, short peakID)
         {
            // Returns null for any batch ID other than the dataset's.
            if(batchID != _dataSet.BatchID)
               return null;

            // All four remaining IDs go to the index, which builds its key from them.
            return _index.Lookup(sampleID, compoundID, qualifierID, peakID);
         }

      }

      #endregion

      #region Target Compound Row Table

      public class TargetCompoundRowTable
      {
         private OptimizedQuantDataSet _dataSet;
         private QuantitationDataSet.TargetCompoundDataTable  _sourceTable;
         private List<TargetCompoundRow> _rows;
         /// <summary>
         /// Compound index; its form depends on the dataset's batch row count.
         /// </summary>
         private ICompoundRowIndex _index;

         internal TargetCompoundRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.TargetCompoundDataTable sourceTable) : this(dataSet, sourceTable, (QuantitationDataSet.TargetCompoundRow[])sourceTable.Select())
         {}

         internal TargetCompoundRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.TargetCompoundDataTable sourceTable, QuantitationDataSet.TargetCompoundRow[] sourceRows)
         {
            _dataSet        = dataSet;
            _sourceTable    = sourceTable;
            InitRows(sourceRows);
            // Exactly one batch row selects the single-sample index; any other count, including
            // zero, selects the general one.
            if ( _dataSet.BatchRowCount == 1 )
               _index = new CompoundRowIndex_SingleSample (_rows); 
            else
               _index = new CompoundRowIndex (_rows);
         }

         #region Init Rows

         private void InitRows(QuantitationDataSet.TargetCompoundRow[] sourceRows)
         {
            _rows = new List<TargetCompoundRow>(sourceRows.Length);

            foreach(QuantitationDataSet.TargetCompoundRow sourceRow in sourceRows)
            {
               TargetCompoundRow row = new TargetCompoundRow(this);
               row.CopyFrom(sourceRow);
               _rows.Add(row);
               // Each compound attaches to its parent batch row while loading.
               row.BatchRowParent.AddTargetCompoundChildRow(row);
            }
         }

         #endregion

         internal OptimizedQuantDataSet         QuantDataSet      { get { return _dataSet; } }
         internal DataColumnCollection          Columns           { get { return _sourceTable.Columns; } }
         internal List<TargetCompoundRow>       Rows              { get { return _rows; } }
         /// <summary>
         /// Count of listed compound rows, which matches the index as long as adds and removes go
         /// through this table.
         /// </summary>
         internal int                           RowCount          { get { return _rows.Count; } }

         #region Public Methods

         public TargetCompoundRow NewTargetCompoundRow()
         {
            return new TargetCompoundRow(this);
         }

         public void AddTargetCompoundRow (TargetCompoundRow row)
         {
            // Index first, so a duplicate throws before _rows changes.
            if(!_index.AddRow(row))
               throw new ArgumentException("A TargetCompoundRow with this ID has already been added");

            _rows.Add(row);
         }

         /// <summary>
         /// The row is removed from both the list and the index.
         /// </summary>
         public void RemoveTargetCompoundRow (TargetCompoundRow row)
         {
            // A row not in the list is ignored and the index is left alone.
            if(_rows.Contains(row))
            {
               _rows.Remove(row);
               _index.RemoveRow(row);
            }
         }

         #endregion

         /// <summary>
         /// Asks each compound to drop its child peak rows; the compound rows themselves stay
         /// listed and indexed.
         /// </summary>
         internal void ClearAllChildPeakRows()
         {
            foreach(TargetCompoundRow row in _rows)
               row.ClearPeakRows();
         }

         internal TargetCompoundRow FindByBatchIDSampleIDCompoundID(short batchID, short sampleID, short compoundID)
         {
            // Any batch ID other than the dataset's returns null immediately.
            if(batchID != _dataSet.BatchID)
               return null;

            // The index receives only sample and compound IDs; the batch was checked above.
            return _index.Lookup(sampleID, compoundID);
         }
      }

      #endregion 

      #region TargetQualifierRowTable

      public class TargetQualifierRowTable
      {
         private OptimizedQuantDataSet _dataSet;
         /// <summary>
         /// Kept only for its Columns schema; it shares the constructor parameter's name, hence
         /// this. in the constructor.
         /// </summary>
         private QuantitationDataSet.TargetQualifierDataTable sourceTable;
         private List<TargetQualifierRow> _rows;
         private IQualifierRowIndex _index;

         internal TargetQualifierRowTable(OptimizedQuantDataSet dataSet, QuantitationDataSet.TargetQualifierDataTable sourceTable) : this(dataSet, sourceTable, (QuantitationDataSet.TargetQualifierRow[])sourceTable.Select())
         {	}

         internal TargetQualifierRowTable(OptimizedQuantDataSet dataSet, 
            QuantitationDataSet.TargetQualifierDataTable sourceTable, QuantitationDataSet.TargetQualifierRow[] sourceQualifierRows)
         {
            _dataSet        = dataSet;
            // this. is required because the parameter has the same name as the field.
            this.sourceTable  = sourceTable;
            InitTargetQualifierRows(sourceQualifierRows);

            // With one batch row, QualifierRowIndex_SingleSample keys on compound and qualifier
            // IDs alone, so lookups ignore the sample ID.
            if ( _dataSet.BatchRowCount == 1)
               _index = new QualifierRowIndex_SingleSample (_rows);
            else
               _index = new QualifierRowIndex (_rows);

         }

         private void InitTargetQualifierRows(QuantitationDataSet.TargetQualifierRow[] sourceRows)
         {
            _rows = new List<TargetQualifierRow>(sourceRows.Length);

            foreach(QuantitationDataSet.TargetQualifierRow sourceRow in sourceRows)
            {
               TargetQualifierRow row = new TargetQualifierRow(this);
               row.CopyFrom(sourceRow);
               _rows.Add(row);
               // Each qualifier row attaches to its parent compound row as it loads.
               row.TargetCompoundRowParent.AddTargetQualifierChildRow(row);
            }
         }

         internal OptimizedQuantDataSet         QuantDataSet      { get { return _dataSet; } }
         internal DataColumnCollection          Columns           { get { return sourceTable.Columns; } }
         internal List<TargetQualifierRow>      Rows              { get { return _rows; } }

         //------------------------- Public methods

         public TargetQualifierRow NewTargetQualifierRow()
         {
            // The new row is bound to this table but not listed or indexed until
            // AddTargetQualifierRow.
            return new TargetQualifierRow(this);
         }

         public void AddTargetQualifierRow (TargetQualifierRow row)
         {
            // Index first, so a duplicate throws before the row is listed.
            if(!_index.AddRow(row))
                throw new ArgumentException("A TargetQualifierRow with this ID has already been added");

            _rows.Add(row);
         }

         public void RemoveTargetQualifierRow (TargetQualifierRow row)
         {
            // A row not in the list is ignored, leaving the index untouched.
            if(_rows.Contains(row))
            {
               _rows.Remove(row);
               _index.RemoveRow(row);
            }
         }

         /// <summary>
         /// Drops the child peak-qualifier rows under every qualifier row; the qualifier rows
         /// themselves stay listed and indexed.
         /// </summary>
         internal void ClearAllChildPeakQualifierRows()
         {
            foreach(TargetQualifierRow row in _rows)
               row.ClearPeakQualifierRows();
         }

         internal TargetQualifierRow FindByBatchIDSampleIDCompoundIDQualifierID(short batchID, short sampleID, short compoundID, short qualifierID)
         {
            // Returns null for a batch ID other than the dataset's before any index lookup.
            if(batchID != _dataSet.BatchID)
               return null;

            return _index.Lookup(sampleID, compoundID, qualifierID);
         }
      }

      #endregion
  }
}
