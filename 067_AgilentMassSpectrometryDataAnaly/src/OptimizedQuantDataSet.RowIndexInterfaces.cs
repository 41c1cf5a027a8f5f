using System.Data.Common;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;


// Utilities

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Represents an in-memory cache of data.
   /// </summary>
   public partial class OptimizedQuantDataSet : IQuantDataSet
   {
      // This class helps us organize composite indexing
      internal interface ICalibrationRowIndex
      {
         /// <summary>
         /// The bool result reports whether the row went into the index.
         /// </summary>
         bool  AddRow(CalibrationRow row);
         void  RemoveRow(CalibrationRow row);
         void  Clear();
         /// <summary>
         /// Finds the calibration row by its three short keys; the combination of sample, compound
         /// and level is what identifies a row in this index.
         /// </summary>
         CalibrationRow Lookup(short sampleID,short compoundID,short levelID);
      }

      // This class helps us organize composite indexing
      internal interface IPeakRowIndex
      {
         bool  AddRow(PeakRow row);
         void  RemoveRow(PeakRow row);
         PeakRow Lookup(short sampleID,short compoundID,short peakID);
         void    Clear();
      }

      // This class helps us organize composite indexing
      internal interface IPeakQualifierRowIndex
      {
         bool AddRow(PeakQualifierRow row);
         void RemoveRow(PeakQualifierRow row);
         /// <summary>
         /// The key has four parts here, as one peak row can have several qualifiers, each with its
         /// own peak.
         /// </summary>
         PeakQualifierRow Lookup(short sampleID,short compoundID,short qualifierID, short peakID);
         void Clear();
      }

      // This class helps us organize composite indexing
      internal interface ICompoundRowIndex
      {
         /// <summary>
         /// Unlike the calibration, peak and qualifier-peak indexes, this contract declares no
         /// Clear.
         /// </summary>
         bool  AddRow(TargetCompoundRow row);
         void  RemoveRow(TargetCompoundRow row);
         /// <summary>
         /// Only sample and compound form the key, so a compound row is unique per sample.
         /// </summary>
         TargetCompoundRow Lookup(short sampleID,short compoundID);
      }

      // This class helps us organize composite indexing
      internal interface IQualifierRowIndex
      {
         bool AddRow(TargetQualifierRow row);
         void RemoveRow(TargetQualifierRow row);
         TargetQualifierRow Lookup(short sampleID,short compoundID,short qualifierID);
      }

      // This class helps us organize composite indexing
      internal interface IBatchRowIndex
      {
         bool AddRow(BatchRow row);
         void RemoveRow(BatchRow row);
         /// <summary>
         /// Batch rows are looked up by sample alone.
         /// </summary>
         BatchRow Lookup(short sampleID);
      }
   }
}
