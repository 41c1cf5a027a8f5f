/*
 * Wraps native data object, named data, table, matrix and register functions in static methods
 * that return Int16 codes, where 0 means success and other values come from the error enums below.
 * A table is reached through a named data entry of class NDR_MEMID that holds the table's memory
 * id. Wrappers that work on an existing table read that id with _NdrGetMemId, fill a DO_TABDESC
 * with TabIncFreezeTabDesc, run the native table calls on the descriptor, and then call
 * TabIncThawTabDesc. Strings cross to native code as UTF-16 copies that are freed in finally
 * blocks, and scalar values are pinned through VarPtr and released after the call. Register
 * wrappers fill a RegDesc, lock it with a zeroed REG_PROCESSID, and either unlock it at once or
 * leave its name buffer in the RegDesc for _reglibRegUnlockReg to free.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.ChemStation.Util.DopApiLib
{
    /// <summary>
    /// Managed access to the data object, register and table functions of the native libraries.
    /// </summary>
    public class DopApi : MarshalByRefObject
    {
        // Return codes the facade (DopFacade) compares the wrappers' Int16 results with.
        public const short DOPOK = 0;
        /// <summary>
        /// RC_OK has the same value as DOPOK, so a result can be tested against either name; both
        /// match the 0 that the Int16 wrappers in this class return on success.
        /// </summary>
        public const short RC_OK = 0;
        /// <summary>
        /// DOPERR is -1; Constants also gives -1 to REG_DONT_CREATE_CHECK, REG_WAIT and
        /// DAC_SH_NO_KEYWORD, so a -1 cannot be told apart from those by its value alone.
        /// </summary>
        public const short DOPERR = -1;
        /// <summary>
        /// NOTFOUND is NDR_CODE + 8 = 1536 + 8 = 1544, the NDR_NOT_FOUND code; the cast to short is
        /// exact because 1544 fits in Int16.
        /// </summary>
        public const short NOTFOUND = (short)NdrErrorCode.NDR_NOT_FOUND;
        //
        // DAT.H
        //
        public enum DatErrorCode
        {
            /// <summary>
            /// The values run from 1281 to 1306, which is Constants.DAT_CODE (1280) plus 1 through
            /// 26, written as literals rather than as offsets, so they stay inside the 256-wide
            /// block that starts at 1280.
            /// </summary>
            DAT_BAD_ID              =1281,
            DAT_BAD_CODE            =1282,
            DAT_CLASS_NOT_AVAILABLE =1283,
            DAT_NO_GENERIC          =1284,
            DAT_BAD_ROWS            =1285,
            DAT_BAD_COLUMNS         =1286,
            DAT_BAD_ROW             =1287,
            DAT_BAD_COLUMN          =1288,
            DAT_BAD_STEP            =1289,
            DAT_BAD_SIZE            =1290,
            DAT_LOCKED              =1291,
            DAT_NO_FUNCTION         =1292,
            DAT_NULL_PARAM          =1293,
            DAT_NO_MEMORY           =1294,
            DAT_NOT_EQUIDISTANT     =1295,
            DAT_OVERFLOW            =1296,
            DAT_PICK_TOO_SMALL      =1297,
            DAT_PICK_TOO_LARGE      =1298,
            DAT_TRUNCATED           =1299,
            DAT_FILE_ACCESS         =1300,
            DAT_BAD_TEMPFILE        =1301,
            DAT_AXIS_NOT_MONOTON    =1302,
            DAT_BAD_SLOPE           =1303,
            DAT_SI_NOT_ALLOWED      =1304,
            DAT_SIZE_MISMATCH       =1305,
            DAT_INVALID             =1306
        }
        //
        public enum DatType
        {
            /// <summary>
            /// DatType is a separate enum whose values 1281 to 1284 are the same numbers as
            /// DAT_BAD_ID through DAT_NO_GENERIC, so a raw number has to be read against the enum
            /// that fits the call that produced it.
            /// </summary>
            DAT_NO_DAT          = -1,
            DAT_DOUBLESLICED    = 1281,
            DAT_DOUBLEPACKED    = 1282,
            DAT_LONGSLICED      = 1283,
            DAT_LONGPACKED      = 1284
        }

        //
        //	Defined constants
        //

        public enum Constants
        {
            /// <summary>
            /// This enum mixes unrelated groups that share values: 0 names REG_DONT_CREATE,
            /// REG_NO_WAIT, DAC_NO_ERROR, DO_CODE and NO_CHECK, and -1 names three members, so
            /// Enum.ToString or Enum.GetName on such a value may report any of those names; compare
            /// numbers, not names.
            /// </summary>
            REG_DONT_CREATE_CHECK         = -1,
            REG_DONT_CREATE               =  0,
            /// <summary>
            /// REG_CREATE, REG_DONT_CREATE and REG_CREATE_EMPTY are the values the register
            /// wrappers store in RegDesc.bCreate: _reglibRegCreateRegister sets 1,
            /// _reglibRegLockRegEx sets 0 and _reglibRegisterAdd sets 3.
            /// </summary>
            REG_CREATE                    =  1,
            REG_CREATE_NOT_PRELOCKABLE    =  2,
            REG_CREATE_EMPTY              =  3,

            /// <summary>
            /// _reglibRegisterAdd passes REG_WAIT (-1) as its Wait argument; the other register
            /// wrappers take Wait from the caller and pass it through unchanged.
            /// </summary>
            REG_WAIT                      = -1,
            REG_NO_WAIT                   =  0,

            /// <summary>
            /// REGISTER_READ and REGISTER_WRITE go into RegDesc.acfRegister; _reglibRegLockRegEx
            /// maps RegLockMode.READ to 1 and every other mode to 2, and the create and add
            /// wrappers always use 2.
            /// </summary>
            REGISTER_READ                 =	1,
            REGISTER_WRITE	              =	2,

            CP_PROCESS                    =	1,
            IMOLOCK_PROCESS               =	2,

            DAC_NO_ERROR                  =  0,
            DAC_BAD_CHECKSUM              =  1,
            DAC_FILE_DOES_NOT_EXIST       =  2,
            DAC_OPENTEMPFILE_FAILED       =  3,
            DAC_OPENFILE_FAILED           =  4,
            DAC_FILE_IO_FAILED            =  5,
            DAC_NO_MEMORY                 =  6,
            DAC_UNKNOWN_FILE_FORMAT       =  7,
            DAC_BAD_VERSION               =  8,
            DAC_BAD_FILE_HEADER           =  9,
            DAC_TEMP_FILE_ERROR           = 14,
            DAC_INIT_QUEUE_FAILED         = 19,
            DAC_REMOVE_QUEUE_FAILED       = 20,
            DAC_SH_NO_KEYWORD             =  -1,
            DAC_SH_BAD_KEYWORD            =  -7,
            DAC_BAD_RANGE                 =  51,
            DAC_ERR_OBJECT                = 128,


            /// <summary>
            /// 0xF020 is 61472, above Int16's maximum of 32767, so an unchecked short cast turns it
            /// into 61472 - 65536 = -4064; keep it as int when comparing it with Int32 results.
            /// </summary>
            ERR_OUT_OF_RANGE              = 0xF020,

            /// <summary>
            /// The *_CODE values are multiples of 256 (0, 256, 512 and so on up to 2048), so each
            /// error enum built as CODE + n sits in its own block; for example NDR_NOT_FOUND = 1536
            /// + 8 = 1544, and 1544 / 256 = 6 selects NDR_CODE.
            /// </summary>
            DO_CODE                       =    0,
            REG_CODE                      =  256,
            LIST_CODE                     =  512,
            OBJ_CODE                      =  768,
            ANN_CODE                      = 1024,
            DAT_CODE                      = 1280,
            NDR_CODE                      = 1536,
            TAB_CODE                      = 1792,
            FIO_CODE                      = 2048,

            /// <summary>
            /// The wrappers pass NO_CHECK as the CheckCode, together with a zero info size and a
            /// null info pointer, to NdrCreate, TabInsertCol and TabInsertHeaderItem, so none of
            /// the entries created here carry a value check.
            /// </summary>
            NO_CHECK                      = 0
        }
        //
        public enum RegSaveMode
        {
            /// <summary>
            /// _RegSaveObj casts RegSaveMode to Int16 and passes it as nMode to RegSaveObj: APPEND
            /// is 1 and NEW is 2.
            /// </summary>
            APPEND  =   1,
            NEW     =   2
        }
        //
        public enum RegisterResult
        {
            /// <summary>
            /// The RegisterResult codes 15 to 33 are small values that lie outside the 256-wide
            /// blocks in Constants; _reglibRegisterAdd compares its lock result with
            /// REGISTER_NO_ERROR before it replaces the register id.
            /// </summary>
            REGISTER_NO_ERROR               =   0,
            REGISTER_BAD_LIST               =  15,
            REGISTER_NULL_PARAM             =  16,
            REGISTER_NO_MEMORY              =  18,
            REGISTER_INIT_FAILED            =  21,
            REGISTER_NOT_EXISTS             =  22,
            REGISTER_BAD_NAME               =  23,
            REGISTER_BAD_SEMAPHORE          =  24,
            REGISTER_ALREADY_LOCKED         =  25,
            REGISTER_NOT_PRELOCKABLE        =  26,
            REGISTER_NOT_PRELOCKED          =  27,
            REGISTER_NEED_WRITE_PERM        =  28,
            REGISTER_ZERO_PROCESS           =  29,
            REGISTER_ALREADY_A_PRELOCK      =  30,
            REGISTER_NOT_LOCKED             =  31,
            REGISTER_DEINIT_FAILED          =  32,
            REGISTER_UNBALANCED_FORCEWAIT   =  33
        }
        //
        public enum RegLockMode
        {
            /// <summary>
            /// READWRITE is READ | WRITE = 1 | 2 = 3; _reglibRegLockRegEx only treats READ
            /// specially, so READWRITE, WRITE and NONE all request REGISTER_WRITE.
            /// </summary>
            NONE    =  0,
            READ    =  1,
            WRITE   =  2,
            READWRITE = READ | WRITE
        }
        //
        public enum AccessMode
        {
            /// <summary>
            /// FULL_ACCESS (-1), cast to Int16, is the access mode that every named data and
            /// memory-id call made by the wrappers in this class passes, including the Acf argument
            /// of NdrCreate.
            /// </summary>
            FULL_ACCESS     =  -1,
            NO_ACCESS       =  0
        }
        //
        public enum NdrType
        {
            /// <summary>
            /// The values are NDR_CODE plus 1 to 4, that is 1537 to 1540; _TabCreate and _TabCopy
            /// pass NDR_MEMID (1539) to _NdrCreate, so a table's id is a named data entry that
            /// stores the table's memory id.
            /// </summary>
            NDR_NONE        =   0,
            NDR_STRING      =  (int)Constants.NDR_CODE+1,
            NDR_DOUBLE      =  (int)Constants.NDR_CODE+2,
            NDR_MEMID       =  (int)Constants.NDR_CODE+3,
            NDR_DATE        =  (int)Constants.NDR_CODE+4
        }
        //
        public enum ObjType
        {
            /// <summary>
            /// The values are OBJ_CODE (768) plus 1 to 6, that is 769 to 774.
            /// </summary>
            OBJ_USER =  (int)Constants.OBJ_CODE+1,    /* Object is filled with user data          */
            OBJ_MAT  =  (int)Constants.OBJ_CODE+2,    /* Matrix. Linear algebra objects.          */
            OBJ_GC   =  (int)Constants.OBJ_CODE+3,    /* User-readable format for GC data objects*/
            OBJ_LC   =  (int)Constants.OBJ_CODE+4,    /* User-readable format for LC data objs.  */
            OBJ_UV   =  (int)Constants.OBJ_CODE+5,    /* User-readable format for UV data objs.  */
            OBJ_LM   =  (int)Constants.OBJ_CODE+6     /* User-readable format for LM methods     */
        }
        //
        public enum ListCode
        {
            /// <summary>
            /// LIST_ERRORS equals LIST_CODE (512) itself, and the other members follow at 513 to
            /// 520.
            /// </summary>
            LIST_ERRORS                  =  (int)Constants.LIST_CODE,
            LIST_BAD_ELEM                =  (int)Constants.LIST_CODE+1,
            LIST_BEGIN                   =  (int)Constants.LIST_CODE+2,
            LIST_END                     =  (int)Constants.LIST_CODE+3,
            LIST_LOCKED_ELEM             =  (int)Constants.LIST_CODE+4,
            LIST_NO_FUNCTION             =  (int)Constants.LIST_CODE+5,
            LIST_BAD_CODE                =  (int)Constants.LIST_CODE+6,
            LIST_CLASS_NOT_AVAILABLE     =  (int)Constants.LIST_CODE+7,
            LIST_NO_MEMORY               =  (int)Constants.LIST_CODE+8
        }
        //
        public enum NvType
        {
            /// <summary>
            /// TabGetNVType writes these numbers back, and SetNVValue and GetNVValue switch on them
            /// directly, so a stored type with no case in those switches gives NDR_ILLEGAL_VALUE on
            /// set and null on get.
            /// </summary>
            NV_DONT_CARE     = 0,
            NV_LINK          = 1,
            NV_FIXED_STRING  = 2,
            NV_VAR_STRING    = 3,
            NV_FLOAT         = 4,
            NV_INT           = 5,
            NV_TABLE         = 6,
            NV_BOOL          = 7,
            NV_DOUBLE        = 8,
            NV_CHAR          = 9,
            NV_UCHAR         = 10,
            NV_SHORT         = 11,
            NV_USHORT        = 12,
            NV_LONG          = 13,
            NV_ULONG         = 14,
            NV_TIME_T        = 15,
            NV_DATE          = 16,
            // The names the facade uses for the same types.
            TYPE_LINK        = NV_LINK,
            /// <summary>
            /// Each TYPE_ alias has the same value as the NV_ member it is set to, so the switches
            /// in _TabInsertCol and _TabInsertHeaderItem handle TYPE_STRING as NV_VAR_STRING (3)
            /// and TYPE_BINARY as NV_DONT_CARE (0); because the values repeat, Enum.ToString may
            /// report either name.
            /// </summary>
            TYPE_STRING      = NV_VAR_STRING,
            TYPE_INT         = NV_INT,
            TYPE_BOOL        = NV_BOOL,
            TYPE_DOUBLE      = NV_DOUBLE,
            TYPE_CHAR        = NV_CHAR,
            TYPE_LONG        = NV_LONG,
            TYPE_DATE        = NV_DATE,
            /// <summary>
            /// TYPE_BINARY maps to NV_DONT_CARE, the raw byte-array type; its width comes from the
            /// array length on insert and from TabGetNVSize when a cell is read or written.
            /// </summary>
            TYPE_BINARY      = NV_DONT_CARE
        }
        //
        public enum NvSize : ushort
        {
            /// <summary>
            /// The sizes are C# sizeof byte counts: 2 for Int16, 4 for Int32 and Single, 8 for
            /// Double and Int64, and 1 for byte. The enum is ushort because the insert calls take
            /// NVsize as UInt16; NV_FIXED_STRING and NV_TABLE have no entry, and a fixed-string
            /// width is read back with TabGetNVSize.
            /// </summary>
            SIZE_NV_DONT_CARE             = 0,
            SIZE_NV_LINK                  = sizeof(Int16),
            SIZE_NV_VAR_STRING            = sizeof(Int32),
            SIZE_NV_INT                   = sizeof(Int32),
            SIZE_NV_FLOAT                 = sizeof(Single),
            SIZE_NV_BOOL                  = sizeof(Int32),
            /// <summary>
            /// SIZE_NV_DATE is 8, the same as SIZE_NV_DOUBLE, because date cells store the double
            /// that DateTime.ToOADate produces.
            /// </summary>
            SIZE_NV_DOUBLE                = sizeof(Double),
            SIZE_NV_CHAR                  = sizeof(byte),
            SIZE_NV_UCHAR                 = sizeof(byte),
            SIZE_NV_SHORT                 = sizeof(Int16),
            SIZE_NV_USHORT                = sizeof(Int16),
            SIZE_NV_LONG                  = sizeof(Int32),
            SIZE_NV_ULONG                 = sizeof(Int32),
            /// <summary>
            /// SIZE_NV_TIME_T is 8, which is why SetNVValue widens Int32 and Int16 inputs to Int64
            /// before pinning them for an NV_TIME_T cell.
            /// </summary>
            SIZE_NV_TIME_T                = sizeof(Int64),
            SIZE_NV_DATE                  = sizeof(Double)
        }
        //
        //	Data structures
        //
        [StructLayout(LayoutKind.Sequential,Pack=2)]
        public struct DO_APPL_PARAM
        {
            /// <summary>
            /// Pack=2 puts fields on 2-byte boundaries, so in a 32-bit process this struct is 4 + 4
            /// + 4 + 2 = 14 bytes, with no trailing pad to 16. TabIncGenApplParam takes it by ref,
            /// and so do TabIncCapture and TabIncRelease.
            /// </summary>
            public IntPtr		RegisterID;	// Register Id
            public Int32		Object;		// Object index or id
            public IntPtr		ObjID;		// Pointer to object data
            public Int16		AccessMode;	// New data access mode
        }
        //
        [StructLayout(LayoutKind.Sequential,Pack=2)]
        public struct DO_TABDESC
        {
           /// <summary>
           /// The managed code reads only MemID from this descriptor, after TabCreate or TabCopy
           /// has filled it, and stores that value in a new NDR_MEMID named data entry; otherwise
           /// the descriptor is just passed from the freeze to the native table calls and then to
           /// the thaw.
           /// </summary>
           public IntPtr pointer; /* Pointer to table in memory               */
           public IntPtr	ObjID;	  /* Object storing the table                 */
           public IntPtr	NdrID;	  /* Ndr storing table, table object is named*/
           public IntPtr MemID;   /* Ndr storing pointer to the table         */
        }
        //
        [StructLayout(LayoutKind.Sequential,Pack=2)]
        public struct DO_ROWDESCEX
        {
             /// <summary>
             /// TabGetRowEx fills this row descriptor for a row index, or TabGetHeaderEx fills it
             /// for the header row; it is then passed to the cell get and set calls together with a
             /// column index.
             /// </summary>
             public IntPtr  pointer;
             public Int32 index;
        }
        //
        public struct REG_PROCESSID
        {
            /// <summary>
            /// No StructLayout attribute is given, but C# structs default to sequential layout; the
            /// wrappers set both fields to zero before every lock, unlock or remove call.
            /// </summary>
            public Int32 dwCpHandle;
            public Int32 dwReserved;
        }
        //
        [StructLayout(LayoutKind.Sequential,Pack=2)]
        public struct RegDesc
        {
            /// <summary>
            /// Fields other than RegisterId are internal, so code outside this assembly fills a
            /// RegDesc only through these wrappers. With Pack=2 in a 32-bit process, RegisterId
            /// starts at offset 4 + 2 + 1 + 1 + 2 = 10, with no pad to 12. The name pointer is
            /// owned by the wrapper that set it: the create and lock wrappers can leave it here for
            /// _reglibRegUnlockReg to free.
            /// </summary>
            internal IntPtr lpszRegisterName;
            internal Int16  bCreate;
            internal byte   bAllocated;
            internal byte   Reserved;
            internal Int16  acfRegister;
            /// <summary>
            /// RegisterId is the only public field; _reglibRegisterAdd clears it before locking,
            /// destroys any id the lock left in it, and puts the caller's register in it before
            /// unlocking.
            /// </summary>
            public IntPtr   RegisterId;
            internal IntPtr hSender;
            internal Int32  wBspMsg;
            internal IntPtr lpSubject1;
            internal IntPtr lpSubject2;
        }
        //
        public enum TabErrorCode
        {
            /// <summary>
            /// TAB_ERRORS is the bare base 1792 and TAB_NO_ERROR is 0, while the other members are
            /// 1793 to 1811. Several wrappers start ret at TAB_ERRORS, so they return 1792 when
            /// their very first native call throws.
            /// </summary>
            TAB_ERRORS 			     = (int)Constants.TAB_CODE,
            /// <summary>
            /// TABINC_ERRORS is 1792 + 20 = 1812, one past TAB_CLASS_NOT_AVAILABLE (1811).
            /// </summary>
            TABINC_ERRORS            = (int)Constants.TAB_CODE + 20,
            TAB_NO_ERROR              =   0, 
            TAB_NULL_PARAM            = (int)Constants.TAB_CODE+1,
            TAB_ALREADY_EXISTS        = (int)Constants.TAB_CODE+2,
            TAB_OUT_OF_RANGE          = (int)Constants.TAB_CODE+3,
            TAB_ACCESS_DENIED         = (int)Constants.TAB_CODE+4,
            TAB_TOO_MANY_ROWS         = (int)Constants.TAB_CODE+5,
            TAB_BAD_NAME              = (int)Constants.TAB_CODE+6,
            TAB_NAME_ALREADY_EXISTS   = (int)Constants.TAB_CODE+7,
            TAB_NAME_NOT_FOUND        = (int)Constants.TAB_CODE+8,
            /// <summary>
            /// TAB_BAD_TYPE (1801) is what _TabInsertCol and _TabInsertHeaderItem return for a
            /// column or header type that their switches do not handle.
            /// </summary>
            TAB_BAD_TYPE              = (int)Constants.TAB_CODE+9,
            TAB_ALREADY_CAPTURED      = (int)Constants.TAB_CODE+10,
            TAB_NOT_CAPTURED          = (int)Constants.TAB_CODE+11,
            TAB_NO_MEMORY             = (int)Constants.TAB_CODE+12,
            TAB_BAD_ID                = (int)Constants.TAB_CODE+13,
            TAB_BAD_CODE              = (int)Constants.TAB_CODE+14,
            TAB_NO_GENERIC            = (int)Constants.TAB_CODE+15,
            TAB_TRUNCATED             = (int)Constants.TAB_CODE+16,
            TAB_TYPE_NOT_AVAILABLE    = (int)Constants.TAB_CODE+17,
            TAB_DUP_CODE              = (int)Constants.TAB_CODE+18,
            TAB_CLASS_NOT_AVAILABLE   = (int)Constants.TAB_CODE+19
        }
        //
        public enum TabType
        {
            /// <summary>
            /// TabType values 1793 to 1795 are the same numbers as TAB_NULL_PARAM to
            /// TAB_OUT_OF_RANGE, but they belong to a different enum; _TabCreate passes TAB_PACK as
            /// the class code to TabCreate.
            /// </summary>
            TAB_PACK    = (int)Constants.TAB_CODE+1,
            TAB_SLICE   = (int)Constants.TAB_CODE+2,
            TAB_BIGBLOCK= (int)Constants.TAB_CODE+3
        }
        //
        public enum NdrErrorCode
        {
	      /// <summary>
	      /// The NDR codes are 1536 plus 1 to 15 (1537 to 1551), and NDR_NO_ERROR is 0. The
	      /// wrappers return NDR_ILLEGAL_VALUE (1547) when a managed cast or type check on a value
	      /// fails, and SetNVValue returns NDR_STRING_SIZE_LIMIT (1551) for a fixed string that
	      /// does not fit.
	      /// </summary>
	      NDR_NO_ERROR				  = 0,
            NDR_ACCESS_DENIED             = (int)Constants.NDR_CODE+1,
            NDR_BAD_ACF                   = (int)Constants.NDR_CODE+2,
            NDR_BAD_CODE                  = (int)Constants.NDR_CODE+3,
            NDR_BAD_ID                    = (int)Constants.NDR_CODE+4,
            NDR_LOCKED                    = (int)Constants.NDR_CODE+5,
            NDR_NO_MEMORY                 = (int)Constants.NDR_CODE+6,
            NDR_NO_NAME                   = (int)Constants.NDR_CODE+7,
            NDR_NOT_FOUND                 = (int)Constants.NDR_CODE+8,
            NDR_NULL_PARAM                = (int)Constants.NDR_CODE+9,
            NDR_TRUNCATED                 = (int)Constants.NDR_CODE+10,
            NDR_ILLEGAL_VALUE             = (int)Constants.NDR_CODE+11,
            NDR_BAD_CONVERSION            = (int)Constants.NDR_CODE+12,
            NDR_NO_GENERIC                = (int)Constants.NDR_CODE+13,
            NDR_CLASS_NOT_AVAILABLE       = (int)Constants.NDR_CODE+14,
            NDR_STRING_SIZE_LIMIT         = (int)Constants.NDR_CODE+15
        }
        //
        //	Methods
        //
        private const int NULL_REFERENCE = 65535;
        //
        
        [DllImport("kernel32.dll",EntryPoint="GetProcAddress",ExactSpelling=true,CharSet=CharSet.Ansi)]
        public static extern UIntPtr GetProcAddress(IntPtr hModule, string procName);
        //
        [DllImport("kernel32.dll",SetLastError=true,EntryPoint="FreeLibrary")]
        private static extern bool FreeLibrary(IntPtr hModule);
        //
        [DllImport("kernel32.dll",EntryPoint = "LoadLibrary")]
        private static extern IntPtr LoadLibrary(string lpFileName);
        //
        // BASIC SUBROUTINE LIBRARY (BSP)
        //
        [DllImport("hpbsp21.dll",EntryPoint = "BspInit")]
        public static extern Int32 BspInit();
        //
        [DllImport("hpbsp21.dll",EntryPoint = "BspRemove")]
        public static extern Int16 BspRemove(Int32 BspLibId);
        //
        // 					PROCESS REGISTRY (REG)
        // ----------------------REG_22: LOAD/UNLOAD----------------------
        [DllImport("hpregl22.dll",EntryPoint = "RegInitLib")]
        public static extern bool _RegInitLib(ref Int32 ReglibId, Int32 BspLibId);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegRemoveLib")]
        public static extern Int16 _RegRemoveLib(Int32 ReglibId);
        //
        //----------------------REG_22: LOCKING PROCEDURES----------------------
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegLockRegEx")]
        private static extern Int16 reglibRegLockRegEx(Int32 RegLibId, REG_PROCESSID ProcessId, ref RegDesc rd,
            Int16 NumRegs, Int32 Wait);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegUnlockReg")]
        private static extern Int16 reglibRegUnlockReg (Int32 ReglibId, REG_PROCESSID idProcess,
            ref RegDesc pRegDescArray, Int16 NumOfRegs);
        //
        //----------------------REG_22: CREATE/REMOVE----------------------
        [DllImport("hpregl22.dll",EntryPoint = "RegRemoveRegEx")]
        private static extern Int16 reglibRegRemoveRegEx (Int32 Reglibid, REG_PROCESSID idProcess,
            RegDesc RegDesc, Int32 Wait);
        //
        //----------------------REG_22: INFO PROCEDURE----------------------
        [DllImport("hpregl22.dll",EntryPoint = "RegGetNumRegisters")]
        public static extern Int32 _reglibRegGetNumRegisters(Int32 ReglibId);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegExportRegisterName")]
        private static extern Int16 RegExportRegisterName(Int32 ReglibId, Int32 lIndex, ref Int16 pnBufLength,
            IntPtr pRegisterName);
        //
        //----------------------REG_22: LOAD/SAVE----------------------
        [DllImport("hpregl22.dll",EntryPoint = "RegLoadObj")]
        private static extern Int16 RegLoadObj(IntPtr pFromFile, Int32 lFirstObj, Int32 lLastObj, IntPtr idReg, IntPtr pfYield);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegSaveObj")]
        private static extern Int16 RegSaveObj(IntPtr idReg, IntPtr idFirstObj, IntPtr idLastObj, IntPtr lpToFile, 
            Int16 nMode , IntPtr pfYield);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegLoadBlob")]
        private static extern Int16 RegLoadBlob(IntPtr pFromFile, ref IntPtr pidReg);
        //
        [DllImport("hpregl22.dll",EntryPoint = "RegLoadBlobFromBuffer")]
        private static extern Int16 RegLoadBlobFromBuffer(ref IntPtr pMem, ref Int32 pPosition, Int32 BufSize,
            ref IntPtr pidReg);
        //
        // BASIC DATA OBJECT LIBRARY (DOP)
        //
        // ----------------------DOP_21: REGISTER/LIST----------------------
        [DllImport("hpdop_21.dll",EntryPoint = "RegCreate")]
        public static extern IntPtr _RegCreate();
        //
        [DllImport("hpdop_21.dll",EntryPoint = "RegDestroy")]
        public static extern Int32 _reglibRegDestroy(IntPtr RegId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListInsertElem")]
        public static extern Int16 _RegInsertObj(IntPtr RegId, IntPtr NewObj, IntPtr NextObj);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListGetNthElem")]
        public static extern Int16 _RegGetNthObj (IntPtr RegId, Int32 lN, ref IntPtr lpObjId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListGetFirstElem")]
        public static extern Int16 RegGetFirstObj (IntPtr RegId, ref IntPtr pObjId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListGetLastElem")]
        public static extern Int16 RegGetLastObj (IntPtr RegId, ref IntPtr pObjId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListGetLength")]
        public static extern Int32 _RegGetNumObjs (IntPtr RegId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "RegCopyRange")]
        public static extern Int16 _RegCopyRange(IntPtr RegFrom, IntPtr ObjFirst, IntPtr ObjLast,
            ref IntPtr pRegTo, IntPtr pYield);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ListDestroyElem")]
        public static extern Int16 _RegExtractObj (IntPtr RegId, IntPtr ObjId, IntPtr Null);
        //
        // ----------------------DOP_21: OBJECT----------------------
        [DllImport("hpdop_21.dll",EntryPoint = "ObjCreate")]
        private static extern Int16 ObjCreate(Int16 ObjClassCode, Boolean bOnDisc, Boolean bXEquiDistant,
            Boolean bYEquiDistant, Int32 lRows, Int32 lColumns, ref IntPtr lpobj);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjDestroy")]
        public static extern Int16 _ObjDestroy (IntPtr ObjId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjInsertNdr")]
        public static extern Int16 _ObjInsertNdr (IntPtr ObjId, IntPtr NdrIdNew, IntPtr NdrIdNext);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjAppendNdr")]
        public static extern Int16 _ObjAppendNdr (IntPtr ObjId, IntPtr NdrIdNew);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjForRangeNdr")]
        private static extern Int16 ObjForRangeNdr(IntPtr ObjId, UIntPtr funcExec, IntPtr ExecParam, 
            IntPtr funcYield, IntPtr ElemFirst, ref IntPtr pElemLast);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjQuickGetNdrByIName")]
        private static extern Int16 ObjQuickGetNdrByIName(IntPtr ObjId, IntPtr pName, ref IntPtr NdrIdDest);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjDestroyNdr")]
        public static extern Int16 _ObjDestroyNdr (IntPtr ObjId, IntPtr NdrIdDest);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrCompName")]
        private static extern Int16 NdrCompName (IntPtr NdrId, IntPtr pNdrName);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrICompName")]
        private static extern Int16 NdrICompName (IntPtr NdrId, IntPtr pNdrName);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetNextNdr")]
        public static extern Int16 _ObjGetNextNdr (IntPtr ObjId, IntPtr NdrIdCurrent, ref IntPtr pNdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetPrevNdr")]
        public static extern Int16 _ObjGetPrevNdr (IntPtr ObjId, IntPtr NdrIdCurrent, ref IntPtr pNdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetFirstNdr")]
        public static extern Int16 _ObjGetFirstNdr (IntPtr ObjId, ref IntPtr pNdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetLastNdr")]
        public static extern Int16 _ObjGetLastNdr (IntPtr ObjId, ref IntPtr pNdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetNthNdr")]
        public static extern Int16 _ObjGetNthNdr (IntPtr ObjId, Int32 NdrIdCurrent, ref IntPtr pNdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjCopy")]
        public static extern Int16 _ObjCopy (IntPtr idObjOld, ref IntPtr pidObjRes, IntPtr pfYield);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "ObjExtractNdr")]
        public static extern Int16 _ObjExtractNdr (IntPtr ObjId, IntPtr NdrIdDest);
        //
        // ----------------------DOP_21: NAMED DATA ----------------------
        [DllImport("hpdop_21.dll",EntryPoint = "NdrCreate")]
        private static extern Int16 NdrCreate (Int16 NdrClassCode, IntPtr sNdrName, Int16 Acf,
            Int16 CheckCode, Int16 InfoSize, IntPtr pCheckInfo, ref IntPtr NdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrDestroy")]
        public static extern Int16 _NdrDestroy (IntPtr NdrId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrSetString")]
        private static extern Int16 NdrSetString (IntPtr NdrId, Int16 AccessMode, IntPtr lpString);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetString")]
        private static extern Int16 NdrGetString (IntPtr NdrId, Int16 AccessMode, IntPtr pString, ref Int16 Size);
        /// <summary>
        /// _NdrGetString does not ask for the size first; it hands NdrGetString a fixed 32000-byte
        /// buffer and passes that length by ref.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetSizeOfString")]
        private static extern Int16 NdrGetSizeOfString (IntPtr NdrId, Int16 AccessMode, ref Int16 Size);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrSetDouble")]
        private static extern Int16 NdrSetDouble (IntPtr NdrId, Int16 AccessMode, Double dValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetDouble")]
        private static extern Int16 NdrGetDouble (IntPtr NdrId, Int16 AccessMode, ref Double dValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetName")]
        private static extern Int16 NdrGetName (IntPtr NdrId, Int16 AccessMode, IntPtr pNdrName, ref Int16 sSize);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrSetMemId")]
        private static extern Int16 _NdrSetMemId (IntPtr NdrId, Int16 AccessMode, IntPtr MemId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetMemId")]
        private static extern Int16 _NdrGetMemId (IntPtr NdrId, Int16 AccessMode, ref IntPtr pMemId);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrSetDate")]
        private static extern Int16 NdrSetDate(IntPtr NdrId, Int16 AccessMode, Double Date);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetDate")]
        private static extern Int16 NdrGetDate(IntPtr NdrId, Int16 AccessMode, ref Double pDate);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "NdrGetCode")]
        public static extern Int16 _NdrGetCode(IntPtr NdrId);
        //
        // ----------------------DOP_21: TABLE ----------------------
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNumberOfApplRows")]
        private static extern Int16 TabGetNumberOfApplRows(DO_TABDESC tabdesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabIncGenApplParam")]
        private static extern Int16 TabIncGenApplParam(IntPtr RegID, Int32 lObject, Int16 iAccessMode, ref DO_APPL_PARAM lpApplParam);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabIncCapture")]
        private static extern Int32 TabIncCapture(ref DO_APPL_PARAM lpApplParam, IntPtr lpTabName, ref DO_TABDESC lpTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabIncRelease")]
        private static extern Int16 TabIncRelease(ref DO_APPL_PARAM lpApplParam, IntPtr TabName, ref DO_TABDESC lpTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabIncFreezeTabDesc")]
        private static extern Int16 TabIncFreezeTabDesc(IntPtr MemID, ref DO_TABDESC pTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabIncThawTabDesc")]
        private static extern Int16 TabIncThawTabDesc(ref IntPtr pMemID, ref DO_TABDESC pTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabCreate")]
        private static extern Int16 TabCreate(Int16 ClassCode, ref DO_TABDESC pTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabDestroy")]
        private static extern Int16 TabDestroy(ref DO_TABDESC pTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabInsertCol")]
        private static extern Int16 TabInsertCol(ref DO_TABDESC lpTabDesc, IntPtr sNVname, Int16 NVtype,
            UInt16 NVsize, Int16 CheckCode, UInt16 CheckInfoSize, IntPtr pCheckInfo, IntPtr pInitValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabAppendRow")]
        private static extern Int16 TabAppendRow(ref DO_TABDESC pTabdesc, UInt16 NumberOfRows);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabAppendRowEx")]
        private static extern Int16 TabAppendRowEx(ref DO_TABDESC pTabdesc, Int32 NumberOfRows);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetRowEx")]
        private static extern Int16 TabGetRowEx(DO_TABDESC TabDesc, Int32 Rowindex, Boolean bInternal, ref DO_ROWDESCEX pRowdesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetColumn")]
        private static extern Int16 TabGetColumn(DO_TABDESC TabDesc, IntPtr pNVname, Boolean bInternal, ref UInt16 pNVindex);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVValueEx")]
        private static extern void TabGetNVValueEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVCharEx")]
        private static extern void TabGetNVCharEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref char pChar);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVUCharEx")]
        private static extern void TabGetNVUCharEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref char pUChar);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVIntEx")]
        private static extern void TabGetNVIntEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int32 lpInt);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVLinkEx")]
        private static extern void TabGetNVLinkEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int32 pLink);
        /// <summary>
        /// TabGetNVLongEx, TabGetNVULongEx, TabGetNVIntEx and TabGetNVLinkEx all write an Int32, so
        /// GetNVValue reuses one Int32 local for these four types and boxes it as Int32 into
        /// ovalue.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVLongEx")]
        private static extern void TabGetNVLongEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int32 pLong);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVULongEx")]
        private static extern void TabGetNVULongEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int32 pULong);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVBoolEx")]
        private static extern void TabGetNVBoolEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Boolean pBool);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVDoubleEx")]
        private static extern void TabGetNVDoubleEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Double pDouble);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVFloatEx")]
        private static extern void TabGetNVFloatEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Single pFloat);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabSetNVValueEx")]
        private static extern void TabSetNVValueEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabSetNVStringEx")]
        private static extern Int16 TabSetNVStringEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pString);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVType")]
        private static extern void TabGetNVType(DO_TABDESC tabdesc, UInt16 NVindex, ref Int16 pNVtype);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVVarStringEx")]
        private static extern Int16 TabGetNVVarStringEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pVarString, ref UInt16 pSize);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVSize")]
        private static extern void TabGetNVSize(DO_TABDESC tabdesc, UInt16 NVindex, ref UInt16 pNVsize);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVFixedStringEx")]
        private static extern void TabGetNVFixedStringEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pFixedString);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabSetNVFixedStringEx")]
        private static extern void TabSetNVFixedStringEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, IntPtr pFixedString);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVShortEx")]
        private static extern void TabGetNVShortEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int16 pShort);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVUShortEx")]
        private static extern void TabGetNVUShortEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int16 pUShort);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVTime_t8Ex")]
        private static extern void TabGetNVTime_tEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Int64 pTime_t);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVDateEx")]
        private static extern void TabGetNVDateEx(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, UInt16 NVindex, ref Double pDate);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabInsertHeaderItem")]
        private static extern Int16 TabInsertHeaderItem(ref DO_TABDESC pTabDesc, IntPtr pNVname, Int16 NVtype,
            UInt16 NVsize, Int16 CheckCode, UInt16 CheckInfoSize, IntPtr pCheckInfo, IntPtr pInitValue);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabInsertRowEx")]
        private static extern Int16 TabInsertRowEx(ref DO_TABDESC pTabDesc, ref DO_ROWDESCEX pRowdesc,
            Int32 NumberOfRows, Boolean bInternal, IntPtr pMisc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetHeaderEx")]
        private static extern Int16 TabGetHeaderEx(DO_TABDESC Tabdesc, ref DO_ROWDESCEX pRowdesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetHeaderItem")]
        private static extern Int16 TabGetHeaderItem(DO_TABDESC Tabdesc, IntPtr pNVname, Boolean bInternal, ref UInt16 pNVindex);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabDeleteHeaderItem")]
        private static extern Int16 TabDeleteHeaderItem(ref DO_TABDESC pTabDesc, UInt16 NVindex, Boolean bInternal);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabDeleteRowEx")]
        private static extern Int16 TabDeleteRowEx(ref DO_TABDESC pTabDesc, ref DO_ROWDESCEX pRowdesc,
            Int32 NumberOfRows, Boolean bInternal, IntPtr pMisc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabDeleteCol")]
        private static extern Int16 TabDeleteCol(ref DO_TABDESC pTabDesc, UInt16 NVindex, Boolean bInternal);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabCopy")]
        private static extern Int16 TabCopy(DO_TABDESC FromTabDesc, ref DO_TABDESC pToTabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNumberOfRowsEx")]
        private static extern Int32 TabGetNumberOfRowsEx(DO_TABDESC TabDesc);
        /// <summary>
        /// TabGetNumberOfCol and TabGetNumberOfHeaderItems return Int16 counts directly, while
        /// TabGetNumberOfRowsEx returns the row count as Int32; the count wrappers below return 0
        /// when the table cannot be reached.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNumberOfCol")]
        private static extern Int16 TabGetNumberOfCol(DO_TABDESC TabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNumberOfHeaderItems")]
        private static extern Int16 TabGetNumberOfHeaderItems(DO_TABDESC TabDesc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabGetNVName")]
        private static extern Int16 TabGetNVName(DO_TABDESC TabDesc, UInt16 NVindex, IntPtr pNVname, ref UInt16 pSize);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabCopyCol")]
        private static extern Int16 TabCopyCol(ref DO_TABDESC FromTabDesc, UInt16 NVindex, ref DO_TABDESC pToTabDesc, IntPtr pNVname);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabMoveColumn")]
        private static extern Int16 TabMoveColumn(DO_TABDESC TabDesc, UInt16 FromNVindex, UInt16 ToNVindex);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabCopyRowEx")]
        private static extern Int16 TabCopyRowEx(ref DO_TABDESC pTabDesc, ref DO_ROWDESCEX pFromRowdesc,
            ref DO_ROWDESCEX pToRowdesc, Int32 NumberOfRows, IntPtr pMisc);
        //
        [DllImport("hpdop_21.dll",EntryPoint = "TabMoveRowEx")]
        private static extern Int16 TabMoveRowEx(ref DO_TABDESC pTabDesc, ref DO_ROWDESCEX pRowdesc1,
            ref DO_ROWDESCEX pRowdesc2, IntPtr pMisc);

        //
        // ----------------------DOP_21: NDARRAY----------------------
        // Setting/Editing of named data entries of the header of a document object.
        [DllImport("hpdop_21.dll",EntryPoint = "ObjGetDatId")]
        public static extern Int16 _ObjGetDatId(IntPtr ObjId, out IntPtr pDatId);
        /// <summary>
        /// The Boolean parameters here and in the other native calls marshal by default as a 4-byte
        /// Win32 BOOL, where any non-zero value means true.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "ObjSetDatId")]
        public static extern Int16 _ObjSetDatId(IntPtr ObjId, IntPtr pDatId, Boolean bDeleteExisting);

        // Create/destroy data objects.
        [DllImport("hpdop_21.dll",EntryPoint = "DatCreate")]
        public static extern Int16 _DatCreate(Int16 DatClassCode, Boolean bOnDisc, Boolean bXEquiDistant, Boolean bYEquiDistant, Int32 iRows, Int32 iCols, out IntPtr pDatId);
        /// <summary>
        /// The id that _DatCreate returns through its out parameter is the DatId that the _Dat
        /// methods below take; these externs are public and return the native Int16 code unchanged.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatDestroy")]
        public static extern Int16 _DatDestroy(IntPtr DatId);
        /// <summary>
        /// Unlike most externs here, _DatGetCode and _NdrGetCode take only the id and return their
        /// Int16 result directly, with no out or ref parameter.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetCode")]
        public static extern Int16 _DatGetCode(IntPtr DatId);

        // Access to matrix data (and size).
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetSize")]
        public static extern Int16 _DatGetSize(IntPtr DatId, out Int32 pRows, out Int32 pCols);
        /// <summary>
        /// Row and Col are Int32 indexes passed straight through. The compiler treats an out
        /// variable as assigned whatever the Int16 result is, so check the return code before using
        /// the data point.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetLong")]
        public static extern Int16 _DatGetLong(IntPtr DatId, Int32 Row, Int32 Col, out Int32 piDataPoint);
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetDouble")]
        public static extern Int16 _DatGetDouble(IntPtr DatId, Int32 Row, Int32 Col, out Double pdDataPoint);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetLong")]
        public static extern Int16 _DatSetLong(IntPtr DatId, Int32 Row, Int32 Col, Int32 DataPoint);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetDouble")]
        public static extern Int16 _DatSetDouble(IntPtr DatId, Int32 Row, Int32 Col, Double DataPoint);

        // Flags and facilities for a matrix - row axis.
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetFlags")]
        public static extern Int16 _DatGetFlags(IntPtr DatId, out Boolean dummy, out Boolean XisEquidistant, out Boolean YisEquidistant);
        /// <summary>
        /// The start/step accessors come in Int32 and Double forms, like the data point accessors,
        /// and each takes the axis row as an Int32.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetLongStartStep")]
        public static extern Int16 _DatGetLongStartStep(IntPtr DatId, Int32 Row, out Int32 pStart, out Int32 pStep);
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetDoubleStartStep")]
        public static extern Int16 _DatGetDoubleStartStep(IntPtr DatId, Int32 Row, out Double pStart, out Double pStep);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetLongStartStep")]
        public static extern Int16 _DatSetLongStartStep(IntPtr DatId, Int32 Row, Int32 Start, Int32 Step);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetDoubleStartStep")]
        public static extern Int16 _DatSetDoubleStartStep(IntPtr DatId, Int32 Row, Double Start, Double Step);
        /// <summary>
        /// DatGetAxisInfo is private; _DatGetAxisInfo wraps it, supplying a 1000-byte label buffer
        /// and its length by ref, and widens the Int16 width and precision to Int32.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetAxisInfo")]
        private static extern Int16 DatGetAxisInfo(IntPtr DatId, Int32 Row, ref Int32 pSize, IntPtr pLabel, out Int16 FieldWidth, out Int16 Precision);
        /// <summary>
        /// _DatSetAxisInfo wraps DatSetAxisInfo: it marshals the label to a UTF-16 copy and narrows
        /// the width and precision to Int16.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetAxisInfo")]
        private static extern Int16 DatSetAxisInfo(IntPtr DatId, Int32 Row, IntPtr pLabel, Int16 FieldWidth, Int16 Precision);
        /// <summary>
        /// Slope and intercept are Double both when read and when written, whether the matrix
        /// stores Int32 or Double points.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetSlopeIntercept")]
        public static extern Int16 _DatGetSlopeIntercept(IntPtr DatId, Int32 Row, out Double pdSlope, out Double pdIntercept);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetSlopeIntercept")]
        public static extern Int16 _DatSetSlopeIntercept(IntPtr DatId, Int32 Row, Double dSlope, Double dIntercept);

        // Miscellaneous.
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetLongMinMax")]
        public static extern Int16 _DatGetLongMinMax(IntPtr DatId, Int32 Row, out Int32 Min, out Int32 Max);
        /// <summary>
        /// Minimum and maximum come in Int32 and Double forms per row, matching the _DatGetLong and
        /// _DatGetDouble accessors.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatGetDoubleMinMax")]
        public static extern Int16 _DatGetDoubleMinMax(IntPtr DatId, Int32 Row, out Double Min, out Double Max);
        /// <summary>
        /// The Boolean result is read as a 4-byte BOOL, so any non-zero native value becomes true.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatIsLongData")]
        public static extern Boolean _DatIsLongData(IntPtr DatId);
        /// <summary>
        /// The column and row counts are set separately as Int32 values; _DatGetSize reads both
        /// back through out parameters.
        /// </summary>
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetNumColumns")]
        public static extern Int16 _DatSetNumColumns(IntPtr DatId, Int32 NumCols);
        [DllImport("hpdop_21.dll",EntryPoint = "DatSetNumRows")]
        public static extern Int16 _DatSetNumRows(IntPtr DatId, Int32 NumRows);

        //
        // The following routines wrap the native named data, object, table and register functions.
        //

        /// <summary>
        /// Return the address of the input object.
        /// </summary>
        /// <param name="o">object which address to be retrieved.</param>
        /// <param name="gcHandle">Handle that pins the object; the caller frees it.</param>
        /// <returns>return the addresss of the object</returns>
        public static int VarPtr(object o, ref GCHandle gcHandle)
        {
            // Pins o so the garbage collector cannot move it while native code reads the address.
            // The caller owns gcHandle and must call Free after the native call; the wrappers here
            // do so after TabInsertCol, TabInsertHeaderItem or TabSetNVValueEx. A value type is
            // boxed first, so passing the int 5 pins a new box that holds a copy of 5.
            gcHandle = GCHandle.Alloc(o, GCHandleType.Pinned);
            // Obtain a pointer to the data.
            int addr= gcHandle.AddrOfPinnedObject().ToInt32();
            return addr; 
        }
        //
        // ----------------------DOP_21: NAMED DATA ----------------------
        //
        /// <summary>
        /// Create a named data object.
        /// </summary>
        /// <param name="NdrClassCode">Class code of the named data object to be created.</param>
        /// <param name="sNdrName">Name of the object.</param>
        /// <param name="NdrId">Id of created data object.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _NdrCreate(Int16 NdrClassCode, string sNdrName, ref IntPtr NdrId)
        {
            // ret starts at NDR_CODE (1536) and keeps that value only if NdrCreate throws, for
            // example with DllNotFoundException; the empty catch swallows the exception.
            Int16 ret = (Int16)Constants.NDR_CODE;
            // The name is marshaled as a null-terminated UTF-16 copy in COM task memory;
            // StringToCoTaskMemUni returns IntPtr.Zero for a null string, so a null name reaches
            // NdrCreate as a null pointer.
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sNdrName);
            try
            {
                // The entry is created with full access, no value check, a check-info size of zero
                // and a null check-info pointer; only the native call writes the new id into
                // NdrId.
                ret = NdrCreate(NdrClassCode, lpBuffer, (short)AccessMode.FULL_ACCESS,
                    (Int16)Constants.NO_CHECK, 0, (IntPtr)0, ref NdrId);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem( lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Set string to a named data.
        /// </summary>
        /// <param name="NdrId">Id of the named data.</param>
        /// <param name="sValue">The string.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _NdrSetString (IntPtr NdrId, string sValue)
        {
            Int16 ret = (Int16)Constants.NDR_CODE;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sValue);
            try
            {
                // NdrSetString receives the temporary UTF-16 copy, which the finally frees as soon
                // as the call returns, so the pointer is valid only during the call.
                ret = NdrSetString (NdrId, (Int16)AccessMode.FULL_ACCESS, lpBuffer);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Set a double value to a named data.
        /// </summary>
        /// <param name="NdrId">Id of named data</param>
        /// <param name="dValue">The value.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _NdrSetDouble (IntPtr NdrId, Double dValue)
        {
            // This is a plain pass-through with FULL_ACCESS and no try/catch, so a load or
            // marshaling failure surfaces as an exception rather than as an Int16 code.
            Int16 ret = NdrSetDouble (NdrId, (Int16)AccessMode.FULL_ACCESS, dValue);
            return ret;
        }
        //
        /// <summary>
        /// Get a double value from a named data.
        /// </summary>
        /// <param name="NdrId">Id of named data</param>
        /// <param name="dValue">The value.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _NdrGetDouble (IntPtr NdrId, ref Double dValue)
        {
            // This is the same pass-through as _NdrSetDouble; only the native call updates dValue,
            // through ref.
            Int16 ret = NdrGetDouble (NdrId, (Int16)AccessMode.FULL_ACCESS, ref dValue);
            return ret;
        }
        //
        /// <summary>
        /// Get the string from a named data.
        /// </summary>
        /// <param name="NdrId">Id of the named data.</param>
        /// <param name="sValue">The value.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _NdrGetString(IntPtr NdrId, ref string sValue)
        {
            Int16 ret = (Int16)Constants.NDR_CODE;
            // 32000 bytes hold up to 16000 UTF-16 chars, the terminator included; bufflen is
            // passed by ref so the native call sees the buffer size, and its value is not read
            // afterwards.
            Int16 bufflen = 32000;
            IntPtr lpBuffer = Marshal.AllocCoTaskMem(bufflen);
            try
            {
                ret = NdrGetString (NdrId, (Int16)AccessMode.FULL_ACCESS, lpBuffer, ref bufflen);
                // PtrToStringUni reads up to the first null char, and the assignment happens
                // whatever ret is, so callers should check ret before using sValue.
                sValue = Marshal.PtrToStringUni(lpBuffer);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Get the name of referenced named data object.
        /// </summary>
        /// <param name="NdrId">Id of the referenced named data object.</param>
        /// <param name="sNdrName">Name of the named data object.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _NdrGetName (IntPtr NdrId, ref string sNdrName)
        {
            Int16 ret = (Int16)Constants.NDR_CODE;
            // This uses the same 32000-byte buffer scheme as _NdrGetString: the name is read up to
            // its null terminator and assigned whatever ret is.
            Int16 bufflen = 32000;
            IntPtr lpBuffer = Marshal.AllocCoTaskMem(bufflen);
            try
            {
                ret = NdrGetName (NdrId, (Int16)AccessMode.FULL_ACCESS, lpBuffer, ref bufflen);
                sNdrName = Marshal.PtrToStringUni(lpBuffer);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Set a date value to a named data.
        /// </summary>
        /// <param name="NdrId">Id of named data</param>
        /// <param name="dDate">The date being set.</param>
        /// <returns>Return 0 if no error.</returns>
        public static Int16 _NdrSetDate(IntPtr NdrId, double dDate)
        {
            // _NdrSetDate and _NdrGetDate pass the double unchanged; the table date cells in this
            // class produce the same kind of double with DateTime.ToOADate and read it back with
            // DateTime.FromOADate.
            Int16 ret = NdrSetDate(NdrId, (Int16)AccessMode.FULL_ACCESS, dDate);
            return ret;
        }
        //
        /// <summary>
        /// Get a date value from a named data.
        /// </summary>
        /// <param name="NdrId">Id of named data</param>
        /// <param name="dDate">The date value.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _NdrGetDate(IntPtr NdrId, ref double dDate)
        {
            Int16 ret = NdrGetDate(NdrId, (Int16)AccessMode.FULL_ACCESS, ref dDate);
            return ret;
        }
        //
        // ----------------------DOP_21: OBJECT----------------------
        //
        /// <summary>
        /// Create an object.
        /// </summary>
        /// <param name="objtype">Type of the object to be created.</param>
        /// <param name="ObjId">Id of the object.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _ObjCreate (Int16 objtype, ref IntPtr ObjId)
        {
            // bOnDisc, bXEquiDistant and bYEquiDistant are all false and the sizes are 0 rows and
            // 0 columns; only the class code comes from the caller.
            Int16 ret = ObjCreate (objtype, false, false, false, 0, 0, ref ObjId);
            return ret;
        }
        //
        /// <summary>
        /// Find an named data in an object.
        /// </summary>
        /// <param name="ObjId">Id of the object to be searched.</param>
        /// <param name="sNdrName">Name of the named data.</param>
        /// <param name="NdrId">Id of the found named data.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _ObjFindNdr (IntPtr ObjId, string sNdrName, ref IntPtr NdrId)
        {
            Int16 ret;
            // The name crosses as a UTF-16 copy that is freed in finally; ret becomes the literal
            // 128 only if ObjQuickGetNdrByIName throws, and only the native call changes NdrId.
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sNdrName);
            try
            {
                ret = ObjQuickGetNdrByIName (ObjId, lpBuffer, ref NdrId);
            }
            catch
            {
                ret = (Int16)128;
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        // ----------------------DOP_21: TABLE ----------------------
        //
        /// <summary>
        /// Create a table.
        /// </summary>
        /// <param name="sTabName">Name of the table.</param>
        /// <param name="TabId">Id of the table.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabCreate (string sTabName, ref IntPtr TabId)
        {
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            DO_TABDESC tabdesc = new DO_TABDESC();
            // The steps are: create a packed table, create a named data entry of class NDR_MEMID
            // (1539) called sTabName, then store the table's MemID in that entry. TabId receives
            // the named data id, which is what the other table wrappers take. Each step runs only
            // if the one before it returned 0, and the first non-zero code is returned.
            ret = TabCreate((Int16)TabType.TAB_PACK, ref tabdesc);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                // The (int) cast yields the constant 1539, which fits Int16, so C# converts it
                // implicitly to _NdrCreate's Int16 parameter.
                ret = _NdrCreate ((int)NdrType.NDR_MEMID, sTabName, ref TabId);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // _NdrSetMemId is the private extern, so it takes the access mode explicitly;
                    // tabdesc.MemID is the value that TabCreate wrote into the descriptor.
                    ret = _NdrSetMemId (TabId, (short)AccessMode.FULL_ACCESS, tabdesc.MemID);
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Delete the specified header item.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="sHeaderName">Name of the header to be deleted.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabDeleteHeaderItem (IntPtr TabId, String sHeaderName)
        {
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            UInt16 ColIndex = 0;
            IntPtr memid = new IntPtr(0);
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sHeaderName);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                // This is the first step shared by the table wrappers: resolve the named data id
                // to the table's memory id.
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    // This fills tabdesc from memid. From here on, TabIncThawTabDesc is called
                    // whether the lookup and delete succeed or not, so the descriptor is handed
                    // back even after a name that was not found.
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        // The header item is looked up by name with bInternal true, and the index
                        // found is passed to TabDeleteHeaderItem with the same flag.
                        ret = TabGetHeaderItem(tabdesc, lpBuffer, true, ref ColIndex);
                        if (ret == 0)
                        {
                            ret = TabDeleteHeaderItem(ref tabdesc, ColIndex, true);
                        }
                        // The thaw result is discarded, so ret keeps the code from the lookup or
                        // the delete.
                        TabIncThawTabDesc (ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Destroy a table.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabDestroy (IntPtr TabId)
        {
            Int16 ret;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            // Here the freeze depends on memid being non-zero rather than on ret; if the lookup
            // leaves memid at 0, its code is returned unchanged.
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (memid != (IntPtr)0)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)0)
                {
                    // The table is destroyed while it is frozen and then thawed; ret is the
                    // TabDestroy code, and the thaw result is ignored.
                    ret = TabDestroy(ref tabdesc);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Insert a column into a table.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="sColName">Name of the column.</param>
        /// <param name="ColType">Type of column.
        /// 
        /// See <see cref="NvType"/> for details for each type.</param>
        /// <param name="oInitValue">Initial value assigned to each row of the column.</param>
        /// <returns>Returns 0 if no error</returns>
        public static Int16 _TabInsertCol (IntPtr TabId, string sColName, NvType ColType, object oInitValue)
        {
            // ret starts at 0. bFrozen records whether the catch has to thaw, because a failed
            // cast inside a case throws after the freeze has succeeded.
            Int16 ret = 0;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            IntPtr lpInutVal;
            GCHandle gcHandleIn = new GCHandle();
            Boolean bFrozen = false;
            IntPtr  memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        bFrozen = true;
                        // Each case puts oInitValue into unmanaged memory of the column's type,
                        // passes it to TabInsertCol as the initial value together with the type
                        // and byte width, and then releases the pin or the task memory.
                        switch ((NvType)ColType)
                        {
                            case NvType.NV_DOUBLE:
                                // oInitValue has to be a boxed Double in this case: it is pinned
                                // as given, and the native call reads SIZE_NV_DOUBLE (8) bytes
                                // from it.
                                lpInutVal = (IntPtr)VarPtr(oInitValue,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_DOUBLE, Convert.ToUInt16(NvSize.SIZE_NV_DOUBLE), (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_VAR_STRING:
                                // The initial string is a temporary UTF-16 copy; a null oInitValue
                                // throws on ToString, and the catch then thaws the table and
                                // returns NDR_ILLEGAL_VALUE.
                                lpInutVal = Marshal.StringToCoTaskMemUni(oInitValue.ToString());
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_VAR_STRING, (int)NvSize.SIZE_NV_VAR_STRING, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                Marshal.FreeCoTaskMem(lpInutVal);
                                break;
                            case NvType.NV_LONG:
                                // For NV_LONG, oInitValue is pinned as given, and the width passed
                                // is SIZE_NV_LONG, which is 4 bytes.
                                lpInutVal = (IntPtr)VarPtr(oInitValue,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_LONG, (int)NvSize.SIZE_NV_LONG, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_BOOL:
                                int bVal;
                                // The bool becomes a 4-byte int, 1 for true and 0 for false, which
                                // matches SIZE_NV_BOOL; a value that is not a bool throws on the
                                // cast and goes to the catch.
                                if ((bool)oInitValue) bVal = 1;
                                else bVal = 0;
                                lpInutVal = (IntPtr)VarPtr(bVal,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_BOOL, (int)NvSize.SIZE_NV_BOOL, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_INT:
                                lpInutVal = (IntPtr)VarPtr(oInitValue,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_INT, (int)NvSize.SIZE_NV_INT, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_CHAR:
                                int ch;
                                // The char is widened to an int before it is pinned, so 'A'
                                // becomes 65; the column width passed is SIZE_NV_CHAR, which is 1
                                // byte.
                                ch = (int)((char)oInitValue);
                                lpInutVal = (IntPtr)VarPtr(ch,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_CHAR, (int)NvSize.SIZE_NV_CHAR, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_DATE:
                                DateTime dtime;
                                dtime = ((DateTime)oInitValue);
                                // ToOADate gives days since the OLE Automation base date, with the
                                // time of day as the fraction, so noon adds 0.5; this double is
                                // the stored NV_DATE value.
                                double newDate = dtime.ToOADate();
                                lpInutVal = (IntPtr)VarPtr(newDate,ref gcHandleIn);
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_DATE, (int)NvSize.SIZE_NV_DATE, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                // Free up the allocated memory.
                                gcHandleIn.Free();
                                break;
                            case NvType.NV_DONT_CARE:
                                // This type can be passed as a fixed size array of type byte
                                byte[] arrayIn;
                                arrayIn = (byte[])oInitValue;
                                // The byte array sets both the column width and the initial bytes,
                                // so a 16-byte array makes a 16-byte column; the bytes are copied
                                // one at a time into task memory.
                                lpInutVal = Marshal.AllocCoTaskMem(arrayIn.Length);
                                for(int i=0; i<arrayIn.Length; i++)
                                { Marshal.WriteByte(lpInutVal, i, arrayIn[i]); }
                                ret = TabInsertCol (ref tabdesc, lpBuffer, (int)NvType.NV_DONT_CARE, (ushort)arrayIn.Length, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInutVal);
                                // Free up the allocated memory.
                                Marshal.FreeCoTaskMem(lpInutVal);
                                break;
                            case NvType.NV_LINK:
                            case NvType.NV_FIXED_STRING:
                            case NvType.NV_FLOAT:
                            case NvType.NV_TABLE:
                            default:
                                // NV_LINK, NV_FIXED_STRING, NV_FLOAT, NV_TABLE and every other
                                // type without a case, such as NV_SHORT or NV_TIME_T, return
                                // TAB_BAD_TYPE (1801) without inserting anything.
                                ret = (Int16)TabErrorCode.TAB_BAD_TYPE;
                                break;
                        }
                    }
                    // Return all table descriptions to the object.
                    TabIncThawTabDesc (ref memid, ref tabdesc);
                }
            }
            catch
            {
                // The catch thaws only if the freeze succeeded; any exception in a case, such as
                // an InvalidCastException, is reported as NDR_ILLEGAL_VALUE (1547) instead of a
                // native code.
                if (bFrozen) TabIncThawTabDesc (ref memid, ref tabdesc);
                ret = (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
            }
            finally
            {
                    // This frees the location where the .Net string was marshaled into
                    //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Append rows to a table.
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <param name="NumOfRows">Number of rows being appended.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabAppendRow (IntPtr TabId, Int32 NumOfRows)
        {
            Int16 ret;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            // There is no try/catch, so a native load failure propagates as an exception;
            // NumOfRows is passed to TabAppendRowEx as an Int32.
            ret = _NdrGetMemId (TabId, (short)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (short)NdrErrorCode.NDR_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == 0)
                {
                    ret = TabAppendRowEx (ref tabdesc, NumOfRows);
                    TabIncThawTabDesc (ref memid, ref tabdesc);
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Insert rows into a table at specified position.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="StartRow">Start row of the inserted rows.</param>
        /// <param name="NumOfRows">Number of rows to be inserted.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabInsertRow (IntPtr TabId, Int32 StartRow, Int32 NumOfRows)
        {
            Int16 ret;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX rowdesc = new DO_ROWDESCEX();
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == 0)
                {
                    // The start position is first turned into a row descriptor; if TabGetRowEx
                    // rejects StartRow, the insert stops and that code is returned.
                    ret = TabGetRowEx (tabdesc, StartRow, true, ref rowdesc);
                    if (ret == 0)
                    {
                        // NumOfRows rows are inserted at that row descriptor, with bInternal true
                        // and a null extra parameter.
                        ret = TabInsertRowEx (ref tabdesc, ref rowdesc, NumOfRows, true, (IntPtr)0);
                    }
                    TabIncThawTabDesc (ref memid, ref tabdesc);
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Check whether the specified column exists in a table.
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <param name="sColName">Name of the column.</param>
        /// <returns>Returns false if the specified column doesn't exist in the specified table.
        /// otherwise returns true.</returns>
        public static Boolean ColExists (IntPtr TabId, string sColName)
        {
            // ColExists returns true only when the memory id lookup, the freeze and TabGetColumn
            // all return 0; a missing table, a failed freeze or a thrown exception all give false,
            // the same result as a missing column.
            Boolean ret = false;
            Int16 errorCode;
            IntPtr  memid = new IntPtr(0);
            UInt16 Index = 0;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                errorCode = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (errorCode == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    errorCode = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (errorCode == (Int16)TabErrorCode.TAB_NO_ERROR)
                    {
                        // Only the result code is used; the column index written into Index is
                        // discarded.
                        errorCode = TabGetColumn (tabdesc, lpBuffer, true, ref Index);
                        if (errorCode == (Int16)TabErrorCode.TAB_NO_ERROR)
                        {
                            ret = true;
                        }
                        // Return table information to the object, and unlock the table from the calling process.
                        TabIncThawTabDesc (ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
                ret = false;
            }
            finally
            {
                    // This frees the location where the .Net string was marshaled into
                    //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Delete the specified column from a table.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="sColName">Name of column.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabDeleteCol (IntPtr TabId, string sColName)
        {
            IntPtr memid = new IntPtr(0);
            UInt16 ColIndex = 0;
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    ret = TabIncFreezeTabDesc(memid, ref tabdesc);
                    if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                    {
                        // The column is found by name and then deleted by index, both with
                        // bInternal true, and the table is thawed whatever the outcome.
                        ret = TabGetColumn(tabdesc, lpBuffer, true, ref ColIndex);
                        if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                        {
                            ret = TabDeleteCol(ref tabdesc, ColIndex, true);
                        }
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                    // This frees the location where the .Net string was marshaled into
                    //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Delete specified rows from specified table.
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <param name="StartRow">The start row is the specified rows.</param>
        /// <param name="NumberOfRows">Number of rows to be deleted.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabDeleteRow (IntPtr TabId, Int32 StartRow, Int32 NumberOfRows)
        {
            Int16 ret;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX rowdesc = new DO_ROWDESCEX();
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == 0)
                {
                    // TabDeleteRowEx takes a row descriptor, not an index, so StartRow is resolved
                    // first; NumberOfRows rows are then removed from that descriptor on.
                    ret = TabGetRowEx(tabdesc, StartRow, true, ref rowdesc);
                    if (ret == 0)
                    {
                        ret = TabDeleteRowEx(ref tabdesc, ref rowdesc, NumberOfRows, true, (IntPtr)0);
                    }
                    TabIncThawTabDesc (ref memid, ref tabdesc);
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Set the value of a cell.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="RowIndex">Index of row.</param>
        /// <param name="sColName">Name of the column.</param>
        /// <param name="ovalue">Value being set to the cell.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _TabSetCell (IntPtr TabId, Int32 RowIndex, string sColName, object ovalue)
        {
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            UInt16 ColIndex = 0;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX rowdesc = new DO_ROWDESCEX();
            Boolean bFrozen = false;
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        bFrozen = true;
                        // The row index becomes a row descriptor, the column name becomes an
                        // index, and SetNVValue writes ovalue according to the column's stored
                        // type; ret is the first non-zero code from these steps.
                        ret = TabGetRowEx(tabdesc, RowIndex, true, ref rowdesc);
                        if (ret == 0)
                        {
                            ret = TabGetColumn(tabdesc, lpBuffer, true, ref ColIndex);
                            if (ret == 0)
                            {
                                ret = SetNVValue(tabdesc, rowdesc, ColIndex, ovalue);
                            }
                        }
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
                // Exceptions from SetNVValue's casts, such as a non-bool value for a bool cell or
                // a null ovalue, land here and are reported as NDR_ILLEGAL_VALUE (1547) after the
                // thaw.
                if (bFrozen) TabIncThawTabDesc(ref memid, ref tabdesc);
                ret = (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        public static Int16 _GetColType (IntPtr TabId, string sColName, ref short NVType)
        {
            // Looks up the column by name and writes its NvType number into NVType; when the
            // lookup, freeze or column step fails, NVType is left unchanged and ret holds that
            // step's code.
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            UInt16 ColIndex = 0;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        ret = TabGetColumn(tabdesc, lpBuffer, true, ref ColIndex);
                        // TabGetNVType has no return value, so this step's success rests on
                        // TabGetColumn's code alone.
                        if (ret == 0) TabGetNVType(tabdesc, ColIndex, ref NVType);
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Get the value of a cell.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="RowIndex">Index of the row.</param>
        /// <param name="sColName">Name of the column.</param>
        /// <param name="ovalue">Value of the cell.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _TabGetCell (IntPtr TabId, Int32 RowIndex, string sColName, ref object ovalue)
        {
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sColName);
            UInt16 ColIndex = 0;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX myrowdesc = new DO_ROWDESCEX();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                    {
                        ret = TabGetRowEx (tabdesc, RowIndex, true, ref myrowdesc);
                        if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                        {
                            ret = TabGetColumn (tabdesc, lpBuffer, true, ref ColIndex);
                            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                            {
                                // GetNVValue returns nothing, so ret stays 0 even when the column
                                // type has no case and ovalue is set to null; callers should check
                                // ovalue as well as ret.
                                GetNVValue(tabdesc, myrowdesc, ColIndex, ref ovalue);
                            }
                        }
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        // BEGIN Helper routines for _TabGetCell and _TabSetCell
        private static Int16 SetNVValue(DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, ushort NVIndex, object ovalue)
        {
            IntPtr lpInutVal = new IntPtr(0);
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            Int16 NVtype = 0;
            // gcHandle is freed once, after the switch, so each case that breaks pins exactly one
            // value through VarPtr, while the cases that use task memory return before reaching
            // that Free.
            GCHandle gcHandle = new GCHandle();
            // The column's stored type, not the runtime type of ovalue, chooses the case; each
            // case then accepts only certain managed types and returns NDR_ILLEGAL_VALUE (1547)
            // for any other, for example a string for an NV_DOUBLE column.
            TabGetNVType(tabdesc, (ushort)NVIndex, ref NVtype);
            switch (NVtype)
            {
                case ((int)NvType.NV_VAR_STRING):
                    // The type test is exact, so only System.String is accepted; ovalue.GetType()
                    // throws NullReferenceException for null, which the calling wrapper's catch
                    // turns into NDR_ILLEGAL_VALUE.
                    if (ovalue.GetType() == typeof(System.String))
                    {
                        lpInutVal = Marshal.StringToCoTaskMemUni(ovalue.ToString());
                        // For variable strings the native result code is returned directly,
                        // whereas the fixed-string and scalar paths call setters with no result
                        // and report 0.
                        ret = TabSetNVStringEx (tabdesc, rowdesc, (ushort)NVIndex, lpInutVal);
                        Marshal.FreeCoTaskMem(lpInutVal);
                        return ret;
                    }
                    return (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
                case ((int)NvType.NV_FIXED_STRING):
                    if (ovalue.GetType() == typeof(System.String))
                    {
                        UInt16 FixedLegth = 0;
                        string sInputVal = ovalue.ToString();
                        TabGetNVSize(tabdesc, (ushort)NVIndex, ref FixedLegth);
                        // TabGetNVSize gives bytes, and dividing by sizeof(char) = 2 gives UTF-16
                        // chars; the input has to be strictly shorter than that to leave room for
                        // the terminator. For example, a 40-byte cell holds 20 chars, so a 19-char
                        // string is written while a 20-char string returns NDR_STRING_SIZE_LIMIT
                        // (1551).
                        FixedLegth = (UInt16)(FixedLegth/sizeof(char));
                        if (sInputVal.Length < FixedLegth)
                        {
                            lpInutVal = Marshal.StringToCoTaskMemUni(sInputVal);
                            TabSetNVFixedStringEx (tabdesc, rowdesc, (ushort)NVIndex, lpInutVal);
                            Marshal.FreeCoTaskMem(lpInutVal);
                            return (Int16)TabErrorCode.TAB_NO_ERROR; // 0
                        }
                        else
                            return (Int16)NdrErrorCode.NDR_STRING_SIZE_LIMIT;
                    }
                    return (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
                case ((int)NvType.NV_BOOL):
                    // A value that is not a bool throws InvalidCastException here; true and false
                    // are stored as the 4-byte ints 1 and 0.
                    bool pInputBool = (bool)ovalue;
                    int Input;
                    if (pInputBool) Input = 1;
                    else Input = 0;
                    lpInutVal = (IntPtr)VarPtr (Input,ref gcHandle);
                    break;
                case ((int)NvType.NV_LINK):
                    // Link cells store a managed -1 as NULL_REFERENCE (65535), and GetNVValue maps
                    // 65535 back to -1, so -1 survives a write and a read. An Int16 -1 is widened
                    // to Int32 first and handled the same way; any other value is stored
                    // unchanged, so 7 stays 7.
                    if (ovalue.GetType() == typeof(Int32)) {
                        Int32 tempInt=(Int32)ovalue;
                        if(tempInt==-1)
                            tempInt=NULL_REFERENCE;
                        // ovalue is reboxed as the adjusted Int32, so VarPtr pins the mapped
                        // number and not the original argument.
                        ovalue=tempInt;

                        lpInutVal = (IntPtr)VarPtr(ovalue,ref gcHandle);
                    } else if (ovalue.GetType() == typeof(Int16)) {
                        Int32 tempInt=(Int16)ovalue;
                        if(tempInt==-1)
                            tempInt=NULL_REFERENCE;
                        ovalue=tempInt;

                        lpInutVal = (IntPtr)VarPtr (ovalue,ref gcHandle);
                    } else
                        return (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
                    break;
                case ((int)NvType.NV_INT):
                case ((int)NvType.NV_LONG):
                case ((int)NvType.NV_ULONG):
                    // Int32 values are pinned as given, and Int16 values are widened to Int32 so
                    // the native call reads 4 bytes, so (short)-2 becomes the Int32 -2; any other
                    // type, Int64 included, is rejected.
                    if (ovalue.GetType() == typeof(Int32))
                        lpInutVal = (IntPtr)VarPtr(ovalue,ref gcHandle);
                    else if (ovalue.GetType() == typeof(Int16)) {
                        lpInutVal = (IntPtr)VarPtr((Int32)(Int16)ovalue,ref gcHandle);
                    } else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    break;
                case ((int)NvType.NV_TIME_T):
                    // NV_TIME_T cells are 8 bytes, so Int32 and Int16 inputs are widened to Int64
                    // before they are pinned, while an Int64 is pinned as given.
                    if (ovalue.GetType() == typeof(Int64))
                    {
                        Int64 lngInput;
                        lngInput = (Int64)ovalue;
                        lpInutVal = (IntPtr)VarPtr(ovalue,ref gcHandle);
                    }
                    else if (ovalue.GetType() == typeof(Int32))
                    {
                        Int32 intInput;
                        intInput = (Int32)ovalue;
                        lpInutVal = (IntPtr)VarPtr((Int64)intInput,ref gcHandle);
                    }
                    else if (ovalue.GetType() == typeof(Int16))
                    {
                        Int16 shortInput;
                        shortInput = (Int16)ovalue;
                        lpInutVal = (IntPtr)VarPtr((Int64)shortInput,ref gcHandle);
                    }
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    break;
                case ((int)NvType.NV_FLOAT):
                    Single flInput;
                    // Float cells accept Single, Int32 and Int16; the integer cases use C#'s
                    // implicit conversion to Single, so an Int32 above 16777216 rounds to the
                    // nearest float, and 16777217 becomes 16777216.
                    if (ovalue.GetType() == typeof(System.Single))
                        flInput = (Single)ovalue;
                    else if (ovalue.GetType() == typeof(Int32))
                        flInput = (Int32)ovalue;
                    else if (ovalue.GetType() == typeof(Int16))
                        flInput = (Int16)ovalue;
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    lpInutVal = (IntPtr)VarPtr (flInput,ref gcHandle);
                    break;
                case ((int)NvType.NV_DOUBLE):
                    Double dblInput;
                    // Double cells accept Double, Single, Int32 and Int16 and convert each to
                    // Double before pinning, so (short)3 is stored as 3.0; a Decimal or an Int64
                    // is rejected.
                    if (ovalue.GetType() == typeof(System.Double))
                        dblInput = (Double)ovalue;
                    else if (ovalue.GetType() == typeof(Single))
                        dblInput = (Single)ovalue;
                    else if (ovalue.GetType() == typeof(Int32))
                        dblInput = (Int32)ovalue;
                    else if (ovalue.GetType() == typeof(Int16))
                        dblInput = (Int16)ovalue;
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    lpInutVal = (IntPtr)VarPtr(dblInput,ref gcHandle);
                    break;
                case ((int)NvType.NV_DATE):
                    // Date cells accept only DateTime and store the ToOADate double; GetNVValue
                    // converts it back with FromOADate.
                    if (ovalue.GetType() == typeof(System.DateTime))
                    {
                        DateTime dtInput;
                        dtInput = (DateTime)ovalue;
                        double newDate = dtInput.ToOADate();
                        lpInutVal = (IntPtr)VarPtr(newDate,ref gcHandle); 
                    }
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    break;
                case ((int)NvType.NV_CHAR):
                case ((int)NvType.NV_UCHAR):
                    // Both char kinds accept only System.Char and store it widened to an int, so
                    // 'A' pins the Int32 65.
                    if (ovalue.GetType() == typeof(System.Char))
                    {
                        int ch;
                        ch = (int)((char)ovalue);
                        lpInutVal = (IntPtr)VarPtr (ch,ref gcHandle);
                    }
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    break;
                case ((int)NvType.NV_SHORT):
                case ((int)NvType.NV_USHORT):
                    // Short cells accept only a boxed Int16, which is pinned as given; an Int32
                    // such as 5 is rejected even though it would fit.
                    if (ovalue.GetType() == typeof(System.Int16))
                        lpInutVal = (IntPtr)VarPtr(ovalue,ref gcHandle);
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                    break;
                case ((int)NvType.NV_DONT_CARE):
                    // This type can be passed as a variable size array of type byte
                    UInt16 tSize= 0;
                    // Raw byte cells accept a byte[] no longer than the cell width from
                    // TabGetNVSize, and shorter arrays are padded with zeros. With an 8-byte cell,
                    // a 3-byte array is written as those 3 bytes followed by 5 zeros, while a
                    // 9-byte array returns NDR_ILLEGAL_VALUE.
                    if (ovalue.GetType() == typeof(System.Byte[]))
                    {
                        byte[] arrayIn;
                        arrayIn = (byte[])ovalue;
                        int arrayInlen = arrayIn.Length;
                        TabGetNVSize(tabdesc, (ushort)NVIndex,ref tSize);
                        if (arrayInlen > tSize) return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                        lpInutVal = Marshal.AllocCoTaskMem(tSize);
                        // pad the remaining bytes of the item with zeros
                        for(int i=0; i<tSize; i++)
                        {
                            if (i < arrayInlen)
                                Marshal.WriteByte(lpInutVal, i, arrayIn[i]);
                            else
                                Marshal.WriteByte(lpInutVal, i, 0);
                        }
                        // The padded copy is written and freed at once; this path returns before
                        // the shared TabSetNVValueEx call, so gcHandle is never allocated here.
                        TabSetNVValueEx(tabdesc, rowdesc, (ushort)NVIndex, lpInutVal);
                        Marshal.FreeCoTaskMem(lpInutVal);
                        return ((Int16)TabErrorCode.TAB_NO_ERROR);
                    }
                    else
                        return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
                default:
                    // Types without a case, such as NV_TABLE, return NDR_ILLEGAL_VALUE and leave
                    // the cell untouched.
                    return ((Int16)NdrErrorCode.NDR_ILLEGAL_VALUE);
            }
            // This is the shared write: the native call reads the pinned value, then the pin is
            // released, and 0 is returned because TabSetNVValueEx reports no result.
            TabSetNVValueEx(tabdesc, rowdesc, (ushort)NVIndex, lpInutVal);
            gcHandle.Free();
            return ((Int16)TabErrorCode.TAB_NO_ERROR);
        }
        //
        private static void GetNVValue (DO_TABDESC tabdesc, DO_ROWDESCEX rowdesc, ushort NVIndex, ref object ovalue)
        {
            Int64 temp_time_t=0;
            string  sOutputVal;
            Double dOutputVal=0.0;
            Single flOutputVal = 0.0F;
            Int32 lngOutputVal = 0;
            char chOutputVal = ' ';
            Int16 intNVType = 0;
            ushort lSize;
            Int16 shortOutputVal = 0;
            IntPtr lpBuffer;
            Boolean boolOutputVal = false;

            // The cell's stored type chooses the reader and the boxed type of ovalue: Int32 for
            // long, ulong, int and link; Int16 for short and ushort; char; Int64 for time_t;
            // DateTime for dates; byte[] for raw cells; and null for anything else, such as
            // NV_TABLE.
            TabGetNVType(tabdesc, NVIndex, ref intNVType);

            switch (intNVType)
            {
                case ((Int16)NvType.NV_VAR_STRING):
                    // The buffer is 65535 bytes, the largest value the UInt16 size can hold, with
                    // NULL_REFERENCE reused for that number; lSize goes by ref and is not read
                    // back.
                    lSize = NULL_REFERENCE;
                    lpBuffer = Marshal.AllocCoTaskMem(lSize);
                    TabGetNVVarStringEx (tabdesc, rowdesc, NVIndex, lpBuffer, ref lSize);
                    // The string is read up to the first null char in the buffer.
                    sOutputVal = Marshal.PtrToStringUni(lpBuffer);
                    Marshal.FreeCoTaskMem(lpBuffer);
                    ovalue = sOutputVal;
                    break;
                case ((Int16)NvType.NV_FIXED_STRING):
                    //size of the fixed string has been set when the table was created
                    lSize = NULL_REFERENCE;
                    lpBuffer = Marshal.AllocCoTaskMem(lSize);
                    // Fixed strings use the same 65535-byte buffer; TabGetNVFixedStringEx receives
                    // no size argument and returns nothing.
                    TabGetNVFixedStringEx (tabdesc, rowdesc, NVIndex, lpBuffer);
                    sOutputVal = Marshal.PtrToStringUni(lpBuffer);
                    Marshal.FreeCoTaskMem(lpBuffer);
                    ovalue = sOutputVal;
                    break;
                case ((Int16)NvType.NV_DOUBLE):
                    TabGetNVDoubleEx (tabdesc, rowdesc, NVIndex, ref dOutputVal);
                    ovalue = dOutputVal;
                    break;
                case ((Int16)NvType.NV_FLOAT):
                    TabGetNVFloatEx (tabdesc, rowdesc, NVIndex, ref flOutputVal);
                    ovalue = flOutputVal;
                    break;
                case ((Int16)NvType.NV_LONG):
                    TabGetNVLongEx (tabdesc, rowdesc, NVIndex, ref lngOutputVal);
                    ovalue = lngOutputVal;
                    break;
                case ((Int16)NvType.NV_LINK):
                    TabGetNVLinkEx (tabdesc, rowdesc, NVIndex, ref lngOutputVal);
                    // 65535 is mapped back to -1, the reverse of SetNVValue, so a link stored from
                    // -1 reads as -1, and other numbers come back as they were stored.
                    if (lngOutputVal==NULL_REFERENCE)
                        lngOutputVal = -1;
                    ovalue=lngOutputVal;
                    break;
                case ((Int16)NvType.NV_ULONG):
                    TabGetNVULongEx (tabdesc, rowdesc, NVIndex, ref lngOutputVal);
                    ovalue=lngOutputVal;
                    break;
                case ((Int16)NvType.NV_BOOL):
                    TabGetNVBoolEx (tabdesc, rowdesc, NVIndex, ref boolOutputVal);
                    ovalue = boolOutputVal;
                    break;
                case ((Int16)NvType.NV_INT):
                    TabGetNVIntEx (tabdesc, rowdesc, NVIndex, ref lngOutputVal);
                    ovalue = lngOutputVal;
                    break;
                case ((Int16)NvType.NV_SHORT):
                    TabGetNVShortEx (tabdesc, rowdesc, NVIndex, ref shortOutputVal);
                    ovalue = shortOutputVal;
                    break;
                case ((Int16)NvType.NV_USHORT):
                    TabGetNVUShortEx (tabdesc, rowdesc, NVIndex, ref shortOutputVal);
                    ovalue = shortOutputVal;
                    break;
                case ((Int16)NvType.NV_CHAR):
                    TabGetNVCharEx (tabdesc, rowdesc, NVIndex, ref chOutputVal);
                    ovalue=chOutputVal;
                    break;
                case ((Int16)NvType.NV_UCHAR):
                    TabGetNVUCharEx (tabdesc, rowdesc, NVIndex, ref chOutputVal);
                    ovalue = chOutputVal;
                    break;
                case ((Int16)NvType.NV_TIME_T):
                    TabGetNVTime_tEx (tabdesc, rowdesc, NVIndex, ref temp_time_t);
                    ovalue=temp_time_t;
                    break;
                case ((Int16)NvType.NV_DATE):
                    TabGetNVDateEx (tabdesc, rowdesc, NVIndex, ref dOutputVal);
                    // FromOADate reverses ToOADate, so a stored 2.5 reads as noon two days after
                    // the OLE Automation base date.
                    ovalue=System.DateTime.FromOADate(dOutputVal);
                    break;
                case ((Int16)NvType.NV_DONT_CARE):
                    // This type can be passed as a variable size array of type byte
                    IntPtr tempArr;
                    int m;
                    lSize = 0;
                    // The cell width sets the array length, so an 8-byte raw cell gives an
                    // 8-element byte[] copied one byte at a time from task memory.
                    TabGetNVSize(tabdesc, NVIndex, ref lSize);
                    tempArr = Marshal.AllocCoTaskMem(lSize);
                    byte[] arrayOut = new byte[lSize];
                    TabGetNVValueEx(tabdesc, rowdesc, NVIndex, tempArr);
                    for(m=0; m<lSize; m++)
                    {
                        arrayOut[m] = Marshal.ReadByte(tempArr,m);
                    }
                    Marshal.FreeCoTaskMem(tempArr);
                    ovalue = arrayOut;
                    break;
                default:
                    // ovalue becomes null for unknown types; the calling wrappers still return 0
                    // in that case.
                    ovalue = null;
                    break;
            }
        }
        // END Helper routines for _TabGetCell and _TabSetCell
        /// <summary>
        /// Get number of rows in a table.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <returns>Return number of rows in a specified table.</returns>
        public static Int16 _TabGetNumberOfApplRows (IntPtr TabId)
        {
            DO_TABDESC tabdesc = new DO_TABDESC();
            IntPtr memid;
            Int32 ret;
            Int16 NumOfRows = 0;
            memid = new IntPtr(0);
            // ret is declared Int32 but receives Int16 codes. Any failure leaves NumOfRows at 0,
            // so a 0 result can mean either no application rows or a table that could not be
            // reached.
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The Int16 count from TabGetNumberOfApplRows is returned as it is; the thaw
                    // runs after the count has been read.
                    NumOfRows = TabGetNumberOfApplRows (tabdesc);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return (NumOfRows);
        }
        //
        /// <summary>
        /// Set the value to the specified header item.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="sHeaderName">Name of the header.</param>
        /// <param name="ovalue">Value of the header item.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _TabSetHeaderValue (IntPtr TabId, string sHeaderName, object ovalue)
        {
            Int16   ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sHeaderName);
            UInt16 Index = 0;
            IntPtr memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX rowdesc = new DO_ROWDESCEX();
            Boolean bFrozen = false;
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        bFrozen = true;
                        // The header is handled like a row: TabGetHeaderEx supplies its row
                        // descriptor, TabGetHeaderItem gives the item index, and SetNVValue writes
                        // according to the item's stored type, just as for a table cell.
                        ret = TabGetHeaderEx(tabdesc, ref rowdesc);
                        if (ret == 0)
                        {
                            ret = TabGetHeaderItem(tabdesc, lpBuffer, true, ref Index);
                            if (ret == 0)
                            {
                                ret = SetNVValue(tabdesc, rowdesc, Index, ovalue);
                            }
                        }
                        TabIncThawTabDesc (ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
                // As in _TabSetCell, a failed cast or a null value inside SetNVValue is reported
                // as NDR_ILLEGAL_VALUE after the thaw.
                if (bFrozen) TabIncThawTabDesc(ref memid, ref tabdesc);
                ret = (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Get the value of the specified header item.
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <param name="sHeaderName">Name of a header.</param>
        /// <param name="ovalue">Value of the header item.</param>
        /// <returns>Returns 0 if no error, else an error code.</returns>
        public static Int16 _TabGetHeaderValue (IntPtr TabId, string sHeaderName, ref object ovalue)
        {
            Int16 ret = (Int16)TabErrorCode.TAB_ERRORS;
            IntPtr memid = new IntPtr(0);
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sHeaderName);
            UInt16 ColIndex = 0;
            DO_TABDESC tabdesc = new DO_TABDESC();
            DO_ROWDESCEX myrowdesc = new DO_ROWDESCEX();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                    {
                        // This uses the same header-row lookup as _TabSetHeaderValue, followed by
                        // GetNVValue; an item type with no case leaves ovalue null while ret is 0.
                        ret = TabGetHeaderEx(tabdesc, ref myrowdesc);
                        if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                        {
                            ret = TabGetHeaderItem(tabdesc, lpBuffer, true, ref ColIndex);
                            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                            {
                                GetNVValue(tabdesc, myrowdesc, ColIndex, ref ovalue);
                            }
                        }
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Insert a header item in a table.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="sHeaderName">Name of the header.</param>
        /// <param name="HdrType">Type of the header item.</param>
        /// <param name="oInitValue">Initial value of the header item.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabInsertHeaderItem (IntPtr TabId, string sHeaderName, NvType HdrType, object oInitValue)
        {
            Int16 ret = 0;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sHeaderName);
            IntPtr lpInitVal;
            GCHandle gcHandle =new GCHandle();
            Boolean bFrozen = false;
            IntPtr  memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            try
            {
                ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
                if (ret == 0)
                {
                    ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                    if (ret == 0)
                    {
                        bFrozen = true;
                        // This mirrors _TabInsertCol but inserts a header item; every type without
                        // a case here, including NV_LINK, NV_FLOAT and NV_SHORT, falls to default
                        // and returns TAB_BAD_TYPE (1801).
                        switch (HdrType)
                        {
                            case NvType.NV_DOUBLE:
                                // oInitValue is pinned as given, so it has to be a boxed Double
                                // for the 8 bytes the native call reads.
                                lpInitVal = (IntPtr)VarPtr(oInitValue,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_DOUBLE, (int)NvSize.SIZE_NV_DOUBLE, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_VAR_STRING:
                                lpInitVal = Marshal.StringToCoTaskMemUni(oInitValue.ToString());
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_VAR_STRING, (int)NvSize.SIZE_NV_VAR_STRING, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                Marshal.FreeCoTaskMem(lpInitVal);
                                break;
                            case NvType.NV_LONG:
                                lpInitVal = (IntPtr)VarPtr(oInitValue,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_LONG, (int)NvSize.SIZE_NV_LONG, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_BOOL:
                                int bVal;
                                // The bool is stored as a 4-byte int, 1 or 0. A value that is not
                                // a bool throws; the catch thaws the table and reports
                                // NDR_ILLEGAL_VALUE.
                                bVal = (bool)oInitValue?1:0;
                                lpInitVal = (IntPtr)VarPtr(bVal,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_BOOL, (int)NvSize.SIZE_NV_BOOL, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_INT:
                                lpInitVal = (IntPtr)VarPtr(oInitValue,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_INT, (int)NvSize.SIZE_NV_INT, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_CHAR:
                                int chInit;
                                chInit = (int)((char)oInitValue);
                                // The char is widened to an int before pinning, as in
                                // _TabInsertCol, so 'A' is passed as 65.
                                lpInitVal = (IntPtr)VarPtr(chInit,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_CHAR, (int)NvSize.SIZE_NV_CHAR, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_DATE:
                                DateTime dtInit;
                                dtInit = (DateTime)oInitValue;
                                // Header dates use the same ToOADate double as date cells.
                                double newDate = dtInit.ToOADate();
                                lpInitVal = (IntPtr)VarPtr(newDate,ref gcHandle);
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_DATE, (int)NvSize.SIZE_NV_DATE, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                gcHandle.Free();
                                break;
                            case NvType.NV_DONT_CARE:
                                byte[] arrayIn;
                                arrayIn = (byte[])oInitValue;
                                // The array length is both the item width and the number of
                                // initial bytes copied.
                                lpInitVal = Marshal.AllocCoTaskMem(arrayIn.Length);
                                for(int i=0; i<arrayIn.Length; i++)
                                { Marshal.WriteByte(lpInitVal, i, arrayIn[i]); }
                                ret = TabInsertHeaderItem (ref tabdesc, lpBuffer, (int)NvType.NV_DONT_CARE, (ushort)arrayIn.Length, (Int16)Constants.NO_CHECK, 0, (IntPtr)0, lpInitVal);
                                Marshal.FreeCoTaskMem(lpInitVal);
                                break;
                            default:
                                ret = (Int16)TabErrorCode.TAB_BAD_TYPE;
                                break;
                        }
                        TabIncThawTabDesc(ref memid, ref tabdesc);
                    }
                }
            }
            catch
            {
                // The catch undoes only a successful freeze, and the result becomes
                // NDR_ILLEGAL_VALUE (1547).
                if (bFrozen) TabIncThawTabDesc(ref memid, ref tabdesc);
                ret = (Int16)NdrErrorCode.NDR_ILLEGAL_VALUE;
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        /// <summary>
        /// Copy one table to another.
        /// </summary>
        /// <param name="TabIdFrom">Id of the table being copied from.</param>
        /// <param name="sTabNameTo">Name of the table being copied to.</param>
        /// <param name="TabIdTo">Id of the table being copied to.</param>
        /// <returns>Return 0 if no error.</returns>
        public static Int16 _TabCopy(IntPtr TabIdFrom, string sTabNameTo, ref IntPtr TabIdTo)
        {
            Int16 ret;
            DO_TABDESC tabdescfrom =new DO_TABDESC();
            DO_TABDESC tabdescto = new DO_TABDESC();
            IntPtr  memid = new IntPtr(0);
            ret = _NdrGetMemId (TabIdFrom, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdescfrom);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The source is resolved and frozen, and TabCopy fills tabdescto for a new
                    // table. That table's MemID is then wrapped in a new NDR_MEMID named data
                    // entry called sTabNameTo, whose id is returned through TabIdTo.
                    ret = TabCopy (tabdescfrom, ref tabdescto);
                    if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                    {
                        ret = _NdrCreate ((int)NdrType.NDR_MEMID, sTabNameTo, ref TabIdTo);
                        if (ret == (Int16)NdrErrorCode.NDR_NO_ERROR)
                        {
                            ret = _NdrSetMemId (TabIdTo, (short)AccessMode.FULL_ACCESS, tabdescto.MemID);
                        }
                    }
                }
                // The source thaw runs once the memory id lookup has succeeded; tabdescto is not
                // thawed, since it was never frozen.
                TabIncThawTabDesc(ref memid, ref tabdescfrom);
            }
            return ret;
        }
        //
        /// <summary>
        /// Get name of the specified column.
        /// </summary>
        /// <param name="tabdesc">Description of the table.</param>
        /// <param name="NVIndex">Index of the column.</param>
        /// <param name="sName">Name of the column.</param>
        /// <returns>Returns 0 if no error.</returns>
        private static Int16 _tabGetNVName (DO_TABDESC tabdesc, UInt16 NVIndex, ref string sName)
        {
            Int16 ret;
            // 32000 bytes hold 16000 UTF-16 chars; Buffersize goes by ref and is not read back,
            // and the name is taken up to its null terminator.
            UInt16 Buffersize = 32000;
            IntPtr lpBuffer = Marshal.AllocCoTaskMem(Buffersize);
            try
            {
                ret = TabGetNVName(tabdesc, NVIndex, lpBuffer, ref Buffersize);
                sName = Marshal.PtrToStringUni(lpBuffer);
            }
            catch
            {
                // Because ret has no initial value, the catch has to assign one for ret to be
                // definitely assigned at the return; a throw is reported as TAB_OUT_OF_RANGE
                // (1795).
                ret = (Int16)TabErrorCode.TAB_OUT_OF_RANGE;
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        /// <summary>
        /// Get name of the specified column.
        /// </summary>
        /// <param name="TabId">Id of the table.</param>
        /// <param name="NVIndex">Index of the column.</param>
        /// <param name="sName">Name of the column.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _TabGetNVName(IntPtr TabId, UInt16 NVIndex, ref string sName)
        {
            Int16 ret;
            DO_TABDESC tabdesc = new DO_TABDESC();
            IntPtr memid = new IntPtr(0);
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The public form surrounds the private helper with the memory id lookup and
                    // the freeze, and thaws afterwards.
                    ret = _tabGetNVName(tabdesc, NVIndex, ref sName);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return ret;
        }
        //
        public static Int32 _TabGetNumberOfRows(IntPtr TabId)
        {
            Int16 ret;
            Int32 NumOfRows = 0;
            IntPtr  memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The row count comes back as Int32; 0 is also returned when the lookup or the
                    // freeze fails.
                    NumOfRows = TabGetNumberOfRowsEx (tabdesc);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return NumOfRows;
        }
        //
        /// <summary>
        /// Get number of columns 
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <returns>Return number of columns of the specified table.</returns>
        public static Int16 _TabGetNumberOfCols(IntPtr TabId)
        {
            Int16 ret;
            Int16 NumOfCols = 0;
            IntPtr  memid = new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The column count is Int16; a 0 result can also mean that the lookup or the
                    // freeze failed.
                    NumOfCols = TabGetNumberOfCol (tabdesc);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return NumOfCols;
        }
        //
        /// <summary>
        /// Get number of header items.
        /// </summary>
        /// <param name="TabId">Id of a table.</param>
        /// <returns>Return number of header items of the specified table.</returns>
        public static Int16 _TabGetNumberOfHeaderItems (IntPtr TabId)
        {
            Int16 ret;
            Int16 NumOfHdrItems = 0;
            IntPtr  memid =new IntPtr(0);
            DO_TABDESC tabdesc = new DO_TABDESC();
            ret = _NdrGetMemId (TabId, (Int16)AccessMode.FULL_ACCESS, ref memid);
            if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
            {
                ret = TabIncFreezeTabDesc (memid, ref tabdesc);
                if (ret == (Int16)TabErrorCode.TAB_NO_ERROR)
                {
                    // The header item count is Int16; a 0 result can also mean that the lookup or
                    // the freeze failed.
                    NumOfHdrItems = TabGetNumberOfHeaderItems (tabdesc);
                    TabIncThawTabDesc(ref memid, ref tabdesc);
                }
            }
            return NumOfHdrItems;
        }
        /// <summary>
        /// Remove the specified register.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="sRegName">Name of the register.</param>
        /// <param name="Wait">Wait mode.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegRemoveEx (Int32 RegLibId, string sRegName, Int32 Wait)
        {
            // ret starts at 256, the value of Constants.REG_CODE, and keeps it only if something
            // in the try throws.
            Int16 ret = 256;
            RegDesc rd = new RegDesc();
            REG_PROCESSID CPIDProcess = new REG_PROCESSID();

            try
            {
                // The name is allocated inside try and freed in finally; if the allocation throws,
                // lpszRegisterName is still zero from new RegDesc(), and FreeCoTaskMem does
                // nothing with IntPtr.Zero.
                rd.lpszRegisterName = Marshal.StringToCoTaskMemUni(sRegName);
                CPIDProcess.dwCpHandle = 0;
                CPIDProcess.dwReserved = 0;
                // RegDesc goes by value here, so nothing the native call writes into it comes
                // back; the process id passed is all zeros.
                ret = reglibRegRemoveRegEx (RegLibId, CPIDProcess, rd, Wait);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(rd.lpszRegisterName);
            }
            return ret;
        }
        //
        /// <summary>
        /// Get the name of the register at the specified index.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="index">Index of the register.</param>
        /// <param name="sRegName">Name of the register.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegGetNameByIndex(Int32 RegLibId, Int32 index, ref string sRegName)
        {
            Int16 ret = 256;
            // 32000 bytes hold up to 16000 UTF-16 chars; nBufLength goes by ref and is not read
            // back.
            Int16 nBufLength = 32000;
            IntPtr lpRegisterName = Marshal.AllocCoTaskMem(nBufLength);
            try
            {
                // sRegName is assigned whatever ret is, so check ret before using the name.
                ret = RegExportRegisterName (RegLibId, index, ref nBufLength, lpRegisterName);
                sRegName = Marshal.PtrToStringUni(lpRegisterName);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpRegisterName);
            }
            return ret;

        }
        //
        /// <summary>
        /// Load a register object from the specified file.
        /// </summary>
        /// <param name="sFromFile">Full path to the specified file.</param>
        /// <param name="iFirstObj">The first object(id) in the specified file being loaded.</param>
        /// <param name="iLastObj">The last object(id) in the specified file being loaded.</param>
        /// <param name="idReg">The id of the register being loaded into.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _RegLoadObj(string sFromFile, Int32 iFirstObj, Int32 iLastObj, IntPtr idReg)
        {
            // ret starts at 4, the same number as Constants.DAC_OPENFILE_FAILED, and keeps it only
            // if RegLoadObj throws.
            Int16 ret = 4;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sFromFile);
            try
            {
                // iFirstObj and iLastObj go to the native call as given, with a null yield
                // callback; _RegSaveObj, by contrast, turns its indexes into object ids first.
                ret = RegLoadObj (lpBuffer, iFirstObj, iLastObj, idReg, (IntPtr)0);
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Save the specified objects to the specified file.
        /// </summary>
        /// <param name="sToFile">Full path to the file.</param>
        /// <param name="Mode">Save mode.</param>
        /// <param name="iFirstObj">Index of the first object being saved.</param>
        /// <param name="iLastObj">Index of the last object being saved.</param>
        /// <param name="idReg">The id of the register.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _RegSaveObj(string sToFile, RegSaveMode Mode, Int32 iFirstObj, Int32 iLastObj, IntPtr idReg)
        {
            Int16 ret = 4;
            IntPtr lpBuffer = Marshal.StringToCoTaskMemUni(sToFile);
            IntPtr ObjId=(IntPtr)0;
            IntPtr ObjId2=(IntPtr)0;
            try
            {
                // The save takes object ids, so both indexes are resolved with _RegGetNthObj
                // first; iFirstObj 0 and iLastObj 2, for example, become the ids that
                // _RegGetNthObj returns for 0 and 2, and a failed lookup returns its code without
                // saving.
                ret = _RegGetNthObj (idReg, iFirstObj, ref ObjId);
                if (ret == 0)
                {
                    ret = _RegGetNthObj (idReg, iLastObj, ref ObjId2);
                    if (ret == 0)
                    {
                        // ret is reset to 4, so a throw inside RegSaveObj returns 4 rather than
                        // the 0 left by the lookups.
                        ret = 4;
                        ret = RegSaveObj (idReg, ObjId, ObjId2, lpBuffer, (Int16)Mode, (IntPtr)0);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This frees the location where the .Net string was marshaled into
                //   This is required so we do not leak memory
                Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Create a register object.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="rd">Register description.</param>
        /// <param name="sRegName">Name of the register.</param>
        /// <param name="Wait">Wait mode.</param>
        /// <param name="bLock">Keep the register locked after creating it.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegCreateRegister(Int32 RegLibId, ref RegDesc rd, string sRegName, Int32 Wait, Boolean bLock)
        {
            Int16 ret = 256;
            REG_PROCESSID CPIDProcess = new REG_PROCESSID();
            try
            {
                // The name goes into HGlobal memory: when bLock is true the finally leaves it in
                // rd, and _reglibRegUnlockReg later frees it with FreeHGlobal.
                rd.lpszRegisterName = Marshal.StringToHGlobalUni(sRegName);
                rd.bCreate = (Int16) Constants.REG_CREATE;
                rd.acfRegister = (Int16) Constants.REGISTER_WRITE;

                CPIDProcess.dwCpHandle = 0;
                CPIDProcess.dwReserved = 0;
                // One RegDesc is locked with REG_CREATE and write access; rd goes by ref, so
                // whatever the lock writes stays in the caller's RegDesc, which the unlock below
                // then uses.
                ret = reglibRegLockRegEx (RegLibId, CPIDProcess, ref rd, 1, Wait);
                // Release the lock acquired to save data in register.
                if (ret == 0 && !bLock)
                    ret = reglibRegUnlockReg (RegLibId, CPIDProcess, ref rd, 1);
            }
            catch
            {
            }
            finally
            {
                // While the register stays locked, the name is kept and freed on unlock.
                if (!bLock) 
                {
                    // This frees the location where the .Net string was marshaled into
                    //   This is required so we do not leak memory
                    Marshal.FreeHGlobal(rd.lpszRegisterName);
                    // Zeroing the pointer means a later _reglibRegUnlockReg on the same rd frees
                    // nothing twice, because FreeHGlobal does nothing with IntPtr.Zero.
                    rd.lpszRegisterName = (IntPtr) 0;
                }
            }
            return ret;
        }
        //
        /// <summary>
        /// Lock the specified register object.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="rd">Register description.</param>
        /// <param name="sRegName">Name of the register.</param>
        /// <param name="Wait">Wait mode.</param>
        /// <param name="LockMode">Read or write lock.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegLockRegEx(Int32 RegLibId, ref RegDesc rd, string sRegName, Int32 Wait, RegLockMode LockMode)
        {
            Int16 ret = 256;
            REG_PROCESSID CPIDProcess = new REG_PROCESSID();
            try
            {
                // The name stays allocated in rd after this method returns, whether or not the
                // lock succeeds, and _reglibRegUnlockReg releases it with FreeHGlobal.
                rd.lpszRegisterName = Marshal.StringToHGlobalUni(sRegName);
                // REG_DONT_CREATE (0) is set here, where _reglibRegCreateRegister sets REG_CREATE
                // (1).
                rd.bCreate = (Int16) Constants.REG_DONT_CREATE;
                switch (LockMode)
                {
                    case RegLockMode.READ:
                        rd.acfRegister = (short) Constants.REGISTER_READ;
                        break;
                    default:
                        rd.acfRegister = (short) Constants.REGISTER_WRITE;
                        break;
                }
                CPIDProcess.dwCpHandle = 0;
                CPIDProcess.dwReserved = 0;
                ret = reglibRegLockRegEx(RegLibId, CPIDProcess, ref rd, 1, Wait);
            }
            catch
            {
            }
            // ret keeps 256 only when something in the try throws.
            return ret;
        }
        //
        /// <summary>
        /// Register an object into register DB.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="sRegName">Name of the register.</param>
        /// <param name="RegId">Id of the register object.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegisterAdd(Int32 RegLibId, string sRegName, IntPtr RegId)
        {
            Int16 ret = 256;
            REG_PROCESSID CPIDProcess = new REG_PROCESSID();
            RegDesc rd = new RegDesc();
            IntPtr lpNewRegName;
            // This name uses task memory and is freed in this method's finally, because the
            // register is unlocked again before the method returns; this rd never reaches
            // _reglibRegUnlockReg's FreeHGlobal.
            lpNewRegName = Marshal.StringToCoTaskMemUni(sRegName);
            rd.lpszRegisterName = lpNewRegName;
            try
            {
                rd.bCreate = (Int16) Constants.REG_CREATE_EMPTY;
                rd.acfRegister = (Int16) Constants.REGISTER_WRITE;
                rd.RegisterId = (IntPtr) 0;  // just to mark that it is null
                CPIDProcess.dwCpHandle = 0;
                CPIDProcess.dwReserved = 0;
                // The lock uses REG_CREATE_EMPTY, write access and Wait set to REG_WAIT (-1), and
                // writes back into rd through ref.
                ret = reglibRegLockRegEx (RegLibId, CPIDProcess, ref rd, 1, (Int32) Constants.REG_WAIT);
                if (ret == (Int16) RegisterResult.REGISTER_NO_ERROR)
                {
                    // If the lock left a register id in rd, that register is destroyed with
                    // _reglibRegDestroy, and the caller's RegId replaces it before the unlock
                    // call.
                    if (rd.RegisterId != (IntPtr) 0)
                        _reglibRegDestroy (rd.RegisterId);
                    
                    rd.RegisterId = RegId; 
                    ret = reglibRegUnlockReg (RegLibId, CPIDProcess, ref rd, 1);
                }
            }
            catch
            {
            }
            finally
            {
                Marshal.FreeCoTaskMem(lpNewRegName);
            }

            return ret;
        }
        //
        /// <summary>
        /// Unlock a register that has been locked.
        /// </summary>
        /// <param name="RegLibId">Id of the register library.</param>
        /// <param name="rd">Register description.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _reglibRegUnlockReg(Int32 RegLibId, ref RegDesc rd)
        {
            Int16 ret = 256;
            REG_PROCESSID CPIDProcess = new REG_PROCESSID();
            try
            {
                CPIDProcess.dwCpHandle = 0;
                CPIDProcess.dwReserved = 0;
                // rd has to come from _reglibRegCreateRegister with bLock true or from
                // _reglibRegLockRegEx, because the finally frees lpszRegisterName with FreeHGlobal
                // and those two allocate it with StringToHGlobalUni.
                ret = reglibRegUnlockReg (RegLibId, CPIDProcess, ref rd, 1);
            }
            catch
            {
            }
            finally
            {
                // The register is unlocked, so its name is no longer needed.
                Marshal.FreeHGlobal(rd.lpszRegisterName);
                // Clearing the pointer lets the same rd be unlocked or passed again without a
                // second free.
                rd.lpszRegisterName = (IntPtr) 0;

            }
            return ret;
        }
        //
        /// <summary>
        /// Get the axis information of the specified matrix.
        /// </summary>
        /// <param name="DatId">Id of the matrix.</param>
        /// <param name="Row">The row index.</param>
        /// <param name="Label">Label associated with the axis.</param>
        /// <param name="FieldWidth">Field width of the axis.</param>
        /// <param name="Precision">Precision of the axis.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _DatGetAxisInfo(IntPtr DatId, Int32 Row, out string Label, out Int32 FieldWidth, out Int32 Precision)
        {
            Int16 ret = (Int16)DatErrorCode.DAT_BAD_CODE;
            Int16 pFieldWidth;
            Int16 pPrecision;
            // 1000 bytes hold 500 UTF-16 chars, the terminator included; lbuflen goes by ref to
            // the native call.
            int lbuflen = 1000;    //arbitrary maximum label size
            IntPtr lpBuffer = IntPtr.Zero;
            // The outputs get defaults before the try, so if the native call throws, the caller
            // gets an empty Label, both numbers 0 and ret DAT_BAD_CODE (1282).
            FieldWidth = Precision = 0;
            Label = "";

            try
            {
                lbuflen = 1000;
                lpBuffer = Marshal.AllocCoTaskMem(lbuflen);
                ret = DatGetAxisInfo (DatId, Row, ref lbuflen, lpBuffer, out pFieldWidth, out pPrecision);

                Label = Marshal.PtrToStringUni(lpBuffer);
                // The Int16 outputs widen to Int32 without loss, so -1 stays -1.
                FieldWidth = pFieldWidth;
                Precision = pPrecision;
            }
            catch
            {
            }
            finally
            {
                // The zero check covers a failed allocation, which leaves lpBuffer at IntPtr.Zero.
                if (lpBuffer != (IntPtr)0)
                    Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;
        }
        //
        /// <summary>
        /// Set the axis information of the specified row of a matrix.
        /// </summary>
        /// <param name="DatId">Id of the matrix.</param>
        /// <param name="Row">The row index.</param>
        /// <param name="Label">Label associated with the axis.</param>
        /// <param name="FieldWidth">Field width of the axis.</param>
        /// <param name="Precision">Precision of the axis.</param>
        /// <returns>Returns 0 if no error.</returns>
        public static Int16 _DatSetAxisInfo(IntPtr DatId, Int32 Row, string Label, Int32 FieldWidth, Int32 Precision)
        {
            Int16 ret = (Int16)DatErrorCode.DAT_BAD_CODE;
            IntPtr lpBuffer = IntPtr.Zero;
            // A null Label gives IntPtr.Zero from StringToCoTaskMemUni, which is passed on as a
            // null label pointer, and the finally then skips the free.
            lpBuffer = Marshal.StringToCoTaskMemUni(Label);
            try
            {
                // Width and precision are narrowed to Int16 by a cast that is unchecked in the
                // default context, so 70000 becomes 70000 - 65536 = 4464, while values from -32768
                // to 32767 pass unchanged.
                ret = DatSetAxisInfo (DatId, Row, lpBuffer, (Int16) FieldWidth,  (Int16) Precision);
            }
            catch
            {
            }
            finally
            {
                if (lpBuffer != (IntPtr)0)
                    Marshal.FreeCoTaskMem(lpBuffer);
            }
            return ret;

        }
    }
}
