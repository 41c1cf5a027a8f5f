namespace Agilent.MassSpectrometry.MSDChem.QDB
{
  using System.IO;
  using System.Linq;

  /// <summary>
  /// object holding quantitation result record for given quant method with main and reference result
  /// </summary>
  public class QUANT_RESULTS
  {
    private const int QUANT_NUM_QUALIFIER_IONS = 3;
    private const int QUANT_NUM_CALIB_LEVELS = 20;
    private const int QUANT_HIGHEST_REGR_ORDER = 2;

    /// <summary>
    /// compound was modified
    /// </summary>
    public ushort modified;
    
    /// <summary>
    /// lower bound for retention time search
    /// </summary>
    private uint cpnd_rt_range_lo;			
    
    /// <summary>
    /// upper bound for retention time search
    /// </summary>
    private uint cpnd_rt_range_hi;			

    /// <summary>
    /// lower bounds for qualifier ratios
    /// </summary>
    public double[] qual_ratio_lo = new double[QUANT_NUM_QUALIFIER_IONS];

    /// <summary>
    /// upper bounds for qualifier ratios
    /// </summary>
    public double[] qual_ratio_hi = new double[QUANT_NUM_QUALIFIER_IONS];

    /// <summary>
    /// convert to concentration, could be:
    ///    constant (order 0)
    ///    constant, linear (order 1)
    ///    constant, linear, quadtratic (order 2)
    /// </summary>
    public double[] coeff = new double[QUANT_HIGHEST_REGR_ORDER+1];

    /// <summary>
    /// correlation coefficient in Calibration Curve Fit
    /// </summary>
    private double rho;						

    /// <summary>
    /// average response factor per level for regression and reporting
    /// </summary>
    public double[] rf = new double[QUANT_NUM_CALIB_LEVELS];

    /// <summary>
    /// area of internal standard
    /// </summary>
    public double istdResponse;				

    /// <summary>
    /// location of internal standard
    /// </summary>
    private short istdCpndLocation;			

    /// <summary>
    /// adjusted expected RT after time shift
    /// </summary>
    private uint adjustedExpRt;
    
    /// <summary>
    /// user option
    /// </summary>
    public ushort alternateHitIndex;

    /// <summary>
    /// total number of all hits including main, alt, etc
    /// </summary>
    public ushort nTotalHits;
    
    /// <summary>
    /// which one is main
    /// </summary>
    public ushort primaryHitNumber;

    /// <summary>
    /// main quantitation result, or primary hit
    /// </summary>
    public QUANT_SINGLE_HIT primaryHit = new QUANT_SINGLE_HIT();			

    /// <summary>
    /// Byte count of one record as written by Serialize, in field order: 2 modified, 4+4 RT range,
    /// 24+24 qualifier limits (3 doubles each), 24 coefficients (3 doubles), 8 rho, 160 response
    /// factors (20 doubles), 8 istd response, 2 istd location, 4 adjusted RT, then three 2-byte hit
    /// counters; the primary hit follows. Any change to a field's type or array length must be
    /// mirrored here.
    /// </summary>
    internal static int Size
    {
      get
      {
        // 2+4+4+24+24+24+8+160+8+2+4+2+2+2 = 290 bytes before the primary hit.
        return 2+4+4+24+24+24+8+160+8+2+4+2+2+2 + QUANT_SINGLE_HIT.Size;
      }
    }

    public uint CompoundRetentionTimeLow
    {
      get { return cpnd_rt_range_lo; }
      set { cpnd_rt_range_lo = value; }
    }

    public uint CompoundRetentionTimeHigh
    {
      get { return cpnd_rt_range_hi; }
      set { cpnd_rt_range_hi = value; }
    }

    /// <summary>
    /// An out-of-range index is clamped rather than rejected: -1 returns qualifier 0 and 5 returns
    /// qualifier 2, so a bad index silently yields a real limit.
    /// </summary>
    public double GetQualifierRatioLow( int i32WhichQualifier )
    {
      if (0 > i32WhichQualifier)
      {
        i32WhichQualifier = 0;
      }

      if (QUANT_NUM_QUALIFIER_IONS <= i32WhichQualifier)
      {
        i32WhichQualifier = QUANT_NUM_QUALIFIER_IONS-1;
      }

      return qual_ratio_lo[i32WhichQualifier];
    }


    /// <summary>
    /// Clamps the index the same way as GetQualifierRatioLow, so indexes below 0 read qualifier 0
    /// and indexes of 3 or more read qualifier 2.
    /// </summary>
    public double GetQualifierRatioHigh( int i32WhichQualifier )
    {
      if (0 > i32WhichQualifier)
      {
        i32WhichQualifier = 0;
      }

      if (QUANT_NUM_QUALIFIER_IONS <= i32WhichQualifier)
      {
        i32WhichQualifier = QUANT_NUM_QUALIFIER_IONS-1;
      }

      return qual_ratio_hi[i32WhichQualifier];
    }

    /// <summary>
    /// the first or constant coeeficient to convert to concentration
    /// </summary>
    public double ConstantCalibrationCurveCoefficient
    {
      get { return coeff[0]; }
    }

    /// <summary>
    /// the second or linear coeeficient to convert to concentration, only used for order 1+
    /// </summary>
    public double LinearCalibrationCurveCoefficient
    {
      get { return coeff[1]; }
    }

    /// <summary>
    /// the second or quadratic coeeficient to convert to concentration, only used for order 2
    /// </summary>
    public double QuadraticCalibrationCurveCoefficient
    {
      // Index 2 exists because coeff holds QUANT_HIGHEST_REGR_ORDER+1 = 3 values.
      get { return coeff[2]; }
    }

    /// <summary>
    /// correlation coefficient in regression fit from post run may esst standards
    /// </summary>
    public double Rho
    {
      get { return rho; }
      set { rho = value; }
    }

    /// <summary>
    /// location of internal standard compound
    /// </summary>
    public short IStdCompoundLocation
    {
      get { return istdCpndLocation; }
      set { istdCpndLocation = value; }
    }

    /// <summary>
    /// the expected ret time calculated from time shift and the dbEntry.expectedRetTime
    /// </summary>
    public uint AdjustedExpectedRetentionTime
    {
      get { return adjustedExpRt; }
      set { adjustedExpRt = value; }
    }

    /// <summary>
    /// Zeroes every field in place, keeping the arrays at their fixed lengths so the record still
    /// writes exactly Size bytes.
    /// </summary>
    internal void MakeNull()
    {
      modified = 0;
      cpnd_rt_range_lo = 0;
      cpnd_rt_range_hi = 0;
      for (int j= 0; j<qual_ratio_lo.Length; j++)
      {
        qual_ratio_lo[j] = 0.0;
      }
      for (int j= 0; j<qual_ratio_hi.Length; j++)
      {
        qual_ratio_hi[j] = 0.0;
      }
      for (int j= 0; j<coeff.Length; j++)
      {
        coeff[j] = 0.0;
      }
      rho = 0.0;
      for (int j= 0; j<rf.Length; j++)
      {
        rf[j] = 0.0;
      }
      istdResponse = 0.0;
      istdCpndLocation = 0;
      adjustedExpRt = 0;
      alternateHitIndex=0;
      nTotalHits=0;
      primaryHitNumber=0;
      primaryHit.MakeNull();
    }

    /// <summary>
    /// Writes when archive is a BinaryWriter, otherwise reads it as a BinaryReader. Both branches
    /// must keep the same field order and types, since the file holds no field tags.
    /// </summary>
    internal void Serialize(object archive, int nVersion)
    {
      if (archive is BinaryWriter)
      {
        BinaryWriter ar = archive as System.IO.BinaryWriter;
        ar.Write(modified);
        ar.Write(cpnd_rt_range_lo);
        ar.Write(cpnd_rt_range_hi);
        for (int i=0; i<qual_ratio_lo.Length; i++)
          ar.Write(qual_ratio_lo[i]);
        for (int i=0; i<qual_ratio_hi.Length; i++)
          ar.Write(qual_ratio_hi[i]);
        for (int i=0; i<coeff.Length; i++)
          ar.Write(coeff[i]);
        ar.Write(rho);
        for (int i=0; i<rf.Length; i++)
          ar.Write(rf[i]);
        ar.Write(istdResponse);
        ar.Write(istdCpndLocation);
        ar.Write(adjustedExpRt);
        ar.Write(alternateHitIndex);
        ar.Write(nTotalHits);
        ar.Write(primaryHitNumber);
      }
      else
      {
        BinaryReader ar = archive as System.IO.BinaryReader;
        modified = ar.ReadUInt16();
        cpnd_rt_range_lo = ar.ReadUInt32();
        cpnd_rt_range_hi = ar.ReadUInt32();
        for (int i=0; i<qual_ratio_lo.Length; i++)
          qual_ratio_lo[i] = ar.ReadDouble();
        for (int i=0; i<qual_ratio_hi.Length; i++)
          qual_ratio_hi[i] = ar.ReadDouble();
        for (int i=0; i<coeff.Length; i++)
         coeff[i] = ar.ReadDouble();
        rho = ar.ReadDouble();
        for (int i=0; i<rf.Length; i++)
          rf[i] = ar.ReadDouble();
        istdResponse = ar.ReadDouble();
        istdCpndLocation = ar.ReadInt16();
        adjustedExpRt = ar.ReadUInt32();
        alternateHitIndex = ar.ReadUInt16();
        nTotalHits = ar.ReadUInt16();
        primaryHitNumber = ar.ReadUInt16();
      }
      // The primary hit always follows the fixed fields, in both directions.
      primaryHit.Serialize(archive, nVersion);
    }

    /// <summary>
    /// The fixed fields match the current layout; only the primary hit is read in the 2002 layout.
    /// </summary>
    internal void Read2002Format(System.IO.BinaryReader file)
    {
      modified = file.ReadUInt16();
      cpnd_rt_range_lo = file.ReadUInt32();
      cpnd_rt_range_hi = file.ReadUInt32();
      for (int i=0; i<qual_ratio_lo.Length; i++)
        qual_ratio_lo[i] = file.ReadDouble();
      for (int i=0; i<qual_ratio_hi.Length; i++)
        qual_ratio_hi[i] = file.ReadDouble();
      for (int i=0; i<coeff.Length; i++)
       coeff[i] = file.ReadDouble();
      rho = file.ReadDouble();
      for (int i=0; i<rf.Length; i++)
        rf[i] = file.ReadDouble();
      istdResponse = file.ReadDouble();
      istdCpndLocation = file.ReadInt16();
      adjustedExpRt = file.ReadUInt32();
      alternateHitIndex = file.ReadUInt16();
      nTotalHits = file.ReadUInt16();
      primaryHitNumber = file.ReadUInt16();
      primaryHit.Read2002Format(file);
    }

    /// <summary>
    /// Same fixed field layout; only the primary hit uses the D_00_00 layout.
    /// </summary>
    internal void ReadD_00_00_Format(System.IO.BinaryReader file)
    {
      modified = file.ReadUInt16();
      cpnd_rt_range_lo = file.ReadUInt32();
      cpnd_rt_range_hi = file.ReadUInt32();
      for (int i=0; i<qual_ratio_lo.Length; i++)
        qual_ratio_lo[i] = file.ReadDouble();
      for (int i=0; i<qual_ratio_hi.Length; i++)
        qual_ratio_hi[i] = file.ReadDouble();
      for (int i=0; i<coeff.Length; i++)
       coeff[i] = file.ReadDouble();
      rho = file.ReadDouble();
      for (int i=0; i<rf.Length; i++)
        rf[i] = file.ReadDouble();
      istdResponse = file.ReadDouble();
      istdCpndLocation = file.ReadInt16();
      adjustedExpRt = file.ReadUInt32();
      alternateHitIndex = file.ReadUInt16();
      nTotalHits = file.ReadUInt16();
      primaryHitNumber = file.ReadUInt16();
      primaryHit.ReadD_00_00_Format(file);
    }

    /// <summary>
    /// Same fixed field layout; only the primary hit uses the pre-D_00_00 layout.
    /// </summary>
    internal void ReadPre_D_00_00_Format(System.IO.BinaryReader file)
    {
      modified = file.ReadUInt16();
      cpnd_rt_range_lo = file.ReadUInt32();
      cpnd_rt_range_hi = file.ReadUInt32();
      for (int i=0; i<qual_ratio_lo.Length; i++)
        qual_ratio_lo[i] = file.ReadDouble();
      for (int i=0; i<qual_ratio_hi.Length; i++)
        qual_ratio_hi[i] = file.ReadDouble();
      for (int i=0; i<coeff.Length; i++)
       coeff[i] = file.ReadDouble();
      rho = file.ReadDouble();
      for (int i=0; i<rf.Length; i++)
        rf[i] = file.ReadDouble();
      istdResponse = file.ReadDouble();
      istdCpndLocation = file.ReadInt16();
      adjustedExpRt = file.ReadUInt32();
      alternateHitIndex = file.ReadUInt16();
      nTotalHits = file.ReadUInt16();
      primaryHitNumber = file.ReadUInt16();
      primaryHit.ReadPre_D_00_00_Format(file);
    }

    /// <summary>
    /// Copies values element by element into this record's own arrays, so the two records never
    /// share arrays afterwards.
    /// </summary>
    internal void Copy(QUANT_RESULTS source)
    {
      modified = source.modified;
      cpnd_rt_range_lo = source.cpnd_rt_range_lo;
      cpnd_rt_range_hi = source.cpnd_rt_range_hi;
      for (int i=0; i<qual_ratio_lo.Length; i++)
          qual_ratio_lo[i] = source.qual_ratio_lo[i];
      for (int i=0; i<qual_ratio_hi.Length; i++)
          qual_ratio_hi[i] = source.qual_ratio_hi[i];
      for (int i=0; i<coeff.Length; i++)
        coeff[i] = source.coeff[i];
      rho = source.rho;
      for (int i=0; i<rf.Length; i++)
        rf[i] = source.rf[i];
      istdResponse = source.istdResponse;
      istdCpndLocation= source.istdCpndLocation;
      adjustedExpRt= source.adjustedExpRt;
      alternateHitIndex = source.alternateHitIndex; 
      nTotalHits = source.nTotalHits;
      primaryHitNumber = source.primaryHitNumber;
      primaryHit.Copy(source.primaryHit);
    }
  }
}
