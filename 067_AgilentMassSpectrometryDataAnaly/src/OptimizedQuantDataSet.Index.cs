/*
 * Maps qualifier, calibration, peak and peak-qualifier rows to themselves through dictionaries
 * keyed by integers packed from the rows' 16-bit IDs, so the table classes can find a row by its
 * ID tuple in constant time. Each row kind has a general index that passes the sample ID into its
 * key and a single-sample form that leaves it out, so lookups there ignore the sampleID argument.
 * Constructors fill the dictionary from an existing row list with Dictionary.Add and throw on
 * duplicate keys, whereas AddRow reports a duplicate by returning false. RemoveRow and Lookup
 * recompute the key from IDs, so a row's IDs must not change while it is indexed, or its entry can
 * no longer be found or removed.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   public partial class OptimizedQuantDataSet : IQuantDataSet
   {
      #region Qualifier Row

      internal partial class QualifierRowIndex : IQualifierRowIndex
      {
         /// <summary>
         /// Checks first so a duplicate returns false instead of letting Dictionary.Add throw; the
         /// row already held under that key stays. TargetQualifierRowTable turns the false into an
         /// ArgumentException.
         /// </summary>
         bool IQualifierRowIndex.AddRow(TargetQualifierRow row)
         {
            ulong key = GetKey(row);
            if(_index.ContainsKey(key))
                 return false;

            _index.Add(key, row);
            return true;
         }

         /// <summary>
         /// Removes by key, not by reference: whatever row is indexed under these IDs is dropped,
         /// and an absent key is silently ignored.
         /// </summary>
         void IQualifierRowIndex.RemoveRow(TargetQualifierRow row)
         {
            _index.Remove(GetKey(row));
         }

         /// <summary>
         /// A miss returns null rather than throwing, which the table finders pass straight to
         /// their callers.
         /// </summary>
         TargetQualifierRow IQualifierRowIndex.Lookup(short sampleID, short compoundID, short qualifierID)
         {
            TargetQualifierRow row;

            if(_index.TryGetValue(GetKey(sampleID, compoundID, qualifierID), out row))
                return row;
            else
               return null;
         }
      }
      #endregion Qualifier Row

      #region Qualifier Row - Single Sample

      /// <summary>
      /// Chosen by TargetQualifierRowTable when the dataset has exactly one batch row. Keys hold
      /// only compound and qualifier IDs, so the sample ID of a row or lookup plays no part.
      /// </summary>
      internal class QualifierRowIndex_SingleSample : IQualifierRowIndex
      {
         private Dictionary<uint, TargetQualifierRow> _index;

         /// <summary>
         /// Dictionary.Add throws ArgumentException if the initial list holds two rows with the
         /// same compound and qualifier IDs; the capacity is presized to the list length.
         /// </summary>
         internal QualifierRowIndex_SingleSample (List<TargetQualifierRow> rows)
         {
            _index = new Dictionary<uint, TargetQualifierRow>(rows.Count);
            foreach(TargetQualifierRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private uint GetKey (TargetQualifierRow row)
         {
            return GetKey(row.CompoundID, row.QualifierID);
         }

         private uint GetKey(short compoundID, short qualifierID)
         {
            uint uCompoundID = (uint) compoundID;
            // Going through ushort keeps a negative qualifier ID to 16 bits; a direct uint cast
            // would sign-extend and set the upper bits, overwriting the compound field in the OR
            // below.
            uint uQualifierID = (uint) ((ushort)qualifierID);
            

            // Compound 3, qualifier 5 gives (3 << 16) | 5 = 0x00030005 = 196613. The shift
            // discards the compound's upper 16 bits, so every pair of shorts yields a distinct
            // key.
            return (uCompoundID << 16) | (uQualifierID);
         }

         bool IQualifierRowIndex.AddRow(TargetQualifierRow row)
         {
            uint key = GetKey(row);
            if(_index.ContainsKey(key))
                 return false;

            _index.Add(key, row);
            return true;
         }

         void IQualifierRowIndex.RemoveRow(TargetQualifierRow row)
         {
            _index.Remove(GetKey(row));
         }

         /// <summary>
         /// sampleID is accepted only to satisfy IQualifierRowIndex and is not used.
         /// </summary>
         TargetQualifierRow IQualifierRowIndex.Lookup(short sampleID, short compoundID, short qualifierID)
         {
            TargetQualifierRow row;

            if(_index.TryGetValue(GetKey(compoundID, qualifierID), out row))
                return row;
            else
               return null;
         }
      }

      #endregion  // Qualifier Row - Single Sample

      #region Calibration Row

      /// <summary>
      /// General calibration index keyed by sample, compound and level ID; CalibrationRowTable
      /// always uses this form.
      /// </summary>
      internal class CalibrationRowIndex : ICalibrationRowIndex
      {
         private Dictionary<ulong, CalibrationRow> _index;

         internal CalibrationRowIndex (List<CalibrationRow> rows)
         {
            _index = new Dictionary<ulong, CalibrationRow>(rows.Count);
            foreach(CalibrationRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private ulong GetKey (CalibrationRow row)
         {
            return GetKey(row.SampleID, row.CompoundID, row.LevelID);
         }

         private ulong GetKey(short sampleID, short compoundID, short levelID)
         {
            // Widening the sample ID to ulong first makes the shift by 32 happen in 64 bits; a
            // negative sample ID sign-extends into bits 32-63 but still yields a distinct upper
            // half.
            ulong uSampleID   = (ulong) sampleID;
            // The compound ID stays uint, so its shift by 16 happens in 32 bits and the result is
            // zero-extended when the OR widens it to ulong.
            uint  uCompoundID = (uint) compoundID;
            ulong uLevelID    = (ulong) ((ushort)levelID);

            // Sample 2, compound 3, level 4 gives 0x0000000200030004: sample in bits 32 and up,
            // compound in bits 16-31, level in bits 0-15.
            return (uSampleID << 32) | (uCompoundID << 16) | (uLevelID);
         }

         bool ICalibrationRowIndex.AddRow(CalibrationRow row)
         {
            ulong key = GetKey(row);
            if(_index.ContainsKey(key))
               return false;

            _index.Add(key, row);
            return true;
         }

         void ICalibrationRowIndex.RemoveRow(CalibrationRow row)
         {
            _index.Remove(GetKey(row));
         }

         void ICalibrationRowIndex.Clear ()
         {
            _index.Clear();
         }

         /// <summary>
         /// Returns null on a miss; the batch ID check happens in the table before this is reached.
         /// </summary>
         CalibrationRow ICalibrationRowIndex.Lookup(short sampleID, short compoundID, short levelID)
         {
            CalibrationRow row;

            if(_index.TryGetValue(GetKey(sampleID, compoundID, levelID), out row))
               return row;
            else
               return null;
         }
      }

      #endregion

      #region Calibration Row - Single Sample

      /// <summary>
      /// Index schema for a CalibrationRowTable with only 1 sample.
      /// </summary>
      internal class CalibrationTable_SingleSample : ICalibrationRowIndex
      {
         /// <summary>
         /// Key is compound ID in the high 16 bits and level ID in the low 16 bits.
         /// </summary>
         private Dictionary<uint, CalibrationRow> _index;

         internal CalibrationTable_SingleSample (List<CalibrationRow> rows)
         {
            _index = new Dictionary<uint, CalibrationRow>(rows.Count);
            foreach(CalibrationRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private uint GetKey (CalibrationRow row)
         {
            return GetKey(row.CompoundID, row.LevelID);
         }

         private uint GetKey(short compoundID, short levelID)
         {
            uint uCompoundID = (uint) compoundID;
            uint uLevelID    = (uint) ((ushort)levelID);

            // Compound 3, level 4 gives (3 << 16) | 4 = 0x00030004 = 196612.
            return (uCompoundID << 16) | (uLevelID);
         }

         bool ICalibrationRowIndex.AddRow(CalibrationRow row)
         {
            uint key = GetKey(row);
            if(_index.ContainsKey(key))
               return false;

            _index.Add(key, row);
            return true;
         }

         void ICalibrationRowIndex.RemoveRow(CalibrationRow row)
         {
            _index.Remove(GetKey(row));
         }

         void ICalibrationRowIndex.Clear ()
         {
            _index.Clear();
         }

         /// <summary>
         /// sampleID is ignored, so any sample ID finds the row stored for this compound and level.
         /// </summary>
         CalibrationRow ICalibrationRowIndex.Lookup(short sampleID, short compoundID, short levelID)
         {
            CalibrationRow row;

            if(_index.TryGetValue(GetKey(compoundID, levelID), out row))
               return row;
            else
               return null;
         }
      }

      #endregion  

      #region Peak Row

      /// <summary>
      /// General peak index keyed by sample, compound and peak ID, using the same 64-bit layout as
      /// CalibrationRowIndex.
      /// </summary>
      internal class PeakRowIndex : IPeakRowIndex
      {
         private Dictionary<ulong, PeakRow> _index;

         internal PeakRowIndex (List<PeakRow> rows)
         {
            _index = new Dictionary<ulong, PeakRow>(rows.Count);
            foreach(PeakRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private ulong GetKey (PeakRow row)
         {
            return GetKey(row.SampleID, row.CompoundID, row.PeakID);
         }

         private ulong GetKey(short sampleID, short compoundID, short peakID)
         {
            ulong uSampleID   = (ulong) sampleID;
            uint  uCompoundID = (uint) compoundID;
            ulong uPeakID     = (ulong) ((ushort) peakID);

            // Sample 1, compound 7, peak 2 gives 0x0000000100070002.
            return (uSampleID << 32) | (uCompoundID << 16) | (uPeakID);
         }

         bool IPeakRowIndex.AddRow(PeakRow row)
         {
            ulong key = GetKey(row);
            if(_index.ContainsKey(key))
                  return false;

            _index.Add(key, row);
            return true;
         }

         void IPeakRowIndex.RemoveRow(PeakRow row)
         {
            _index.Remove(GetKey(row));
         }

         PeakRow IPeakRowIndex.Lookup(short sampleID, short compoundID, short peakID)
         {
            PeakRow row;

            if(_index.TryGetValue(GetKey(sampleID, compoundID, peakID), out row))
               return row;
            else
               return null;
         }

         /// <summary>
         /// Public rather than explicit, so it also implements IPeakRowIndex.Clear implicitly.
         /// </summary>
         public void Clear ()
         {
            _index.Clear();
         }
      }

      #endregion

      #region Peak Row - Single Sample

      /// <summary>
      /// Peak index whose keys leave out the sample ID; lookups match on compound and peak ID
      /// alone.
      /// </summary>
      internal class PeakRowIndex_SingleSample : IPeakRowIndex
      {
         private Dictionary<uint, PeakRow> _index;

         internal PeakRowIndex_SingleSample (List<PeakRow> rows)
         {
            _index = new Dictionary<uint, PeakRow>(rows.Count);
            foreach(PeakRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private uint GetKey (PeakRow row)
         {
            return GetKey(row.CompoundID, row.PeakID);
         }

         private uint GetKey(short compoundID, short peakID)
         {
            uint uCompoundID = (uint) compoundID;
            uint uPeakID     = (uint)(ushort) peakID;

            // Compound 7, peak 2 gives (7 << 16) | 2 = 0x00070002 = 458754.
            return (uCompoundID << 16) | (uPeakID);
         }

         bool IPeakRowIndex.AddRow(PeakRow row)
         {
            uint key = GetKey(row);
            if(_index.ContainsKey(key))
               return false;

            _index.Add(key, row);
            return true;
         }

         void IPeakRowIndex.RemoveRow(PeakRow row)
         {
            _index.Remove(GetKey(row));
         }

         PeakRow IPeakRowIndex.Lookup(short sampleID, short compoundID, short peakID)
         {
            PeakRow row;

            if(_index.TryGetValue(GetKey(compoundID, peakID), out row))
               return row;
            else
               return null;
         }

         void IPeakRowIndex.Clear ()
         {
            _index.Clear();
         }
      }


      #endregion

       #region Peak Qualifier Row

      /// <summary>
      /// Peak-qualifier index keyed by four IDs, each given a 16-bit field of a 64-bit key.
      /// </summary>
      internal class PeakQualifierRowIndex : IPeakQualifierRowIndex
      {
         private Dictionary<ulong, PeakQualifierRow> _index;

         internal PeakQualifierRowIndex (List<PeakQualifierRow> rows)
         {
            _index = new Dictionary<ulong, PeakQualifierRow>(rows.Count);
            foreach(PeakQualifierRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private ulong GetKey (PeakQualifierRow row)
         {
            return GetKey(row.SampleID, row.CompoundID, row.QualifierID, row.PeakID);
         }

         private ulong GetKey(short sampleID, short compoundID, short qualifierID, short peakID)
         {
            ulong uSampleID    =         (ulong) sampleID;
            ulong uCompoundID  =         (ulong) ((uint) compoundID);
            ulong uQualifierID =         (ulong) ((ushort) qualifierID);
            ulong uPeakID      =         (ulong) ((ushort) peakID);

            // For non-negative IDs, sample 1, compound 2, qualifier 3, peak 4 gives
            // 0x0001000200030004: sample in bits 48-63, compound 32-47, qualifier 16-31, peak
            // 0-15.
            return (uSampleID << 48) | (uCompoundID << 32) | (uQualifierID << 16) | (uPeakID);
         }

         bool IPeakQualifierRowIndex.AddRow(PeakQualifierRow row)
         {
            ulong key = GetKey(row);
            if(_index.ContainsKey(key))
               return false;

            _index.Add(key, row);
            return true;
         }

         void IPeakQualifierRowIndex.RemoveRow(PeakQualifierRow row)
         {
            _index.Remove(GetKey(row));
         }

         PeakQualifierRow IPeakQualifierRowIndex.Lookup(short sampleID, short compoundID, short qualifierID, short peakID)
         {
            PeakQualifierRow row;

            if(_index.TryGetValue(GetKey(sampleID, compoundID, qualifierID, peakID), out row))
               return row;
            else
               return null;
         }

         void IPeakQualifierRowIndex.Clear ()
         {
            _index.Clear();
         }
       }
       #endregion

       #region Peak Qualifier Row - Single Sample

      /// <summary>
      /// Single-sample form still needs a ulong key because its three 16-bit fields span 48 bits.
      /// </summary>
      internal class PeakQualifierRowIndex_SingleSample : IPeakQualifierRowIndex
      {
         private Dictionary<ulong, PeakQualifierRow> _index;

         internal PeakQualifierRowIndex_SingleSample (List<PeakQualifierRow> rows)
         {
            _index = new Dictionary<ulong, PeakQualifierRow>(rows.Count);
            foreach(PeakQualifierRow row in rows)
               _index.Add(GetKey(row), row);
         }

         private ulong GetKey (PeakQualifierRow row)
         {
            return GetKey(row.CompoundID, row.QualifierID, row.PeakID);
         }

         private ulong GetKey(short compoundID, short qualifierID, short peakID)
         {
            ulong uCompoundID  = (ulong) compoundID;
            ulong uQualifierID = (uint) ((ushort) qualifierID);
            ulong uPeakID      = (uint) ((ushort) peakID);

            // Compound 2, qualifier 3, peak 4 gives 0x0000000200030004; the sample ID never enters
            // the key.
            return (uCompoundID << 32) | (uQualifierID << 16) | (uPeakID);
         }

         bool IPeakQualifierRowIndex.AddRow(PeakQualifierRow row)
         {
            ulong key = GetKey(row);
            if(_index.ContainsKey(key))
               return false;

            _index.Add(key, row);
            return true;
         }

         void IPeakQualifierRowIndex.RemoveRow(PeakQualifierRow row)
         {
            _index.Remove(GetKey(row));
         }

         PeakQualifierRow IPeakQualifierRowIndex.Lookup(short sampleID, short compoundID, short qualifierID, short peakID)
         {
            PeakQualifierRow row;

            // sampleID is ignored; only compound, qualifier and peak IDs select the row.
            if(_index.TryGetValue(GetKey(compoundID, qualifierID, peakID), out row))
               return row;
            else
               return null;
         }

         public void Clear ()
         {
            _index.Clear();
         }
       }

       #endregion  // Peak Qualifier Row - Single Sample

   }
}
