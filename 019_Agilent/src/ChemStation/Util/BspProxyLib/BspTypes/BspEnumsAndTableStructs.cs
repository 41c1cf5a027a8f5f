/*
 * Holds the values and memory layouts passed to and from native code: short error codes, overlap
 * results, notification message numbers, subject types built from part bits, and five
 * explicit-layout structs that each describe a register table subject. A composed SubjectType
 * value fits the uint Type field at the start of each struct. The structs share the same fields at
 * offsets 0–19 and from 32 onward, so only offsets 20–31 differ between them.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.ChemStation.Util.BspProxyLib.BspTypes {
    /// <summary>
    /// Backed by short, so values marshal as 16 bits. Members mix hex and decimal but are all
    /// distinct except one alias. Gaps such as 11–13 and 44–98 have no name, so casting a returned
    /// short can give an unnamed value.
    /// </summary>
    public enum ErrorCode : short {
        // Fields
        NO_ERROR = 0,
        OUT_OF_SPACE = 1,
        OUT_OF_STRUCT = 2,
        INTERNAL_ERROR = 3,
        BAD_HWND = 4,
        BAD_APP_HWND = 5,
        INVALID_SUBJECT = 6,
        NO_CONNECTION = 7,
        ALREADY_CONNECTED = 8,
        ACTIVE_CONNECTIONS = 9,
        NO_NOUPDATE_MSG = 10,
        ALREADY_SELECTED = 14,
        NO_SELECTION = 15,
        INVALID_USER_MSG = 16,
        ERR_BAD_POINTER = 0x11,
        MONITOR_FAILED = 20,
        INVALID_SELECTION = 0x15,
        BAD_CPVARIABLE = 0x16,
        ERR_SDC_INVALID_VALUE = 30,
        ERR_SDC_SUBDESC_SIZE = 0x1f,
        ERR_SDC_STRUCT_SIZE = 0x20,
        ERR_SDC_INVALID_SUBJECT = 0x21,
        SUBJECT_NO_RANGE = 0x22,
        SUBJECT_BAD_INDEX = 0x23,
        SUBJECT_BAD_UPPER_INDEX = 0x24,
        SUBJECT_BAD_END_OF_RANGE = 0x25,
        SUBJECT_EXTRA_CHARACTER = 0x26,
        SUBJECT_BAD_PART = 0x27,
        SUBJECT_NO_COLUMNS = 40,
        SUBJECT_DOT_EXPECTED = 0x29,
        SUBJECT_OLD_DESC = 0x2a,
        SUBJECT_EXCEEDS_MAX_LEN = 0x2b,
        NO_CPHANDLE = 0x63,
        /// <summary>
        /// Alias for NO_CPHANDLE with the same value, 99. ToString on 99 may return either name.
        /// </summary>
        BSPSERVER_NO_CPHANDLE = NO_CPHANDLE,
        GENERIC_ERROR = 100
    }

    /// <summary>
    /// NO_OVERLAP is 0, so it is default(OverlapResult).
    /// </summary>
    internal enum OverlapResult : uint {
        // Fields
        NO_OVERLAP = 0,
        FIRST_OVERLAPS = 1,
        SECOND_OVERLAPS = 2,
        EQUAL = 3,
        SOME_OVERLAP = 4
    }


    /// <summary>
    /// Each *_POSTED value is its plain value plus POST_OFFSET: NEW 0x6008 + 20 (0x14) = NEW_POSTED
    /// 0x601C.
    /// </summary>
    public enum NotificationType : uint {
        // Fields
        POST_OFFSET = 20,
        BASE = 0x6008,
        NEW = 0x6008,
        CHANGED = 0x6009,
        REMOVED = 0x600a,
        MOVED = 0x600b,
        EXCHANGED = 0x600c,
        NEW_POSTED = 0x601c,
        CHANGED_POSTED = 0x601d,
        REMOVED_POSTED = 0x601e,
        MOVED_POSTED = 0x601f,
        EXCHANGED_POSTED = 0x6020,
        // The names the register facade (DopFacade) notifies under.
        BSP_NOTIFY_CREATED = NEW,
        BSP_NOTIFY_DELETED = REMOVED,
        BSP_NOTIFY_CHANGED = CHANGED,
        BSP_NOTIFY_DOP_OBJ_COMPLETED = CHANGED,
        BSP_NOTIFY_DOP_OBJ_MODIFIED = CHANGED,
        BSP_NOTIFY_DOP_VALUE_CHANGE = CHANGED,
        CREATED = NEW,
        STORE = CHANGED,
        OBJAPPEND = NEW,
        OBJDELETE = REMOVED,
        TABHDR = CHANGED,
    }

    /// <summary>
    /// INVALID has all bits set. ALL, STR_NONE and STR_REG_OBJ_FORM are all 0, so each equals
    /// default(SubjectType).
    /// </summary>
    internal enum SubjectType : uint {
        // Fields
        INVALID = uint.MaxValue,
        ALL = 0,
        CPVAR = 0x80000000,
        REG = 0x40000000,
        REGOBJ = 0x40008000,
        REGOBJANN = 0x4000C000,
        REGOBJDAT = 0x4000A000,
        REGOBJHDR = 0x40009000,
        REGOBJTAB = 0x40008800,
        REGOBJTABHDR = 0x40008C00,
        REGOBJTABROW = 0x40008A00,
        REGOBJTABCOL = 0x40008900,
        REGOBJTABCELL = 0x40008B00,
        // The part bits the Subject classes OR together; the sums give the values above.
        STR_NONE = 0,
        STR_CPVAR = CPVAR,
        /// <summary>
        /// CPVAR | STR_CPVAR_FORM gives 0x80000001, which has no name here.
        /// </summary>
        STR_CPVAR_FORM = 0x00000001,
        STR_REG = REG,
        STR_REG_OBJ = 0x00008000,
        /// <summary>
        /// Zero, so REG | STR_REG_OBJ | STR_REG_OBJ_FORM still equals REGOBJ.
        /// </summary>
        STR_REG_OBJ_FORM = 0,
        STR_REG_OBJ_ANN = 0x00004000,
        STR_REG_OBJ_DAT = 0x00002000,
        STR_REG_OBJ_NDR = 0x00001000,
        STR_REG_OBJ_TAB = 0x00000800,
        STR_REG_OBJ_TAB_COL = 0x00000100,
        STR_REG_OBJ_TAB_ROW = 0x00000200,
        /// <summary>
        /// 0x300 is the COL bit 0x100 ORed with the ROW bit 0x200. A test for either bit alone is
        /// also true for a cell.
        /// </summary>
        STR_REG_OBJ_TAB_CELL = 0x00000300,
        STR_REG_OBJ_TAB_HDR = 0x00000400,
    }

    /// <summary>
    /// Each string field is marshaled as a pointer, not inline text. The offsets advance by 4 after
    /// each pointer, so the layout matches native memory only where a pointer is 4 bytes. No field
    /// covers offsets 20–31 in this struct.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct BSP_SUB_SDT_REGOBJTAB {
        // Fields
        [FieldOffset(0)]
        public uint Type;
        [FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)]
        public string lpName;
        [FieldOffset(8)]
        public int lObjIdxLower;
        [FieldOffset(12)]
        public int lObjIdxUpper;
        [FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabName;
        /// <summary>
        /// Same tail in all five structs: two shorts, then Data, which the marshaler copies as
        /// exactly 255 bytes at offsets 36 to 290.
        /// </summary>
        [FieldOffset(32)]
        public short nMiscInfoSize;
        [FieldOffset(34)]
        public short wMiscInfoQualifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0xff), FieldOffset(36)]
        public byte[] Data;
    }

    /// <summary>
    /// The only struct with fields across all of 20–31: the row range at 20 and 24 and the column
    /// name pointer at 28.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct BSP_SUB_SDT_REGOBJTABCELL {
        // Fields
        [FieldOffset(0)]
        public uint Type;
        [FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)]
        public string lpName;
        [FieldOffset(8)]
        public int lObjIdxLower;
        [FieldOffset(12)]
        public int lObjIdxUpper;
        [FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabName;
        [FieldOffset(20)]
        public int lTabRowIdxLower;
        [FieldOffset(24)]
        public int lTabRowIdxUpper;
        [FieldOffset(28), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabColName;
        [FieldOffset(32)]
        public short nMiscInfoSize;
        [FieldOffset(34)]
        public short wMiscInfoQualifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0xff), FieldOffset(36)]
        public byte[] Data;
    }

    /// <summary>
    /// The column name is at 20, where the cell struct holds its lower row index. No field covers
    /// 24–31.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct BSP_SUB_SDT_REGOBJTABCOL {
        // Fields
        [FieldOffset(0)]
        public uint Type;
        [FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)]
        public string lpName;
        [FieldOffset(8)]
        public int lObjIdxLower;
        [FieldOffset(12)]
        public int lObjIdxUpper;
        [FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabName;
        [FieldOffset(20), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabColName;
        [FieldOffset(32)]
        public short nMiscInfoSize;
        [FieldOffset(34)]
        public short wMiscInfoQualifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0xff), FieldOffset(36)]
        public byte[] Data;
    }

    /// <summary>
    /// Same shape as the column struct, with the header name pointer at 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct BSP_SUB_SDT_REGOBJTABHDR {
        // Fields
        [FieldOffset(0)]
        public uint Type;
        [FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)]
        public string lpName;
        [FieldOffset(8)]
        public int lObjIdxLower;
        [FieldOffset(12)]
        public int lObjIdxUpper;
        [FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabName;
        [FieldOffset(20), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabHdrName;
        [FieldOffset(32)]
        public short nMiscInfoSize;
        [FieldOffset(34)]
        public short wMiscInfoQualifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0xff), FieldOffset(36)]
        public byte[] Data;
    }

    /// <summary>
    /// The row range sits at 20 and 24 as in the cell struct. No field covers 28–31.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct BSP_SUB_SDT_REGOBJTABROW {
        // Fields
        [FieldOffset(0)]
        public uint Type;
        [FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)]
        public string lpName;
        [FieldOffset(8)]
        public int lObjIdxLower;
        [FieldOffset(12)]
        public int lObjIdxUpper;
        [FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)]
        public string lpTabName;
        [FieldOffset(20)]
        public int lTabRowIdxLower;
        [FieldOffset(24)]
        public int lTabRowIdxUpper;
        [FieldOffset(32)]
        public short nMiscInfoSize;
        [FieldOffset(34)]
        public short wMiscInfoQualifier;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0xff), FieldOffset(36)]
        public byte[] Data;
    }
}
