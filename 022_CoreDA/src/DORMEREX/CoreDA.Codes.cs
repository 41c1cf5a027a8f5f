using System;

namespace DORMEREX
{
	/// <summary>
	/// The code sets that the data-analysis commands, the quantitation database code and the dialogs
	/// compare against: quantitation options and states, tabulation op codes, and dialog choices.
	/// Values follow the order the code relies on (combo-box indices, keyword table indices, bits).
	/// </summary>
	public partial class CoreDA
	{
		// TABULATE op codes, as FormTabulate switches on them.
		internal const int TABULATE_FILE = 0, TABULATE_TIMEDEVENTS = 1, TABULATE_MASSSPECPEAKS = 2, TABULATE_INTCROMPEAKS = 3,
			TABULATE_MASSSPEC = 4, TABULATE_EICCHROM = 5, TABULATE_TEXTRESULTS = 6;

		/// <summary>TABULATE keywords: the index into g_TabKeywords (HEADER, EVENTS, PERCENT, RESULTS).</summary>
		internal enum OptionKeyword : short { DATAFILE = 0, RANGE = 1, PCT = 2, INTRESULTS = 3 }

		/// <summary>Curve fit types, in the order of the curve fit combo box.</summary>
		public enum QUANT_CALIB : ushort { QUANT_FIT_LINEAR = 0, QUANT_FIT_RELATIVE_RESPONSE = 1, QUANT_FIT_LINEAR_ORIGIN = 2, QUANT_FIT_2ND_POLY = 3, QUANT_FIT_2ND_POLY_LIN = 4 }

		/// <summary>Curve weighting, in the order of the weighting combo box.</summary>
		public enum QUANT_LINEAR_WT : ushort { QUANT_LINEAR_WT_EQUAL = 0, QUANT_LINEAR_WT_1X = 1, QUANT_LINEAR_WT_1X2 = 2 }

		public enum QUANT_ADD_RECAL_STATE { QUANT_ADD_LEVEL = 0, QUANT_RECAL_LEVEL = 1, QUANT_DELETE_LEVEL = 2 }
		public enum RecalibValues { RECALVAL_RECAL = 0, RECALVAL_ADD = 1 }
		public enum RespAvgReplValues { RESPAVGREPLVAL_AVG = 1, RESPAVGREPLVAL_REPL = 2 }
		public enum RtAvgReplValues { RTAVGREPLVAL_AVG = 1, RTAVGREPLVAL_REPL = 2 }
		public enum RunTypeValues { RUNTYPEVAL_QUANT = 0, RUNTYPEVAL_RECAL = 1 }
		public enum QUANT_RECALIB_BUTTON { QUANT_CANCEL_BUTTON = 0, QUANT_START_AT_FIRST_BUTTON_TIMES = 1 }

		/// <summary>Bits of a quantitation result's modified flag.</summary>
		[Flags]
		public enum QUANT_PRIMARY_RESULT_MODIFIED_FLAG : ushort { QRMOD_UNMODIFIED = 0, PRIMARY_MODIFIED = 1, QRMOD_SECONDARY_MODIFIED = 2, QRMOD_ISTD_RESP_MODIFIED = 4 }

		public enum QUANT_OPTS : ushort { QUANT_NO = 0, QUANT_YES = 1 }
		public enum Quant_GC_Sig : ushort { QUANTWITH_NON = 0, QUANTWITH_GC1 = 1, QUANTWITH_GC2 = 2 }
		public enum Quant_Enh_Mode : uint { QUANT_ENH_MSD = 0, QUANT_ENH_DWEEP = 1 }
		public enum Quant_Context { QUANT_CONTEXT_MSANALYSIS = 0, QUANT_CONTEXT_GCANALYSIS = 1 }
		public enum QUANT_RPT { QUANT_FIRST = 0, QUANT_LAST = 1 }

		/// <summary>How a reference window is given: in minutes or as a percent of the retention time.</summary>
		public enum QUANT_REF_WIN : ushort { MINUTES = 0, PERCENT = 1 }
		public static class QUANT_RefNRefWinType { public const short QUANT_REFWIN_WIDTH_SCAN = 0, QUANT_REFWIN_WIDTH_PERCENT = 1; }

		public enum QUANT_PEAK_IDENTIFY : ushort { US_PEAK_NONE = 0, US_PEAK_RETENTION = 1, US_PEAK_QUALIFIERS = 2 }

		/// <summary>Which groups of quantitation CP state variables quant_SetCPStateVars sets (bits).</summary>
		[Flags]
		internal enum QUANTITATE_SV_FLAG { QUANT_FLAGS = 1, QUANT_REPORT = 2, QUANT_CALFILES = 4, QUANT_EXTRAS = 8 }
		internal static class QuantStateVarsMask { public const int QUANT_ENV = (int)(QUANTITATE_SV_FLAG.QUANT_FLAGS | QUANTITATE_SV_FLAG.QUANT_REPORT | QUANTITATE_SV_FLAG.QUANT_CALFILES | QUANTITATE_SV_FLAG.QUANT_EXTRAS); }
		internal static class QUANT_CMD_CLASS { public const int QUANT_CMD_PARMS = (int)(QUANTITATE_SV_FLAG.QUANT_FLAGS | QUANTITATE_SV_FLAG.QUANT_REPORT | QUANTITATE_SV_FLAG.QUANT_EXTRAS), QUANT_CMD_CPND = (int)QUANTITATE_SV_FLAG.QUANT_CALFILES; }
		internal static class QUANT_CPSTATE { public const int QCPS_RUN_METHOD = (int)QUANTITATE_SV_FLAG.QUANT_FLAGS; }

		/// <summary>Edit-compound list operations.</summary>
		public enum CPND_db_ops { CPND_VIEW_ONLY = 0, CPND_INSERT_ABOVE = 1, CPND_DELETE = 2 }
		public enum CompoundOperation { EDIT_CPND_OP = 0, ADD_CPND_OP = 1 }

		/// <summary>Image indices of the compound tree (analyte, analyte selected, istd, istd selected).</summary>
		public enum ENUM_COMPOUND_TYPE { ENUM_CPND_FILLER = 0, ENUM_CPND_N_STAR = 1, ENUM_CPND_ISTD_FILLER = 2, ENUM_CPND_ISTD_N_STAR = 3 }

		/// <summary>User-state bits of a plot window (WINDOW/SETWINATTRIBUTE).</summary>
		public enum _USER_STATE : ushort { STATE_EDIT_SEPARATE_MS_PLOT = 0, STATE_EDIT_LABEL_MASS_PEAKS = 1, STATE_EDIT_AUTO_SCALE_Y_MS = 2 }

		public enum annotationJustify { ann_justify_left = 0, ann_justify_center = 1, ann_justify_right = 2 }
		public enum eMethodState { eMethodClean = 0, eMethodDirty = 1 }

		/// <summary>Windows locale ids the annotation font choice tests.</summary>
		public enum Languages { LCID_JAPANESE = 0x0411, LCID_CHINESE_SIM = 0x0804 }

		/// <summary>The 17 user colours; SPECIAL is the last.</summary>
		public enum FOREGROUND_COLORS { FOREGROUND_BLACK = 0, FOREGROUND_BLUE = 1, FOREGROUND_SPECIAL = 16 }

		/// <summary>Message ids of the processor's resource texts that the commands throw under.</summary>
		public enum MSDChemMessageID { ERR_CP_NULL_PARAM, SYSERR_OPENFILE_FAILED }

		/// <summary>Token kinds of the processor's Lex: an identifier is a variable, a quoted string a literal.</summary>
		internal static class Lextokentype { public const short TOK_VARIABLE = Agilent.MassSpectrometry.MSDChem.Lex.TOK_IDENT, TOK_LITERAL = Agilent.MassSpectrometry.MSDChem.Lex.TOK_STRING; }
	}
}
