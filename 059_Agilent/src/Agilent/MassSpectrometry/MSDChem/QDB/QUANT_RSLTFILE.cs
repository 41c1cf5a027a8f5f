namespace Agilent.MassSpectrometry.MSDChem.QDB
{
  using System;
  using System.IO;
  using System.Diagnostics;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;

  /// <summary>
  /// In memory map of header of HiddenRSLT.D\DATA.MS file
  /// </summary>
  public class QUANT_RSLTFILE_HDR
  {
    /// <summary>
    /// number of result records following, each containing a reference and main result
    /// </summary>
    internal short nResults;

    /// <summary>
    /// number of time reference compounds to follow
    /// </summary>
    internal short nTimeRefs;

    /// <summary>
    /// number of istds to follow
    /// </summary>
    internal ushort nIstds;

    /// <summary>
    /// number of result records following, each containing a reference and main result
    /// </summary>
    public short NumberOfResults
    {
      get{return nResults;}
    }

    /// <summary>
    /// number of time reference compounds to follow
    /// </summary>
    public short NumberOfTimeReferenceCompounds
    {
      get{return nTimeRefs;}
    }

    /// <summary>
    /// number of istds to follow
    /// </summary>
    public UInt16 NumberOfInternalStandards
    {
      get{return nIstds;}
    }


    /// <summary>
    /// environment record
    /// </summary>
    public QUANT_ENVIRONMENT env = new QUANT_ENVIRONMENT();

    /// <summary>
    /// Counts are written as short, short, ushort, then the environment record, so a count above
    /// 32767 cannot be stored in nResults or nTimeRefs.
    /// </summary>
    internal void Serialize(object archive, int nVersion)
    {
      if (archive is System.IO.BinaryWriter)
      {
        (archive as System.IO.BinaryWriter).Write(nResults);
        (archive as System.IO.BinaryWriter).Write(nTimeRefs);
        (archive as System.IO.BinaryWriter).Write(nIstds);
      }
      else
      {
        System.IO.BinaryReader ar = (System.IO.BinaryReader)archive;
        nResults = ar.ReadInt16();
        nTimeRefs = ar.ReadInt16();
        nIstds = ar.ReadUInt16();
      }
      env.Serialize(archive, nVersion);
    }
  }

  /// <summary>
  /// memory map for HiddenRSLT.D\DATA.MS quantitation results and reports file
  /// </summary>
  public class QUANT_RSLTFILE_MEMMAP
  {
    /// <summary>
    /// header record
    /// </summary>
    public QUANT_RSLTFILE_HDR header = new QUANT_RSLTFILE_HDR();
    
    /// <summary>
    /// set of result records
    /// </summary>
    public List<QUANT_RSLT_FILE_REC> mainResults = new List<QUANT_RSLT_FILE_REC>();
    
    /// <summary>
    /// set of user alternate hit records optional results
    /// </summary>
    public List<QUANT_SINGLE_HIT> alternateHits = new List<QUANT_SINGLE_HIT>();
    private string fileName = string.Empty;

    /// <summary>
    /// constructor, with specified filename
    /// </summary>
    /// <param name="fileName"></param>
    public QUANT_RSLTFILE_MEMMAP(string fileName)
    {
      this.fileName = fileName;
    }

    //************************  S T O R E   &   L O A D *********************************
    internal void Serialize(object archive, int nVersion)
    {
      // The class marker and version are written before the header, which is why Load finds the
      // version code at a fixed offset.
      SerializeClass(archive);
      header.Serialize(archive, nVersion);
      int i;

      BinaryReader readFile = null;
      BinaryWriter writeFile = null;
      int numResults;
      if (archive is System.IO.BinaryWriter)
      {
        writeFile = archive as System.IO.BinaryWriter;
        numResults = mainResults.Count;
        // On write the number of records stored is taken from the list, not from header.nResults,
        // so the two may differ.
        writeFile.Write(numResults);
        for (i = 0; i < numResults; ++i)
        {
          mainResults[i].Serialize(archive, nVersion);
        }
      }
      else
      {
        readFile = archive as System.IO.BinaryReader;
        // On read, this count decides how many records follow; header.nResults is not used to
        // drive the loop.
        numResults = readFile.ReadInt32();
        for (i = 0; i < numResults; ++i)
        {
          QUANT_RSLT_FILE_REC result = new QUANT_RSLT_FILE_REC();
          result.Serialize(archive, nVersion);
          mainResults.Add(result);
        }
      }

      if (archive is System.IO.BinaryWriter)
      {
        numResults = alternateHits.Count;
        writeFile.Write(numResults);
        for (i = 0; i < numResults; ++i)
        {
          alternateHits[i].Serialize(archive, nVersion);
        }
      }
      else
      {
        numResults = readFile.ReadInt32();
        for (i = 0; i < numResults; ++i)
        {
          QUANT_SINGLE_HIT alternateHit = new QUANT_SINGLE_HIT();
          alternateHit.Serialize(archive, nVersion);
          alternateHits.Add(alternateHit);
        }
      }
    }

    /// <summary>
    /// On read the version is consumed and discarded; format selection happens in Load instead.
    /// </summary>
    private void SerializeVersion(object archive)
    {
      UInt16 version;

      if (archive is System.IO.BinaryWriter)
      {
        System.IO.BinaryWriter ar = archive as System.IO.BinaryWriter;
        version = (UInt16)QDB.QUANT_DB_2009_VERSION_CODE;
        ar.Write(version);
      }
      else
      {
        System.IO.BinaryReader ar = archive as System.IO.BinaryReader;
        version = ar.ReadUInt16();
      }
    }

    /// <summary>
    /// Layout: 2 marker bytes 0xFF 0xFF, 2-byte version, 2-byte name length, then the ASCII class
    /// name (21 bytes). On read the name is skipped by its stored length without being checked.
    /// </summary>
    private void SerializeClass(object archive)
    {
      byte[] dummy;
      UInt16 length = (UInt16)"QUANT_RSLTFILE_MEMMAP".Length;
      if (archive is System.IO.BinaryWriter)
      {
        System.IO.BinaryWriter ar = archive as System.IO.BinaryWriter;
        dummy = new byte[2];
        dummy[0] = 0xff;
        dummy[1] = 0xff;
        ar.Write(dummy);
        SerializeVersion(archive);
        ar.Write(length);
        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
        dummy = encoding.GetBytes("QUANT_RSLTFILE_MEMMAP");
        ar.Write(dummy);
      }
      else
      {
        System.IO.BinaryReader ar = archive as System.IO.BinaryReader;
        dummy = ar.ReadBytes(2);
        SerializeVersion(archive);
        length = ar.ReadUInt16();
        dummy = ar.ReadBytes(length);
      }
    }

    private bool ReadFromPreD_00_00_File(System.IO.BinaryReader file)
    {
      int i;
      QUANT_ENVIRONMENT_PRE_D_00_00 env = new QUANT_ENVIRONMENT_PRE_D_00_00();

      // Older files have no class marker, so the header starts at offset 0.
      file.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
      header.nResults = file.ReadInt16();
      header.nTimeRefs = file.ReadInt16();
      header.nIstds = file.ReadUInt16();
      env.ReadPre_D_00_00_File(file);

      header.env.ConvertQuantEnvironment(env);

      for (i = 0; i < header.nResults; i++)
      {
        QUANT_RSLT_FILE_REC quantResult = new QUANT_RSLT_FILE_REC();
        quantResult.ReadPre_D_00_00_Format(file, env.internalVersionNum, i);
        mainResults.Add(quantResult);
      }

      // time to read in the user alternate hits
      long lengthOfFile = file.BaseStream.Length;
      long currentPosition = file.BaseStream.Position;
      // Older files store no alternate hit count; it is inferred from the bytes left. For example,
      // 100 bytes left with a 40-byte hit gives 2 hits, and the 20 trailing bytes are ignored.
      int numAlternateHits = (int)((lengthOfFile - currentPosition) / QUANT_SINGLE_HIT.GetPre_D_00_00_Size());
      for (i = 0; i < numAlternateHits; ++i)
      {
        QUANT_SINGLE_HIT alternateHit = new QUANT_SINGLE_HIT();
        alternateHit.ReadPre_D_00_00_Format(file);
        alternateHits.Add(alternateHit);
      }
      return true;
    }

    private bool ReadFromD_00_00_File(System.IO.BinaryReader file)
    {
      int i;
      QUANT_ENVIRONMENT_PRE_D_00_00 env = new QUANT_ENVIRONMENT_PRE_D_00_00();

      file.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
      header.nResults = file.ReadInt16();
      header.nTimeRefs = file.ReadInt16();
      header.nIstds = file.ReadUInt16();
      env.ReadPre_D_00_00_File(file);

      header.env.ConvertQuantEnvironment(env);    

      for (i = 0; i < header.nResults; i++)
      {
        QUANT_RSLT_FILE_REC quantResult = new QUANT_RSLT_FILE_REC();
        quantResult.ReadD_00_00_Format(file, env.internalVersionNum, i);
        mainResults.Add(quantResult);
      }

      // time to read in the user alternate hits
      long lengthOfFile = file.BaseStream.Length;
      long currentPosition = file.BaseStream.Position;
      // This uses the pre-D_00_00 hit size for the count but reads each hit in the D_00_00 layout.
      int numAlternateHits = (int)((lengthOfFile-currentPosition)/QUANT_SINGLE_HIT.GetPre_D_00_00_Size());
      for (i=0; i<numAlternateHits; ++i)
      {
        QUANT_SINGLE_HIT alternateHit = new QUANT_SINGLE_HIT();   
        alternateHit.ReadD_00_00_Format(file);
        alternateHits.Add(alternateHit);
      }
      return true;
    }

    private bool ReadFrom2002File(System.IO.BinaryReader file)
    {
      int i;
      QUANT_ENVIRONMENT_2002 env = new QUANT_ENVIRONMENT_2002();

      file.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
      header.nResults = file.ReadInt16();
      header.nTimeRefs = file.ReadInt16();
      header.nIstds = file.ReadUInt16();
      env.ReadFrom2002File(file);

      header.env.ConvertQuantEnvironment(env);

      for (i = 0; i < header.nResults; i++)
      {
        QUANT_RSLT_FILE_REC quantResult = new QUANT_RSLT_FILE_REC();
        quantResult.Read2002Format(file);
        mainResults.Add(quantResult);
      }

      // time to read in the user alternate hits
      long lengthOfFile = file.BaseStream.Length;
      long currentPosition = file.BaseStream.Position;
      // The count is inferred from the remaining length, using the 2002 hit size.
      int numAlternateHits = (int)((lengthOfFile - currentPosition) / QUANT_SINGLE_HIT.Get2002Size());
      for (i = 0; i < numAlternateHits; ++i)
      {
        QUANT_SINGLE_HIT alternateHit = new QUANT_SINGLE_HIT();
        alternateHit.Read2002Format(file);
        alternateHits.Add(alternateHit);
      }
      return true;
    }

    private bool ReadFrom2009File(System.IO.BinaryReader file)
    {
      file.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
      // The current format reads through the same Serialize path as Save, starting from the class
      // marker.
      Serialize(file, QDB.QDB_CURRENT_VERSION_NUMBER);

      return true;
    }

    /// <summary>
    /// Saves to file, uses filename specified in construtor
    /// </summary>
    public void Save()
    {
      BinaryWriter bw = null;
      try
      {
        // Open existing file or create new file
        bw = new System.IO.BinaryWriter(new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write), Encoding.Unicode);
        Serialize(bw, QDB.QUANT_DB_2009_VERSION_CODE);
      }
      catch (IOException)
      {
        Trace.WriteLine(string.Format("Cannot Open Quant Database File: {0}", fileName));
      }
      finally
      {
        if (null != bw)
        {
          bw.Close();
          bw.Dispose();
        }
      }
    }

    /// <summary>
    /// Load from file specified in constructor
    /// </summary>
    public void Load()
    {
      BinaryReader br;
      bool bSucceeded = false;
      // Lists are cleared before opening, so a file that cannot be opened leaves them empty.
      mainResults.Clear();
      alternateHits.Clear();
      Int16 versionCode;
      try
      {
        br = new BinaryReader(new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read), Encoding.Unicode);
        // Offset 38 is the version field read by ReadFromPreD_00_00_File and the other older
        // readers as part of their environment record. For a 2009 file it is read from whatever
        // lies there, and any value not matched below falls through to the 2009 reader.
        br.BaseStream.Seek(38, SeekOrigin.Begin);
        versionCode = br.ReadInt16();
      }
      catch (IOException)
      {
        Trace.WriteLine(string.Format("Cannot Open Quant Database File: {0}", fileName));
        return;
      }
      if (QDB.QUANT_DB_3_7_VERSION_CODE == versionCode)
      {
        // VERSION 3.5, 3.6, 3.7
        bSucceeded = ReadFromPreD_00_00_File(br);
      }
      else if (QDB.QUANT_DB_3_75_VERSION_CODE == versionCode)
      {
        // VERSION 3.75 up to recalc
        // code 4
        bSucceeded = ReadFromD_00_00_File(br);
      }
      else if (QDB.QUANT_DB_4_VERSION_CODE == versionCode)
      {
        // VERSION 4.0, includes recalc
        // code 5
        bSucceeded = ReadFrom2002File(br);
      }
      else
      {
        // VERSION 6.0$ onwards
        // version code 2009
        bSucceeded = ReadFrom2009File(br);
      }

      if (!bSucceeded)
      {
        Trace.WriteLine(string.Format("Quant Database File Operation Failed in {0}", fileName));
      }
      // br is closed only on this path; an exception thrown while parsing leaves the stream open.
      br.Close();
    }

    /// <summary>
    /// this function is called before GetNumEntries and GetQuantResult,
    /// sets up compound result class for writing to out result file
    /// sets environment variables from the quant database
    /// </summary>
    /// <param name="quantDatabase"></param>
    /// <param name="numEntries"></param>
    /// <param name="nTimeRefs"></param>
    /// <param name="nIstds"></param>
    /// <param name="rsltFileName"></param>
    /// <param name="bSecondPassHack"></param>
    public void InitQuantResult(
        QUANT_QDB_MEMMAP quantDatabase,
        Int16 numEntries,
        Int16 nTimeRefs,
        UInt16 nIstds,
        string rsltFileName,
        bool bSecondPassHack)
    {
      QUANT_ENVIRONMENT env = quantDatabase.env;
      // When bSecondPassHack is true, results from a previous pass are kept and only the header is
      // replaced.
      if (!bSecondPassHack)
      {
        mainResults.Clear();
        alternateHits.Clear();
      }

      header.nResults = numEntries;
      header.nTimeRefs = nTimeRefs;
      header.nIstds = nIstds;
      // Stores a reference to the database's environment, so later changes to either object show
      // up in both.
      header.env = env;
    
      // The header and the current lists are written to disk immediately.
      Save();
    }
  } // QUANT_RSLTFILE_MEMMAP
}
