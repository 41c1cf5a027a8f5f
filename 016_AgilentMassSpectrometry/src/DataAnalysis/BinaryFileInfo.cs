/*
 * Stores numeric arrays for scans, keyed first by a spectrum format id and then by a data value
 * type, and keeps a dummy flag for each format id. SetScanData checks that the array is a
 * supported one-dimensional numeric type. On the first use of an id, it creates that id's inner
 * dictionary and records the flag in the second dictionary. Later calls for the same id must pass
 * the same flag. GetScanData and GetDummyFlagInfo return null or false for absent keys instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
   /// <summary>
   /// Exposes the class to COM through an automatically generated dual interface, so scripts and
   /// native clients can call its public members.
   /// </summary>
   [ClassInterface(ClassInterfaceType.AutoDual)]
   [Guid("975269B9-E517-4836-996B-25AD4A991FA9")]
   [ComVisible(true)]
   [ProgId("BaseDataWriter.BinaryFileInfo")]
   public class BinaryFileInfo
   {
      private Dictionary<int, Dictionary<DataValueType, object>> m_scanDataDictionary;
      private Dictionary<int, bool> m_IsDummySpectrumFormatDataList;

      public BinaryFileInfo()
      {
         Initialize();
      }

      //
      // creates outermost dictionary and any other relevant infrastructure
      //
      public void Initialize()
      {
         // Calling this again replaces both dictionaries, so any stored arrays and flags are
         // dropped.
         m_scanDataDictionary = new Dictionary<int, Dictionary<DataValueType, object>>();
         m_IsDummySpectrumFormatDataList = new Dictionary<int, bool>();
      }


      //
      // removes all inner dictionaries and removes all data from those dictionaries
      //
      public void ClearData()
      {
         foreach (int key in m_scanDataDictionary.Keys)
         {
            Dictionary<DataValueType, object> innerDictionary = m_scanDataDictionary[key];
               // The keys are copied to an array first because removing entries while enumerating
               // the live Keys collection would throw.
               DataValueType[] dataValueTypes = new DataValueType[innerDictionary.Keys.Count];
               innerDictionary.Keys.CopyTo(dataValueTypes, 0);

               foreach (DataValueType dataValueType in dataValueTypes)
               {
                  innerDictionary.Remove(dataValueType);
               }
         }

         m_scanDataDictionary.Clear();
         m_IsDummySpectrumFormatDataList.Clear();
      }

      /// <summary>
      /// Shorthand for storing non-dummy data.
      /// </summary>
      public void SetScanData(int spectrumFormatId, DataValueType pointValueType, Object dataArray)
      {
         SetScanData(spectrumFormatId, false, pointValueType, dataArray);
      }

      public void SetScanData(int spectrumFormatId, bool bDummySpectrumFormatData, DataValueType pointValueType, Object dataArray)
      {
         ValidateDataArray(dataArray);

         Dictionary<DataValueType, object> innerDictionary = null;
         if (!m_scanDataDictionary.ContainsKey(spectrumFormatId))
         {
            innerDictionary = new Dictionary<DataValueType, object>();
            m_scanDataDictionary.Add(spectrumFormatId, innerDictionary);
            // The flag is fixed when the id is first seen and is never updated afterwards.
            m_IsDummySpectrumFormatDataList.Add(spectrumFormatId, bDummySpectrumFormatData);
         }
         else
         {
            innerDictionary = m_scanDataDictionary[spectrumFormatId];
            bool prevDummyFlag = m_IsDummySpectrumFormatDataList[spectrumFormatId];

            // error condition when dummy handling flag mismatch happens
            if (bDummySpectrumFormatData != prevDummyFlag)
            {
               // For example, if an id was first stored with false and a later call passes true
               // for it, this throws and nothing is added.
               throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("DummyFlagMismatch", true));
            }
         }

         // Dictionary.Add throws if this value type is already stored for the id, so each array
         // can be set only once until ClearData.
         innerDictionary.Add(pointValueType, dataArray);
      }


      public object GetScanData(int spectrumFormatId, DataValueType pointValueType)
      {
         try
         {
            // A missing id or value type raises KeyNotFoundException, and the catch turns it into
            // null.
            Dictionary<DataValueType, object> innerDictionary = m_scanDataDictionary[spectrumFormatId];
            return innerDictionary[pointValueType];
         }
         catch (Exception)
         {
            return null;
         }
      }

      public bool GetDummyFlagInfo(int spectrumFormatId)
      {
         try
         {
            return m_IsDummySpectrumFormatDataList[spectrumFormatId];
         }
         catch (Exception)
         {
            // An unknown id gives false, the same result as an id stored as non-dummy data.
            return false;
         }
      }

      //
      // Perform some overall validation here
      //
      internal void Validate()
      {
         // Requires at least one SetScanData call since the last clear.
         if (m_scanDataDictionary.Count <= 0)
         {
            throw new Exception(BaseUtilities.GetResourceString("Err_ScanData", true));
         }

         if (m_IsDummySpectrumFormatDataList.Count <= 0)
         {
            throw new Exception(BaseUtilities.GetResourceString("IncorrectDummyData", true));
         }
      }

      private void ValidateDataArray(object dataArray)
      {
         if (dataArray == null)
         {
            throw new ArgumentException(BaseUtilities.GetResourceString("NullDataArray", true));
         }

         // Non-array objects, such as a boxed double, fail here.
         Array array = dataArray as Array;
         if (array == null)
         {
            throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
         }

         Type objectType = dataArray.GetType();
         // The type comparison is exact, so a byte[] or a two-dimensional double[,] is rejected
         // even though it is an Array.
         if ((objectType != typeof(System.Int16[])) &&
            (objectType != typeof(System.Int32[])) &&
            (objectType != typeof(System.Int64[])) &&
            (objectType != typeof(System.Single[])) &&
            (objectType != typeof(System.Double[])))
         {
            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
         }
      }
   }
}
