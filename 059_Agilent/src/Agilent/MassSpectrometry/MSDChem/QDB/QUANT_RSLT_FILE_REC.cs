namespace Agilent.MassSpectrometry.MSDChem.QDB
{
  using System;
  using System.IO;

  /// <summary>
  /// wrapper for dbEntry and result record of quantitation
  /// </summary>
  public class QUANT_RSLT_FILE_REC
  {
    /// <summary>
    /// QUANT_CPNDENTRY database entry in quantitation database
    /// </summary>
    public QUANT_CPNDENTRY dbEntry = new QUANT_CPNDENTRY();
    
    /// <summary>
    /// QUANT_RESULTS main and reference result of quantitation run
    /// </summary>
    public QUANT_RESULTS rslt = new QUANT_RESULTS();		

    //**********************  Data ***************************
    internal static int Size
    {
      get
      {
        // A stored record is the database entry directly followed by its result, with no padding
        // between.
        return (QUANT_CPNDENTRY.Size + QUANT_RESULTS.Size);
      }
    }

    /// <summary>
    /// writes or reads the database entry followed by the result record
    /// </summary>
    /// <param name="archive"></param>
    /// <param name="nVersion"></param>
    internal void Serialize(object archive, int nVersion)
    {
      // Order matters: the entry must come before the result, as in every Read method.
      dbEntry.Serialize(archive, nVersion);
      rslt.Serialize(archive, nVersion);
    }

    /// <summary>
    /// reads the 2002 format database entry, converts it, then reads the result record
    /// </summary>
    /// <param name="file"></param>
    internal void Read2002Format(System.IO.BinaryReader file)
    {
      QUANT_CPNDENTRY_2002 dbEntry2002 = new QUANT_CPNDENTRY_2002();
      dbEntry2002.Read2002Format(file);
      dbEntry.ConvertQuantCmpdEntry(dbEntry2002);
      rslt.Read2002Format(file);
    }

    /// <summary>
    /// reads the older format database entry, converts it, then reads the result record
    /// </summary>
    /// <param name="file"></param>
    /// <param name="internalVersionNumber"></param>
    internal void ReadD_00_00_Format(System.IO.BinaryReader file, Int16 internalVersionNumber, int i)
    {
      QUANT_CPNDENTRY_PRE_D_00_00 dbEntryPre_D = new QUANT_CPNDENTRY_PRE_D_00_00();

      dbEntryPre_D.ReadPre_D_00_00_Format(file);
      // The record index i and internalVersionNumber are passed along so the conversion can depend
      // on them.
      dbEntry.ConvertQuantCmpdEntry(dbEntryPre_D, internalVersionNumber, null, i);
      rslt.ReadD_00_00_Format(file);
    }

    /// <summary>
    /// reads the older format database entry, converts it, then reads the result record
    /// </summary>
    /// <param name="file"></param>
    /// <param name="internalVersionNumber"></param>
    internal void ReadPre_D_00_00_Format(System.IO.BinaryReader file, Int16 internalVersionNumber, int i)
    {
      QUANT_CPNDENTRY_PRE_D_00_00 dbEntryPre_D = new QUANT_CPNDENTRY_PRE_D_00_00();

      dbEntryPre_D.ReadPre_D_00_00_Format(file);
      dbEntry.ConvertQuantCmpdEntry(dbEntryPre_D, internalVersionNumber, null, i);
      rslt.ReadPre_D_00_00_Format(file);
    }

    internal void MakeNull()
    {
      dbEntry.MakeNull();
      rslt.MakeNull();
    }
  }
}
