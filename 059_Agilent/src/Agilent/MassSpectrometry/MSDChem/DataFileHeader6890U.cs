using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Header fields for the later format; times here are floats, and Unicode strings are kept
    /// apart from the byte-counted ones.
    /// </summary>
    class DataFileHeader6890U
    {
        #region Constants
        internal const int FILENUMBERLEN = 4;
        internal const int FILESTRINGLEN = 20;
        internal const int DATANAMELEN = 62;
        internal const int BARCODELEN = 62;
        internal const int MISCINFOLEN = 62;
        internal const int OPERATORLEN = 30;
        internal const int DATETIMELEN = 30;
        internal const int INSTMODELLEN = 10;
        internal const int INLETLEN = 10;
        internal const int METHODFILELEN = 20;
        internal const int FILTERLEN = 10;

        internal const int FILENUMBERULEN = 21;
        internal const int FILESTRINGULEN = 511;
        internal const int SAMPLENAMEULEN = 511;
        internal const int BARCODEULEN = 511;
        internal const int OPERATORULEN = 511;
        internal const int DATETIMEULEN = 101;
        internal const int INSTMODELULEN = 41;
        internal const int INLETULEN = 41;
        internal const int METHODFILEULEN = 511;
        #endregion

        #region Members
        internal string FileNumStr;
        internal string FileStr;
        internal string SampleName;
        internal string Barcode;
        internal string Operator;
        internal string DateTime;
        internal string InstModel;
        internal string Inlet;
        internal string MethodFile;

        internal uint   FileType;
        internal ushort SeqIndex;
        internal ushort AlsBottle;
        internal ushort Replicate;
        internal ushort DirEntType;
        internal uint   DirOffset;
        internal uint   DataOffset;
        internal uint   RunTableOffset;
        internal uint   NormOffset;
        internal ushort ExtraRecords;
        internal uint   NumRecords;
        internal float  StartTime;
        internal float  EndTime;
        internal uint   MaxSignal;
        internal uint   MinSignal;
        internal uint   MaxY;
        internal uint   MinY;
        internal uint   MaxZ;
        internal uint   MinZ;
        internal uint   Mode;
        internal uint   HeaderSize;
        internal uint   HeaderVersion;

        internal string FileNumUStr;
        internal string FileUStr;
        internal string SampleNameUStr;
        internal string BarcodeUStr;
        internal string OperatorUStr;
        internal string DateTimeUStr;
        internal string InstModelUStr;
        internal string InletUStr;
        internal string MethodFileUStr;
        #endregion Members
    }

    /// <summary>
    /// Same layout as SignalInfoStruct5890 except that Zero is a float.
    /// </summary>
    public class SignalInfoStruct6890
    {
        public byte     Present;         // flag to state if signal present/used
        public byte     WordAlign;       // byte align pad
        public ushort   Detector;        // detector letter here
        public ushort   Method;          // method ?
        public float    Zero;           // baseline offset of signal; preserves 16-bit sentry
        public uint	   Min;            // Signal 10.1 - minimum output value - preserves 16-bit sentry
        public uint     Max;            // Signal 10.1 - maximum output value - preserves 16-bit sentry
        public uint     BunchPower;      // controls the time_base bunching; later chromatography progs only
        public double   PeakWidth;       // width of narrowest peak detected in command file - design goal
        public uint     Version;         // 0 for version signal 1 files - originals, 1 - floating point
    }

    /// <summary>
    /// Units, description and the linear scale (value * Slope + Intercept) for a signal.
    /// </summary>
    public class SignalScaleStructU6890 // 6890 G1701AA A.03.00 and its unicode equivalent:
    {
        public const int UNITSULEN = 41;
        public const int SIGDESCULEN = 511;

        public string UnitsUStr;
        public string SigDescrUStr;
        public double Intercept;    // for scaling of signal
        public double Slope;       // for scaling of signal
    }

    public class FileCheckStructU6890
    {
        public const int FILEEXTENSIONULEN = 41;
        public string FileExtensionUStr;
        /// <summary>
        /// Checksum bytes for one associated file; length is not fixed here.
        /// </summary>
        public byte[] CheckSum;
    }

    public class SignalHeader6890U
    {
       public uint HeaderSize;
       public uint HeaderVersion;

       /// <summary>
       /// Constructor always allocates two signal entries and sixteen check entries, each non-null.
       /// </summary>
       public SignalInfoStruct6890[] m_signal; // 2
       public SignalScaleStructU6890 m_signalU;  // G1701AA A.03.00 and G2070A.01.01
       public FileCheckStructU6890[] m_check; // 16

       public SignalHeader6890U()
       {
           this.m_signal = new SignalInfoStruct6890[2];
           for (int i = 0; i<m_signal.Length;i++)
           {
               m_signal[i] = new SignalInfoStruct6890();
           }
           this.m_signalU = new SignalScaleStructU6890();
           this.m_check = new FileCheckStructU6890[16];

           for (int i = 0; i<m_check.Length;i++)
           {
               m_check[i] = new FileCheckStructU6890();
           }
       }
    };

    /*----------------------------*/
    /* Definition of the state(s) */
    /*----------------------------*/
    public class fUNPACK_6890_STATE
    {
       public double dXold;
       public double dDXold;
       public double dX;       //absolute, full precision X
       public double dDX;             //difference, DIS encoded
       public short   D2X;            //2nd diff.
       public int     lHoleStartTime; //time of first existing scan
       public int     lHoleEndTime;   //time of last existing scan
       public bool    fGap;           //flag set if a time stamp gap must be created
       public short   InitTest;       //special for ChemStation broadcast use
       public double  dScale;     //applied to real and slope and intercept at end
    };
}
