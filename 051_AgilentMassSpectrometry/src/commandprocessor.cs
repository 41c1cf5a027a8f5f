/*
 * Runs a small macro and command language. Built-in and plug-in commands, operators, functions and
 * object classes are registered into tables. Macro files, plain or AES-encrypted, are compressed
 * and split into line lists whose IF, ELSE, WHILE and ENDWHILE lines carry precomputed jump
 * offsets. PerformCmd enters DoCmdLoop, which hands each line to DoSingleCPcmd as a command, a
 * macro call or an expression. NextCmdSource then decides whether the next line comes from the
 * running macro, a daisy-chained command, an ON ERROR handler or an interjected assignment.
 * Variables resolve through pass-by-name aliases first, then the top macro's locals, then the
 * global table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Windows;
using System.Media;
using System.Text;
using System.Threading;
using System.Configuration;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;

using VelriLix.Properties;

using System.Windows.Forms;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.WinForms;

namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Holds all interpreter state for one command processor; the static cp_command_* handlers
	/// reach it through the CP property of the CCpClient they are handed, not through an instance
	/// reference.
	/// </summary>
	public class CommandProcessor
	{
		public const int NO_ERROR = 0;
		public const int MISC_ERROR = 1;
		/// <summary>
		/// Number of unary operator slots. CommonConstruction adds exactly two, "-" then "NOT", so
		/// UNOP_NEGATE and UNOP_NOT double as indexes into m_unOpTable, and DelUnaryOpsByPasskey
		/// walks this many slots.
		/// </summary>
		private const short OBJ_NUMUNOPS = 2;
		public const short UNOP_NEGATE = 0;
		public const short UNOP_NOT = 1;
		/// <summary>
		/// Size of m_ClassIdArray; every element starts false.
		/// </summary>
		public const short OBJ_NUMCLASSES = 253;
		/// <summary>
		/// Capacity of the error stack; PushError silently ignores a push once five entries are
		/// held.
		/// </summary>
		public const short MAX_ERROR_STACK_DEPTH = 5;
		/// <summary>
		/// Capacity hint for m_binOpTable. The constructor adds thirteen operators whose list
		/// positions serve as opcodes: "+" is 0, "-" is 1, and so on up to ":" at 12.
		/// </summary>
		private const short OBJ_NUMBINOPS = 13;

		/// <summary>
		/// Execution states kept in m_state. Initialize ends in CPV_IDLE and PerformCmd runs only
		/// from CPV_IDLE. The command loop keeps going only while CPV_BUSY, an untrapped error
		/// turns BUSY into CPV_ERRORED, and a stop interrupt sets CPV_ABORTED.
		/// </summary>
		public const ushort CPV_INIT = 1;
		public const ushort CPV_STANDBY = 2;
		public const ushort CPV_IDLE = 3;
		public const ushort CPV_BUSY = 4;
		public const ushort CPV_ERRORED = 5;
		public const ushort CPV_ABORTED = 6;
		public const ushort CPV_QUIT = 7;
		public const ushort CPV_TERMINATED = 8;
		public const ushort CPV_GOING_TO_ACTIVE = 9;
		public const ushort CPV_GOING_TO_STANDBY = 10;

		/// <summary>
		/// Privilege levels. DoSingleCPcmd refuses a macro whose level, read from its NAME line, is
		/// above m_UserPrivLevel.
		/// </summary>
		public const ushort SEC_NO_PRIVILEGE_LEVEL = 0;
		public const ushort SEC_PRIVILEGE_LEVEL1 = 100;
		public const ushort SEC_PRIVILEGE_LEVEL2 = 200;
		public const ushort SEC_PRIVILEGE_LEVEL3 = 300;

		/// <summary>
		/// Fourteen characters long, which is why ParseMacroText looks at most 14 characters ahead.
		/// The space at index 8 is replaced by '_' so the line reaches the GENERATE_ERROR command.
		/// </summary>
		public const string g_GenerateSpaceError = "GENERATE ERROR";
		/// <summary>
		/// Prefix of a macro's optional first line, which lists its formal parameters;
		/// ParseLocalVars strips exactly this many characters before parsing the list.
		/// </summary>
		public const string g_ParameterSpace = "PARAMETER ";
		// 1-relative argument positions for CP_PARAM and the error codes the plug-ins raise by name.
		public const ushort CP_ARG_FIRST = 1, CP_ARG_SECOND = 2, CP_ARG_THIRD = 3, CP_ARG_FOURTH = 4, CP_ARG_FIFTH = 5;
		public const string ERR_CP_ARRAY_BOUNDS = "ERR_CP_ARRAY_BOUNDS", ERR_CP_MACRO_ONLY = "ERR_CP_MACRO_ONLY";
		public const string ERR_CP_INVALID_SQRT_FUNCTION_ARG = "ERR_CP_INVALID_SQRT_FUNCTION_ARG";

		/// <summary>
		/// Loaded macros keyed by upper-case name. AddMacroToList replaces an entry of the same
		/// name unless that macro is currently on the macro stack.
		/// </summary>
		public CMacroTagCpList m_MacroList;
		/// <summary>
		/// Unary operators indexed by opcode; each slot maps an operand type to the handler a
		/// client registered for it, so a later registration for the same type replaces the earlier
		/// one.
		/// </summary>
		public List<OBJ_UNOPTABLEENTRY> m_unOpTable;
		/// <summary>
		/// Binary operators indexed by opcode; each slot keeps a list of typed handler instances
		/// that AddBinaryOperator appends to.
		/// </summary>
		public List<OBJ_BINOPTABLEENTRY> m_binOpTable;
		/// <summary>
		/// Functions by name, compared without regard to case; registering a name a second time
		/// adds an overload instead of replacing the function.
		/// </summary>
		public Dictionary<string, OBJ_FUNCTION> m_funcTable;
		/// <summary>
		/// Global variables. SetObject writes here when neither a pass-by-name alias nor an
		/// existing local of that name applies.
		/// </summary>
		public CSymbolTable m_SymTable;
		/// <summary>
		/// Registered object classes and the client that registered each. Plug-in removal uses that
		/// client to find its classes and delete their global variables.
		/// </summary>
		internal Dictionary<Type, CP_CLASSTBLENTRY> m_OpCallTbl;
		/// <summary>
		/// When not null, SetObject writes straight into this table. Only AddLocalVariable sets it,
		/// under oForcedSymTableLock, and it clears it again before releasing the lock.
		/// </summary>
		public CSymbolTable m_pForcedSymTable;
		/// <summary>
		/// Client under which Initialize registers the built-in classes, functions and commands;
		/// DLLINSTALL results and core handlers run with it.
		/// </summary>
		public CCpClient m_CoreClient;
		/// <summary>
		/// Commands keyed by upper-case name; SearchCmdsAndMacs tries an exact key before a prefix
		/// match.
		/// </summary>
		public CCmdList m_CmdList;
		public string m_pLogFileName;
		protected int m_err;
		/// <summary>
		/// A macro runs only when this value is at least the macro's privilege level.
		/// </summary>
		protected ushort m_UserPrivLevel;
		/// <summary>
		/// When set, ReportUntrappedError does not beep.
		/// </summary>
		protected bool m_ForceQuit;
		protected bool[] m_ClassIdArray;
		/// <summary>
		/// m_errorString and m_errorCode form a stack of at most MAX_ERROR_STACK_DEPTH entries,
		/// with m_usErrorStackPointer as its count. The top message replaces the exception text
		/// when errors are reported, and DoCmdLoop resets the count to zero after every line.
		/// </summary>
		protected string[] m_errorString;
		protected int[] m_errorCode;
		protected ushort m_usErrorStackPointer;
		protected uint m_uDLLCurrentKey;
		/// <summary>
		/// Loaded plug-in assemblies, keyed without regard to case. InstallDLL looks for an
		/// existing entry by the file's base name and stores a new one under the assembly's short
		/// name.
		/// </summary>
		internal Dictionary<string, CCpDllInfo> m_DLLList;
		/// <summary>
		/// Variable-change subscribers keyed by variable name without regard to case; entries are
		/// dropped when their last handler is removed.
		/// </summary>
		private Dictionary<string, VARNAME_RECORD> m_VarMonitorList;
		private CPMAIN_EXECLINEINFO m_ExecLineInfo;
		/// <summary>
		/// m_argVector and m_argStrings are single 64-slot arrays that every new-style command
		/// reuses. ExecOOCPcommand overwrites them each time, so their contents describe only the
		/// command currently running.
		/// </summary>
		private OBJ_BASECLASS[] m_argVector;
		private string[] m_argStrings;
		/// <summary>
		/// Per-command bookkeeping for ExecOOCPcommand: count of text arguments, count of formal
		/// types, steering parameter position, last non-null argument and number of valid slots.
		/// </summary>
		private CPMAIN_EXECSTATE m_ExecState;
		/// <summary>
		/// Assignment text posted by an interrupt; NextCmdSource hands it out as the next command
		/// line and clears it.
		/// </summary>
		private string m_strAsynchronousAssignment;
		/// <summary>
		/// Last interrupt recorded by CPInterruptEventHandler; NextCmdSource acts on it once and
		/// then resets it to None.
		/// </summary>
		private InterruptAction m_lastInterruptAction;
		public PerformCPCommandDelegate handleMenuCommandDelegate;
		/// <summary>
		/// True while the line being run came from an interjected assignment, so
		/// InjectingVariableAssignment can tell it apart from user-entered lines.
		/// </summary>
		private bool m_bInjectingVariableAssignment;
		/// <summary>
		/// Command text queued to run next. DoCmdLoop clears it before each line; a handler that
		/// sets it through DaisyChainCommand makes that text the following line, ahead of the next
		/// macro line.
		/// </summary>
		private string m_strDaisyChainCommand;
		/// <summary>
		/// Created on first use by AddCustomAbortHandler; maps a handler method name to the object
		/// that owns the method and the string argument to pass it.
		/// </summary>
		private Dictionary<string, CPAbortHandlerAndParam> m_CustomAbortHandlerDictionary;
		/// <summary>
		/// displayDialogDelegate, mdiChildOperationDelegate and mainWindowOperationDelegate are
		/// supplied by the host and run on the WinForms main window's thread through BeginInvoke.
		/// </summary>
		public DisplayDialog displayDialogDelegate;
		public MDIChildOperation mdiChildOperationDelegate;
		public MainWindowOperation mainWindowOperationDelegate;

		/// <summary>
		/// Also bounds SeparateInput, which stops splitting once this many parameters are found.
		/// </summary>
		private static readonly short CP_CMD_PARAM_LIMIT = 64; /* a fake limit that simplifies storage requirements */
		
        /// <summary>
        /// Raised with the text by PutMsg and by untrapped-error reporting, and with an empty
        /// string when commandline clears the message line.
        /// </summary>
        public event MessageChangeEventHandler MessageChanging;
        /// <summary>
        /// The constructor subscribes CPInterruptEventHandler. Abort and
        /// InterjectVariableAssignment raise this event, and the recorded action takes effect only
        /// when NextCmdSource runs after the current line.
        /// </summary>
        public event ClientAbortedTheCPEventHandler ClientAbortsTheCP;
        /// <summary>
        /// Stack of macro activation records; its top supplies the running state, local echo flag,
        /// locals, pass-by-name aliases, ON ERROR offset and line offsets.
        /// </summary>
        public CMacStack m_MacStack { get; internal set; }
        /// <summary>
        /// Open only while logging is on. The LOGGING command sets and clears it, and DoCmdLoop
        /// closes it when an unexpected exception escapes a command.
        /// </summary>
        public StreamWriter LogFile { get; private set; }
        /// <summary>
        /// After this, DisplayCPDialog and MainWindowText use the WPF window if one is set and
        /// otherwise return nothing.
        /// </summary>
        public void DisconnectClientMainWindow()
        {
            this.ClientMainWindow = null;
        }

        ///<summary>GetInfo is the address of m_ExecLineInfo.</summary>
        internal CPMAIN_EXECLINEINFO GetInfo
        {
            // Returns the one shared record that DoSingleCPcmd fills with the keyword and match
            // result of each line.
            get { return m_ExecLineInfo; }
        }

        ///<summary>ArgVector is the array of args, 64 in size.</summary>
        public OBJ_BASECLASS[] ArgVector()
        {
            // Returns the shared array itself; its slots are rewritten for every new-style
            // command.
            return m_argVector;
        }

        ///<summary>ArgStrings is the array of inputs, 64 in size.</summary>
        public String[] ArgStrings()
        {
            // Returns the shared array of raw parameter texts that SeparateInput fills for every
            // new-style command.
            return m_argStrings;
        }

        /// <summary>
        /// Controls the beep on untrapped errors only; trapped errors never beep.
        /// </summary>
        public void EnableErrorBeep(bool bOnOff)
        {
            m_beep = bOnOff;    //TRUE or FALSE
        }

        /// <summary>
        /// Raised with null event data when a stop interrupt arrives, before each plug-in's
        /// CP_OP_ABORT is called.
        /// </summary>
        public event AbortDelegate CPWasAborted;

		/// <summary>
		/// Copied into each new macro activation record as its local echo flag; messages other than
		/// MT_FORCEINFO are shown only while that flag is set.
		/// </summary>
		public bool m_GlobalEcho = true;       /* global echo flag, default terse */

        /// <summary>
        /// commandline sets this true before a command runs and blanks the message line afterwards
        /// if it is still true. PutMsg and the control-flow commands set it false so their own
        /// message, or the previous one, stays visible.
        /// </summary>
        public bool m_EraseMsgLine = true;     /* remove resident msg line when message popped off stack */

        /// <summary>
        /// While this is zero or above, REMOVE refuses names beginning with '_'.
        /// </summary>
        public int m_iVarLock = 1;

        public bool m_bMenuHelpEnabled = true; /* whether to retrieve CP menu help */

        /// <summary>
        /// Writing a category needs CP_LOG_ON as well as the category bit, so with only CP_LOG_ERRS
        /// set by default nothing is written until LOGGING turns logging on.
        /// </summary>
        public CPLogFlags m_LogFlags =  /* bit flags */
            CPLogFlags.CP_LOG_ERRS;

		/// <summary>
		/// Starts in CPV_INIT; Initialize, called from the constructor, moves it to CPV_IDLE.
		/// </summary>
		protected int m_state = CPV_INIT;
		protected bool m_beep = true;
		/// <summary>
		/// Set to Menu only for the duration of PerformCmdFromMenu, so handlers can ask
		/// CommandLaunchSource where they were started from.
		/// </summary>
		private CPCommandLaunchSource m_launchSource = CPCommandLaunchSource.None;
		/// <summary>
		/// Guards m_pForcedSymTable. Monitor locks are reentrant, so AddLocalVariable can call
		/// SetObject, which takes the same lock, while it holds it.
		/// </summary>
		private object oForcedSymTableLock = new object();
		/// <summary>
		/// Name of the command ExecOOCPcommand is running, exposed through NameOfCurrentCommand;
		/// old-style commands do not update it.
		/// </summary>
		private string m_strCurrentCommandName = string.Empty;
        
        /*******************************************************************/
        /* cp_command_else() */
        /*******************************************************************/
        public static void cp_command_else(CCpClient cpClient, String strCommandLine)
        {
			// ELSE is reached only when the IF's true branch has run up to it, so it jumps to the
			// goto ParseMacroText stored for it, which is the matching ENDIF. Example: IF(0) A(1)
			// ELSE(2) B(3) ENDIF(4) gives ELSE a goto of 4.
			CommandProcessor cp = cpClient.CP;

			if ( ! cp.IsMacroRunning() )			// ELSE an error if not a macro.
			{
				throw new CommandProcessorException("ERR_CP_MACRO_ONLY", string.Format(Resources.ERR_CP_MACRO_ONLY, "ELSE")); // "ELSE instruction not legal outside of a macro.");
			}
            // we just need to set the next line pointer to goto offset.

            cp.UseGotoOffset();     //set the next line pointer to goto

            // Keeps the message line, so commandline's finally block does not blank it after this
            // control line.
            cp.m_EraseMsgLine = false;
        }

        /*******************************************************************/
        /* cp_command_endif() */
        /*******************************************************************/
        public static void cp_command_endif(CCpClient cpClient, String strCommandLine)
        {
			// ENDIF is only a marker that execution falls through; its work is the in-macro check
			// and keeping the message line.
			CommandProcessor cp = cpClient.CP;

			if ( ! cp.IsMacroRunning() )	// ENDIF an error if not a macro.
			{
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", string.Format(Resources.ERR_CP_MACRO_ONLY, "ENDIF"));
			}
			//nothing to do - this just marks the end of if events.

            //Clear the lingering error message caused by the command line 
            //not immediately below or above this line.  If we don't clear this,
            // a bogus error message remains on the screen -
            // e.g., ERR_CP_UNDEF_CMD_MACRO after a if was not true.
            // The overall effect is to not pollute the screen with spurious errors.
            cp.m_EraseMsgLine = false;
		}

        /*******************************************************************/
        /* cp_command_endwhile() */
        /*******************************************************************/
        public static void cp_command_endwhile(CCpClient cpClient, String strCommandLine)
        {
            // Jumps back to the WHILE line, which ParseMacroText stored as this line's goto; the
            // WHILE then re-evaluates its condition. Example: WHILE(0) A(1) ENDWHILE(2) gives
            // ENDWHILE a goto of 0 and WHILE a goto of 3.
            CommandProcessor cp = cpClient.CP;

            if ( ! cp.IsMacroRunning() )
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", string.Format(Resources.ERR_CP_MACRO_ONLY, "ENDWHILE"));
            }

            // we just need to set the next line pointer to goto offset.
            // This will check the evaluation of the while.
            cp.UseGotoOffset();     //set next line pointer to goto

            cp.m_EraseMsgLine = false;
        }

        /*******************************************************************/
        /* cp_command_evaluate() */
        /*******************************************************************/
        public static void cp_command_evaluate(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Runs its string argument as the next command line by daisy-chaining it; a missing or
            // empty argument does nothing.
            CommandProcessor cp = cpClient.CP;
			
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                string strRunnableCommand = OBJ_STRING.CP_STRINGPARAM(args, 1);
                if (strRunnableCommand.Length > 0)
                {
					cp.DaisyChainCommand(strRunnableCommand);
                    // the next command line will be set by daisy chaining.
                    // this will put the evaluated command into the line execution stream.
                    return;
                }
            }
        }

        /****************************************************************/
        /* cp_command_generate_error() */
        /****************************************************************/
        public static void cp_command_generate_error(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Raises a user error from a code and a message, taking each missing argument from
            // _ERROR or _ERRMSG$. GetScalar and GetString throw if those are undefined or of the
            // wrong type. Example: GENERATE_ERROR 7,"bad" throws code ERR_USER_GENERATED_7, which
            // DoCmdLoop catches and routes to an ON ERROR handler or reports as untrapped.
            Double dbErrorCode;
            CommandProcessor cp = cpClient.CP;
			
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {   // get it from the _ERROR variable
                cp.GetScalar("_ERROR", out dbErrorCode);
            }
            else
            {
                dbErrorCode = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            }

            String strErrMessage;
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
            {    // get it from the _ERRMSG$ var
                String strVarValue;
                cp.GetString("_ERRMSG$", out strVarValue);
                strErrMessage = strVarValue;
            }
            else
            {
                strErrMessage = OBJ_STRING.CP_STRINGPARAM(args, 2);
            }

            // The code uses the double's default formatting, so 7.0 gives the suffix 7 and 7.5
            // gives 7.5.
            throw new CommandProcessorException("ERR_USER_GENERATED_" + dbErrorCode.ToString(), strErrMessage);
        }

        /****************************************************************/
        /* cp_command_if() */
        /****************************************************************/
        public static void cp_command_if(CCpClient cpClient, String strCommandLine)
        {
            // Evaluates the condition after IF, accepts an optional THEN in any case, and then
            // requires the end of the line. A zero result jumps to the goto ParseMacroText stored:
            // the line after the ELSE when there is one, otherwise the ENDIF.
            Double dbExprValue;
			bool bSyntaxError = false;
			// A separate parser over the raw line; old-style commands receive only text, so the
			// line is tokenized again here.
			Parse clientLocalParser = new Parse(cpClient);
			CommandProcessor cp = cpClient.CP;
			
            clientLocalParser.SetInputLine(strCommandLine);
            clientLocalParser.GetToken();
			/* only for error msg */
            clientLocalParser.Advance();         /* skip over the if */

            /* keep the if there always. */

            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", string.Format(Resources.ERR_CP_MACRO_ONLY, "IF"));
            }
            /* get expression result */
            clientLocalParser.ScalarExprAnalyze(out dbExprValue);

			clientLocalParser.GetToken();
			// After the expression only two forms are accepted: THEN followed by nothing, or
			// nothing at all. Anything else throws ERR_CP_UNEXPECTED_CHARS with the unparsed
			// remainder.
			if (clientLocalParser.CurrTokenType() == (ushort)TokenType.TOKEN_STRING)
			{
				if (String.Compare(clientLocalParser.CurrTokStringValue(), "THEN", System.StringComparison.OrdinalIgnoreCase) != 0)
				{
					bSyntaxError = true;
				}
				if ( ! bSyntaxError )
                {
					clientLocalParser.Advance();

					clientLocalParser.GetToken();
					if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
					{
						bSyntaxError = true;
					}
				}
			}
			else
			{
				if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
				{
					bSyntaxError = true;
				}
			}

			if (bSyntaxError)
			{
				string strInputText = clientLocalParser.GetInputLine();
				throw new CommandProcessorException("ERR_CP_UNEXPECTED_CHARS",
                    String.Format(Resources.ERR_CP_UNEXPECTED_CHARS, strInputText)); // "Unexpected characters: %s", strInputText
			}

            /* if the result false - we go to the endif */
			if (dbExprValue == 0.0)
            {
                // Only exactly zero counts as false; any other value, NaN included, runs the true
                // branch.
                cp.UseGotoOffset();
            }

            // Clear the lingering error message caused by the command line 
            // not immediately below or above this line.  If we don't clear this,
            // a bogus error message remains on the screen -
            // e.g., ERR_CP_UNDEF_CMD_MACRO after a if was not true.
            // The overall effect is to not pollute the screen with spurious errors.
            cp.m_EraseMsgLine = false;

        }


        /*******************************************************************/
        /* cp_command_local() */
        /*******************************************************************/
        public static void cp_command_local(CCpClient cpClient, String strCommandLine)
        {
            // Declares variables local to the running macro. Names ending in $ start as empty
            // strings and all others as 0.0. Example: LOCAL N, TITLE$ adds N=0 and TITLE$="" to
            // the top activation record.
            Parse clientLocalParser = new Parse(cpClient);
			CommandProcessor cp = cpClient.CP;

            clientLocalParser.SetInputLine(strCommandLine);
            clientLocalParser.GetToken();
            clientLocalParser.Advance();        /* skip over the local text */

             /* must be in a macro to create new variables */
            if (! cp.IsMacroRunning() )
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", string.Format(Resources.ERR_CP_MACRO_ONLY, "LOCAL"));
            }

			// The table is fetched, possibly created by AddLocalVariable through the ref
			// parameter, and stored back, so the first LOCAL in a macro attaches a new table to
			// its activation record.
			CSymbolTable pLocalTable = cp.m_MacStack.GetLocalSymTab();
            CreateLocalVariables(cp, clientLocalParser, ref pLocalTable);
            cp.m_MacStack.SetLocalSymTab(pLocalTable);
        }

        /// <summary>
        /// Reads a comma-separated list of names up to the end of the line. A token that is not a
        /// name throws ERR_CP_MUST_GIVE_NAME, and anything other than a comma after a name throws
        /// ERR_CP_EXPECTED_A_COMMA. Variables declared before the error stay created.
        /// </summary>
        static void CreateLocalVariables(CommandProcessor cp, Parse parse, ref CSymbolTable symbolTable)
		{			
			while (true)
			{
                parse.GetToken();
				if (parse.CurrTokenType() == (UInt16)TokenType.TOKEN_NULL)
				{
					break;
				}

				if (parse.CurrTokenType() != (UInt16)TokenType.TOKEN_STRING) // then its gotta be a new variable name.
				{
					throw new CommandProcessorException("ERR_CP_MUST_GIVE_NAME", Resources.ERR_CP_MUST_GIVE_NAME);
				}				

				// Normalized.
				string strName = parse.CurrTokStringValue();

				// Skip over the variable name.
				parse.Advance();
				
				OBJ_BASECLASS baseObject;
				// The $ suffix alone decides the type, the same rule InitDefaultlessParam uses.
				if (strName.EndsWith("$")) // string variable
				{
					OBJ_STRING aString;
					OBJ_STRING.OBJOP_CREATE(String.Empty, out aString);
                    baseObject = aString;
				}
				else // numeric variable
				{
					OBJ_SCALAR aScalar;
					OBJ_SCALAR.OBJOP_CREATE(0.0, out aScalar);
                    baseObject = aScalar;
				}

                // Goes through the forced-table path so the value lands in this local table even
                // when a global of the same name exists.
                cp.AddLocalVariable(ref symbolTable, strName, baseObject);
			
				// Ready for next local declaration
				parse.GetToken();
				if (parse.CurrTokenType() == (UInt16)TokenType.TOKEN_NULL) // then present token is last token and we are done.
				{
					break;
				}

				if (parse.CurrTokenType() != (UInt16)TokenType.TOKEN_COMMA)
				{
					throw new CommandProcessorException("ERR_CP_EXPECTED_A_COMMA", String.Format(Resources.ERR_CP_EXPECTED_A_COMMA, strName));
				}
				parse.Advance(); // skip over the comma.
			}
		}
			

        /*******************************************************************/
        /* cp_command_logging() */
        /*******************************************************************/
        public static void cp_command_logging(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Turns each of the seven optional arguments into a was-it-given flag plus a value, so
            // the instance method can leave unspecified settings as they are.
            CommandProcessor cp = cpClient.CP;

            bool P1IsNull = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            double P1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0);
            bool P2IsNull = OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            string P2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
            bool P3IsNull = OBJ_BASECLASS.CP_PARAM(args, 3) == null;
            double P3 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0);
            bool P4IsNull = OBJ_BASECLASS.CP_PARAM(args, 4) == null;
            double P4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0);
            bool P5IsNull = OBJ_BASECLASS.CP_PARAM(args, 5) == null;
            double P5 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0);
            bool P6IsNull = OBJ_BASECLASS.CP_PARAM(args, 6) == null;
            double P6 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 0);
            bool P7IsNull = OBJ_BASECLASS.CP_PARAM(args, 7) == null;
            double P7 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, 0);
            cp.cp_command_logging(P1IsNull, P1, P2IsNull, P2, P3IsNull, P3, P4IsNull, P4, P5IsNull, P5, P6IsNull, P6, P7IsNull, P7);
        }

        /// <summary>
        /// Argument order is on/off, file name, log commands, log messages, log errors, log info,
        /// erase. An empty argument keeps the current flag, except erase, which defaults to false.
        /// Example: LOGGING 1,,0 turns logging on to the default file, stops logging commands and
        /// leaves the other categories unchanged.
        /// </summary>
        void cp_command_logging(bool bP1Null, double dP1, bool bP2Null, String strP2, bool bP3Null, 
            double dP3, bool bP4Null, double dP4, bool bP5Null, double dP5, bool bP6Null, double dP6, 
            bool bP7Null, double dP7)
        {
            /* these are all defaulted to what they currently are. */
            bool bLog = ((this.m_LogFlags & CPLogFlags.CP_LOG_ON) != 0);
            bool bCmds = ((this.m_LogFlags & CPLogFlags.CP_LOG_CMDS) != 0);
            bool bMsgs = ((this.m_LogFlags & CPLogFlags.CP_LOG_MSGS) != 0);
            bool bErrs = ((this.m_LogFlags & CPLogFlags.CP_LOG_ERRS) != 0);
            bool bInfo = ((this.m_LogFlags & CPLogFlags.CP_LOG_INFO) != 0);
            bool bErase = false;

            if (!bP1Null)
            {
                bLog = !(0 == dP1);
            }

            String strFilename;
            if (!bP2Null)
            {
                strFilename = strP2;
            }
            else
            {
                // With no file argument, the name comes from the LOGFILENAME string variable; if
                // that does not exist, the executing assembly's short name plus .log is used.
                if (!TryGetString("LOGFILENAME", out strFilename))
                {
                    // If the variable _LOGFILENAME does not exist, the default filename is <executable>.log.
					string strAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName; // thishost.cphIsWnd.exe
					// The short name is the text before the first comma of the full name, so "App,
					// Version=..." gives "App.log", a path relative to the current directory.
					strFilename = strAssemblyName.Substring(0, strAssemblyName.IndexOf(',')) + ".log"; // thishost.cphIsWnd.exe.log
                }
            }

            if (!bP3Null)
            {
                bCmds = !(0 == dP3);
            }
            if (!bP4Null)
            {
                bMsgs = !(0 == dP4);
            }
            if (!bP5Null)
            {
                bErrs = !(0 == dP5);
            }
            if (!bP6Null)
            {
                bInfo = !(0 == dP6);
            }
            if (!bP7Null)
            {
                bErase = !(0 == dP7);
            }

            if (bLog) // LOGGING ON
            {
                // OpenOrCreate followed by a seek to the end appends to an existing log, and a
                // nonzero erase argument truncates it first. Any open log is closed before the new
                // one is opened, even when it is the same file.
                FileMode openOrCreate = FileMode.OpenOrCreate;
                if (LogFile != null)
                {
                    LogFile.Close();
                    LogFile = null;
                }

                FileStream fs = null;
                try
                {
                    fs = new FileStream(strFilename, openOrCreate, FileAccess.ReadWrite);
                    if (bErase)
                    {
                        fs.SetLength(0);
                    }
                    fs.Seek(0, SeekOrigin.End); // position the cursor at the end.
                    LogFile = new StreamWriter(fs, System.Text.Encoding.UTF8);
                }
                catch (IOException)
                {
                    // On this path LogFile is already null and CP_LOG_ON stays clear, because the
                    // flag is set only after the open succeeds.
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(Resources.SYSERR_OPENFILE_FAILED, strFilename)); // Failed to open file "%s"
                }
                m_LogFlags |= CPLogFlags.CP_LOG_ON;

                // From here on strP2 holds the ON/OFF status text for the message instead of the
                // file name.
                strP2 = Resources.IDS_CP_ON;
                /* else use the current name */
                m_pLogFileName = strFilename;
            }
            else
            {
                // Clears one flag bit by masking with the 16-bit complement of that bit; the same
                // pattern is used for each category below.
                m_LogFlags &= (CPLogFlags)(0xffff & ~(int)CPLogFlags.CP_LOG_ON);
                strP2 = Resources.IDS_CP_OFF;
                if (LogFile != null)
                {
                    LogFile.Close();
                    LogFile = null;
                }
            }


            if (bCmds)
            {
                m_LogFlags |= CPLogFlags.CP_LOG_CMDS;
            }
            else
            {
                m_LogFlags &= (CPLogFlags)(0xffff & ~(int)CPLogFlags.CP_LOG_CMDS);
            }

            if (bMsgs)
            {
                m_LogFlags |= CPLogFlags.CP_LOG_MSGS;
            }
            else
            {
                m_LogFlags &= (CPLogFlags)(0xffff & ~(int)CPLogFlags.CP_LOG_MSGS);
            }

            if (bErrs)
            {
                m_LogFlags |= CPLogFlags.CP_LOG_ERRS;
            }
            else
            {
                m_LogFlags &= (CPLogFlags)(0xffff & ~(int)CPLogFlags.CP_LOG_ERRS);
            }

            if (bInfo)
            {
                m_LogFlags |= CPLogFlags.CP_LOG_INFO;
            }
            else
            {
                m_LogFlags &= (CPLogFlags)(0xffff & ~(int)CPLogFlags.CP_LOG_INFO);
            }

            // When logging is turned off, the message names the last file opened, or the computed
            // default name when none has been opened.
            if (m_pLogFileName != null)
            {
                /* use current or maybe new log file name */
                strFilename = m_pLogFileName;
            }

            string outstr = String.Format(Resources.IDS_CP_LOGGING, strFilename, strP2); // "Logging to file: %s (%s)", pfn, status
            this.PutMsg(CPMessageType.MT_INFO, outstr);

            /* and put to variables just for safety */
            SetScalar("_LOGGING", (this.m_LogFlags & CPLogFlags.CP_LOG_ON) == CPLogFlags.CP_LOG_ON ? 1.0 : 0.0);
            // Mirrors the on/off state into _LOGGING and the file name into _LOGGINGFILE$ so
            // macros can read them.
            SetString("_LOGGINGFILE$", m_pLogFileName);

            /* and in case they are using the variables */
            ReflectLoggingOptions(bCmds, bMsgs, bErrs, bInfo, bErase);
        }

        /// <summary>
        /// Publishes each category as a _LOG_* scalar of 1 or 0. _LOG_ERASE shows only this call's
        /// erase argument, which is not kept anywhere else.
        /// </summary>
        private void ReflectLoggingOptions(bool bLogCommands, bool bLogMessages, bool bLogErrors, bool bLogInformation, bool bErase)
        {
            SetScalar("_LOG_ERRORS", (bLogErrors ? 1.0 : 0.0));
            SetScalar("_LOG_COMMANDS", (bLogCommands ? 1.0 : 0.0));
            SetScalar("_LOG_MESSAGES", (bLogMessages ? 1.0 : 0.0));
            SetScalar("_LOG_INFO", (bLogInformation ? 1.0 : 0.0));
            SetScalar("_LOG_ERASE", (bErase ? 1.0 : 0.0));
        }

        /*******************************************************************/
        /* cp_command_macro() */
        /*******************************************************************/
        public static void cp_command_macro(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Loads a macro file and, when the second argument starts with G or g, runs a macro
            // from it. Example: MACRO "TUNE",GO loads <_EXEPATH$>\TUNE.mac and runs the macro
            // whose NAME line comes last in the file, because ReadMac extracts macros from the end
            // backwards.
            CommandProcessor cp = cpClient.CP;
			
			string strGoValue = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
			bool bRun = false;
			if (strGoValue.Length > 0)
            {
                if (strGoValue[0] == 'G' || strGoValue[0] == 'g')
                {
					bRun = true;
				}
			}
			string strMacroName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
			if (strMacroName.Length == 0)
            {
                return; 		// this cannot ever happen - it would default to EXE.MAC
            }

			string strFileName;
			PrependExePath(cp, strMacroName, out strFileName);    // add EXE_PATH if needed.
						
            String strTemp;
			// Only a name with no extension gets .mac; "TUNE.TXT" is read as given.
			if (System.IO.Path.GetExtension(strFileName).Length == 0)
			{
				strFileName += ".mac";			// supply a default extension
			}
            // All macros in the file are parsed and registered before this returns; a parse error
            // in one macro leaves the macros extracted before it registered.
            cp.ReadMac(strFileName, out strTemp);     // load it in

            // Loaded msg.
            cp.PutMsg(CPMessageType.MT_INFO, String.Format(Resources.IDS_CP_MACROS_LOADED, strFileName)); // macro text: %s

			// Daisy chain the run command if requested.
			if (bRun)
			{
				// The macros are already registered, so daisy-chaining the name runs that macro as
				// the next command line.
				cp.DaisyChainCommand(strTemp);
			}
		}


        /// <summary>
        /// Leaves any name that contains \ or / unchanged. A bare file name is combined with
        /// _EXEPATH$, and GetString throws if that variable is missing.
        /// </summary>
        private static void PrependExePath(CommandProcessor cp, String strInput, out String strOutput)
        {
			strOutput = strInput;
			
            /* if it is not full path, prepend folder executable was launched from */
            int i32PathLen = strInput.Length;

			for (int i = 0; i < i32PathLen; i++)
            {
                if (strInput[i] == '\\' || strInput[i] == '/')
                {
                    return;
                }         /* got path separator */
            }
			
            /* else just prepend the exe folder if there was one */
            string strTemp;
            cp.GetString("_EXEPATH$", out strTemp);
			strOutput = Path.Combine(strTemp, strInput);

        }


        /**************************************************************************/
        /* mac_ReadMac() */
        /* Read macro file strMacroFileName
         * Return the name of the first macro loaded
         **************************************************************************/
        private void ReadMac(String strMacroFileName, out String LastMacroName)
        {
            /* read and compress (interpret) it in */
            LastMacroName = String.Empty;
            // Reads the whole file as characters, decrypts it first when it begins with the
            // protected header, and compresses it in place. Macros are then peeled off from the
            // end backwards: each pass extracts one NAME line and the body after it, builds that
            // body's line list with jump offsets, and registers it.
            int i32IOsize;
            MacroLoadTimeErrors macroLoadTimeError;
            String strBadInputStr;
            String strMacroName;
            short i16LineNumber;
            ushort u16PrivLevel;

            /* Read the file into memory
             **************************************************************************/
			char[] theMacroFile;
			try
            {
                mac_ReadFile(strMacroFileName, out theMacroFile);
			}
            catch (FileNotFoundException)
			{
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(Resources.SYSERR_OPENFILE_FAILED, strMacroFileName)); // Failed to open file "%s"
			}

			// Protection is detected from the text already read; the protected path decrypts the
			// file again into a temporary copy and reads that copy instead.
			Boolean isProtected = mac_IsProtected(theMacroFile);
            if (isProtected)
            {
                mac_LoadProtectedMacro(strMacroFileName, out theMacroFile);
            }

            /* remove comments and white space in macro */
			i32IOsize = mac_CompressMacroInPlace(ref theMacroFile, out macroLoadTimeError, out i16LineNumber, out strBadInputStr, true);

            /* a zero size of compressed text means there was an error in compress */
            if (i32IOsize == 0)
            {
                /* Report the error and get outta here now.
                 **************************************************************************/
                String badInput = strBadInputStr;

                // The reported line number counts only lines the compressor emitted, so blank and
                // comment-only lines are not counted.
                String strMsg = String.Format(Resources.IDS_CP_MACRO_ERRLINE, // File: %s line: %d text: %s
					strMacroFileName, i16LineNumber, badInput);

                // Only the two syntax errors throw; any other zero-size result falls through to
                // the return.
                switch (macroLoadTimeError)
                {
                    case MacroLoadTimeErrors.MismatchedParentheses:
                        throw new CommandProcessorException("ERR_CP_MISMATCHED_PARENTHESES", String.Format(Resources.ERR_CP_MISMATCHED_PARENTHESES, strMsg)); // Mismatched '(' or ')'
                        
                    case MacroLoadTimeErrors.MismatchedQuotationMarks:
                        throw new CommandProcessorException("ERR_CP_MISMATCHED_QUOTES", String.Format(Resources.ERR_CP_MISMATCHED_QUOTES, strMsg)); // Mismatched quotes or '
                        
                }
                // A zero size with no error, such as an empty or comment-only file, loads nothing
                // and reports nothing.
                return;
            }
            // compression succeeded
        
            /* Multiple macro bodies can reside in the same file.
             * Each body is followed by its NAME line; the bodies are extracted
             * from the end of the compressed text backwards.
             **************************************************************************/		
        
			MACSP_MACRO_HDR idMacro;
            /* get a tag and a block of macro text */
            while (i32IOsize > 0)
            {
                /* get macro name/data of next macro in file */
				ExtractMacroText(theMacroFile, ref i32IOsize, out idMacro, out strMacroName, out u16PrivLevel);

                /* load the macro body */
                ParseMacroText(theMacroFile, strMacroName, idMacro);
        
                // Registered only after ParseMacroText succeeds, so a macro with unbalanced IF or
                // WHILE blocks never enters the list.
                AddMacroToList(strMacroName, u16PrivLevel, idMacro);

                /* remember first macro loaded in the file - chaining execution begins here */
                if (String.Empty == LastMacroName)
                {
                    // Set on the first pass only, which handles the macro appearing last in the
                    // file; MACRO ...,GO runs that one.
                    LastMacroName = strMacroName;
                }
            }
        }

        
        /**************************************************************************/
        /* ParseMacroText()
         * Analyze the line for macro logical constructs and assign an offset
         * to the else part if present. Otherwise the offset indicates the
         * exit point of the true part of if-then-else construct
         * Mismatched constructs throw a CommandProcessorException.
         **************************************************************************/
        private void ParseMacroText(char[] theMacroFile, String strMacroName, MACSP_MACRO_HDR idMacro)
        {
            // Builds the line list for one macro body and fills in jump offsets, using stacks to
            // pair IF/ELSE/ENDIF and WHILE/ENDWHILE. Each pass adds exactly one line, so the
            // running index uiLine always equals the position of the line just added, which
            // GetLine relies on. Unbalanced or misplaced constructs throw.
            Stack<IF_REC> IfStack = new Stack<IF_REC>();
            Stack<WHILE_REC> WhileStack = new Stack<WHILE_REC>();
            IF_REC if_stk = null;
            WHILE_REC while_stk = null;
			
            MACSP_MACRO_HDR pMacroHeader = idMacro;

            int i32Offset = pMacroHeader.Offset1;
			int i32Last = pMacroHeader.Offset2;
            ushort uiLine = 0;
            // Lines are null-terminated runs inside the compressed buffer; the walk stops at the
            // body's end offset or at an empty line.
            while ((i32Offset < i32Last) && (theMacroFile[i32Offset] != 0))
            {
				// The keyword test needs at most 14 characters, clipped at the end of the buffer.
				int i32Len = Math.Min(14, theMacroFile.Length - i32Offset); // 14 is the longest tag length (GENERATE ERROR).
				switch (AnalyzeKeyword(new string(theMacroFile, i32Offset, i32Len)))
                {
                    // The IF line's goto stays 0 until a matching ELSE or ENDIF fills it in.
                    case MacroLogic.If_Statement:
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
                        if_stk = new IF_REC();
                        if_stk.if_stmt = pMacroHeader.GetLine(uiLine);
                        if_stk.elsefound = false;
                        IfStack.Push(if_stk);
                        break;

                    case MacroLogic.Else_Statement:
						if (IfStack.Count == 0)
						{
							if_stk = null;
						}
						else
						{
							if_stk = IfStack.Pop();
						}
                        // An ELSE with no open IF, or a second ELSE for the same IF, throws
                        // ERR_CP_ELSE_WITHOUT_IF.
                        if (if_stk == null)
                        {
                            throw new CommandProcessorException("ERR_CP_ELSE_WITHOUT_IF", String.Format(Resources.ERR_CP_ELSE_WITHOUT_IF, strMacroName)); // "ELSE without IF"
                        }
                        if (if_stk.elsefound)
                        {
                            throw new CommandProcessorException("ERR_CP_ELSE_WITHOUT_IF", String.Format(Resources.ERR_CP_ELSE_WITHOUT_IF, strMacroName)); // "ELSE without IF"
                        }
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
                        if_stk.elsefound = true;
                        if_stk.else_stmt = pMacroHeader.GetLine(uiLine);
                        // A false IF skips past the ELSE line to the first line of the false
                        // branch.
                        if_stk.if_stmt.GotoOffset = (ushort)(uiLine + 1);	// jump to the instruction after the else
                        IfStack.Push(if_stk);
                        break;

                    case MacroLogic.EndIf_Statement:
                        if (IfStack.Count == 0)
                        {
                            throw new CommandProcessorException("ERR_CP_ENDIF_WITHOUT_IF", String.Format(Resources.ERR_CP_ENDIF_WITHOUT_IF, strMacroName)); // "ENDIF without IF"
                        }

                        if_stk = IfStack.Pop();
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
                        // With an ELSE, the ELSE jumps to the ENDIF when the true branch reaches
                        // it; without one, the false IF itself jumps to the ENDIF.
                        if (if_stk.elsefound)
                        {
                            if_stk.else_stmt.GotoOffset = uiLine;
                        }
                        else
                        {
                            if_stk.if_stmt.GotoOffset = uiLine;
                        }
                        break;

                    case MacroLogic.While_Statement:
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
                        while_stk = new WHILE_REC();
                        while_stk.while_stmt = pMacroHeader.GetLine(uiLine);
                        while_stk.uiWhileReturnAddress = uiLine;
                        WhileStack.Push(while_stk);
                        break;

                    case MacroLogic.EndWhile_Statement:

                        if (WhileStack.Count == 0)
                        {
                            throw new CommandProcessorException("ERR_CP_ENDWHILE_WITHOUT_WHILE", String.Format(Resources.ERR_CP_ENDWHILE_WITHOUT_WHILE, strMacroName)); // "ENDWHILE without WHILE"
                        }
                        while_stk = WhileStack.Pop();
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);

                        // ENDWHILE always jumps back to its WHILE so the condition is
                        // re-evaluated.
                        pMacroHeader.GetLine(uiLine).GotoOffset = while_stk.uiWhileReturnAddress;
                        // A false WHILE jumps to the line just after its ENDWHILE.
                        while_stk.while_stmt.GotoOffset = (ushort)(uiLine + 1);
                        break;

					case MacroLogic.On_Error_Statement:
						// The line now reads ON_ERROR ..., matching the registered ON_ERROR
						// command.
						theMacroFile[i32Offset + 2] = '_';  // Replace behind ON with an underscore so that there are no syntax errors on command analysis.
						AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
						break;

					case MacroLogic.Generate_Error_Statment: // this will allow the interpreter to see this as GENERATE_ERROR
						// The line now reads GENERATE_ERROR ..., matching the registered
						// GENERATE_ERROR command.
						theMacroFile[i32Offset + 8] = '_'; // Replace behind GENERATE with an underscore so that there are no syntax errors on command analysis.
						AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
						break;

					case MacroLogic.Non_Control_Statement:
                        AddLineToMacro(theMacroFile, i32Offset, uiLine, pMacroHeader);
                        break;
                }
                /* keep looking */
                uiLine++;
				
                /* skip the body to the end for next search for macro logic text */
                while (theMacroFile[i32Offset] != 0)
				{
					// Moves to the null ending the current line; the increment below steps over it
					// to the start of the next line.
					i32Offset++;
				}
				i32Offset++;    /* step over the terminating null */
            }

            /* return unbalanced constructs if present */
            if (IfStack.Count != 0)   /* IF without END_IF */
            {
                // Checked only after the whole body is read, so an IF or WHILE still open at the
                // end throws with the macro's name.
                throw new CommandProcessorException("ERR_CP_IF_WITHOUT_ENDIF", 
					String.Format(Resources.ERR_CP_IF_WITHOUT_ENDIF, strMacroName)); // in macro "%s" - "IF without ENDIF"
            }

            if (WhileStack.Count != 0)   /* WHILE without END_while */
            {
                throw new CommandProcessorException("ERR_CP_WHILE_WITHOUT_ENDWHILE",
					String.Format(Resources.ERR_CP_WHILE_WITHOUT_ENDWHILE, strMacroName)); // in macro "%s" - "WHILE without ENDWHILE"
            }

            IfStack.Clear();
            WhileStack.Clear();
        }

		/// <summary>
		/// Classifies a line by a case-insensitive prefix. "IF " and "WHILE " need the trailing
		/// space the compressor keeps between words, while ELSE, ENDIF, ENDWHILE and ON ERROR match
		/// on their letters alone. Any line whose first four letters are ELSE counts as ELSE.
		/// </summary>
		private static MacroLogic AnalyzeKeyword(String strText)
		{
			if (String.Compare("IF ", 0, strText, 0, 3, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.If_Statement;
			}
			else if (String.Compare("ELSE", 0, strText, 0, 4, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.Else_Statement;
			}
			else if (String.Compare("ENDIF", 0, strText, 0, 5, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.EndIf_Statement;
			}
			else if (String.Compare("WHILE ", 0, strText, 0, 6, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.While_Statement;
			}
			else if (String.Compare("ENDWHILE", 0, strText, 0, 8, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.EndWhile_Statement;
			}
			else if (String.Compare("ON ERROR", 0, strText, 0, 8, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.On_Error_Statement;
			}
			else if (String.Compare(g_GenerateSpaceError, 0, strText, 0, 14, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return MacroLogic.Generate_Error_Statment;
			}
			else
			{
				return MacroLogic.Non_Control_Statement;
			}
		}

        /* use this for actions */
		private void AddLineToMacro(char[] theMacroFile, int iTextOffset, ushort iLine, MACSP_MACRO_HDR macroHeader)
        {
			// Appends a line record with a zero goto, copies the text up to the next null into it,
			// and records this index as the macro's last line.
			macroHeader.AddLine(new MACSP_LINE());
			macroHeader.GetLine(iLine).GotoOffset = 0;

			StringBuilder strBuilder = new StringBuilder();
			for (int i = iTextOffset; i < theMacroFile.Length; i++) // regular non-control statement copy over.
			{
				if (theMacroFile[i] == '\0')
				{
					break;
				}
				strBuilder.Append(theMacroFile[i]);
			}
			macroHeader.GetLine(iLine).SetLineOfMacroText(strBuilder.ToString());
            macroHeader.SetLastLineOffset(iLine);
        }

		/// <summary>
		/// Finds the last NAME token before the current end, parses that NAME line for the macro
		/// name and privilege level, and describes the body after it as the range from the line
		/// following NAME to the old end. i32IOsize is cut back to the token's position so the next
		/// call sees only the earlier macros.
		/// </summary>
		private void ExtractMacroText(char[] theMacroFile, ref int i32IOsize, out MACSP_MACRO_HDR idMacro, out String strName, out ushort privilegeLevel)
		{
			uint uLine = 0;
			int i32Index = 0;
			int i32Last = i32Index + i32IOsize - 1;
			int i32End = i32Last;

			/* read upward to locate the macro name token following the macro text */
			while (i32Last > i32Index)
			{
                // Scanning backwards, every null passed ends one line after the NAME token,
                // including the NAME line itself.
                if (theMacroFile[i32Last] == (char)MacroLoadTimeTokens.NAME_Statement_Token)
                {
                    break;
                }
                if (theMacroFile[i32Last] == '\0')
                {
                    uLine++;
                }
                i32Last--;
            }

			// Removes the NAME line from the count, leaving the number of body lines. Example: for
			// NAME B / Y=2 at the end, two nulls are passed and one body line remains.
			uLine--;
			if (theMacroFile[i32Last] != (char)MacroLoadTimeTokens.NAME_Statement_Token)
			{
                throw new CommandProcessorException("ERR_CP_MACRO_HAS_NO_NAME", Resources.ERR_CP_MACRO_HAS_NO_NAME);
            }

			// Everything from the NAME token onward belongs to this macro; what lies before it is
			// left for the next call.
			i32IOsize = i32Last - i32Index;
			i32Last++;

			ParseNameLine(theMacroFile, i32Last, out strName, out privilegeLevel);

			/* skip the macro name */
			while (theMacroFile[i32Last] > '\0')
			{
				i32Last++;
			}
			i32Last++;

			/* must be at least 1 line of macro text */
			if (1 > uLine)
			{
				// A NAME line with nothing after it throws ERR_CP_MACRO_HAS_NO_BODY.
				throw new CommandProcessorException("ERR_CP_MACRO_HAS_NO_BODY", Resources.ERR_CP_MACRO_HAS_NO_BODY); // "Macro does not have a body"
			}

			int i32Offset = i32Last;
			while (i32Last <= i32End)
			{
                i32Last++;
			}
			i32Last--;

			// The body's end is the original last index, the final null of the text.
			int i32Offset2 = i32Last;
			idMacro = new MACSP_MACRO_HDR(i32Offset, i32Offset2);
		}

        /**************************************************************************/
        /* mac_ParseNameLine()
		 * theMacroFile is the start of a line of macro text
		 * i32Line is an offset used to dive into the macro text.
         **************************************************************************/
		private void ParseNameLine(char[] theMacroFile, int i32Line, out String strName, out ushort i16Level)
		{
			// Reads the macro name, upper-cased, up to a space, comma or null, then skips spaces
			// and an optional comma. Up to four digits follow as the privilege level. Example:
			// "tune, 200" gives TUNE and 200; "X,12345" gives X and 1234; a name with no digits
			// gets level 0.
			ushort i16;
			short i;

			StringBuilder strBuilder = new StringBuilder();
			while (' ' == theMacroFile[i32Line])
			{
				i32Line++;
			}
			while ((theMacroFile[i32Line] != '\0') && (' ' != theMacroFile[i32Line]) && (',' != theMacroFile[i32Line]))
			{
				strBuilder.Append(Char.ToUpper(theMacroFile[i32Line]));
				i32Line++;
			}
			strName = strBuilder.ToString();
			while (' ' == theMacroFile[i32Line])
			{
				i32Line++;
			}
			if (theMacroFile[i32Line] == ',')
			{
				i32Line++;
			}
			while (' ' == theMacroFile[i32Line])
			{
				i32Line++;
			}

			i16 = 0;
			i = 0;
			while (4 > i && Char.IsDigit(theMacroFile[i32Line]))
			{
				Char cTemp = theMacroFile[i32Line];
				i16 = (ushort)(i16 * 10 + (ushort)(cTemp - '0'));
                i32Line++;
                ++i;
			}

			i16Level = i16;
		}

        /**************************************************************************/
        /* mac_CompressMacroInPlace()
         * in place
         * compress a texts to save virtual memory space
         *    remove space between words or watch quotes or single prime text containing spaces
         *    remove tabs except in quotes
         *    remove CR LF at end of line
         *    remove comments after ! starting macro line
         * return number of characters in the compressed text buffer, or zero on error.
         **************************************************************************/
		int mac_CompressMacroInPlace(ref char[] theMacroText, out MacroLoadTimeErrors macroLoadTimeError, out short i16LineNumber, out string strBadInputStr, bool tokenize)
        {
			// Compresses the text in place, one input line per pass. L1 reads the input and L2
			// writes the output, and L2 never runs ahead of L1, so the shared buffer is safe to
			// rewrite. Each pass drops leading whitespace, blank lines and lines starting with
			// '!', collapses runs of blanks and tabs outside quotes to one space, and cuts the
			// line at '!', CR or LF outside quotes. It also tracks parentheses and quote pairing.
			// Each kept line ends in a null; the result is the compressed length, or 0 on error.
			macroLoadTimeError = MacroLoadTimeErrors.NoError;
			MacroParseStyles nextQuoteExpected = MacroParseStyles.NO_STYLE;
			
			short doubleQuoteCount = 0;
			short parenthesisStack = 0;
			short i16Line = 0;
			bool bInQuotedText = false;
			strBadInputStr = string.Empty;
	
            int L1, L2, i32IOsize;
            int markL2 = 0;
            L1 = 0;
            /* L1 and L2 update pointers into text where
             * L1 is decompressed macro input
             * L2 is compressed macro output */
			
            /* L3 is lower end of buffer with theMacroText,
             * L4 is upper end of buffer,
             * L3 points to the start of the text not L1!! */
			int L3 = 0;
			// L4 is the full buffer length; the text starts at L3, which is always 0 here.
			int L4 = theMacroText.Length;
			int saveL3 = L3;

			L1 = L3;
            L2 = L1;
            while (L1 < L4)
            {
				// markL2 remembers where this output line starts, so an error report can quote it.
				markL2 = L2;
				bool bNewlineConsumed = false;
				bool bCommentLine = false;
				bool bTextFound = false;

				/* skip leading white space up to the first character of the line */
                while (L1 < L4 && !bCommentLine && !bTextFound && macroLoadTimeError == MacroLoadTimeErrors.NoError)
                {
                    // This loop copies one character at a time and removes blanks, tabs, CR and LF
                    // until a text character, a quote or a comment mark is found; leading '(' and
                    // ')' are kept without ending the scan.
                    theMacroText[L2] = theMacroText[L1++];
                    switch (theMacroText[L2])
                    {
                        // A comment mark as the first text character drops the whole line, because
                        // L2 is not advanced.
                        case (char)MacroLoadTimeTokens.Comment:	// then we have an embedded comment and should jump to the next line.
                            bCommentLine = true;
                            break;

                        // A double quote opens STYLE_A quoting, which only another double quote
                        // closes.
                        case (char)MacroLoadTimeTokens.DoubleQuote:	// Start of a double-quoted string
                            nextQuoteExpected = MacroParseStyles.STYLE_A;
                            bInQuotedText = true;
                            doubleQuoteCount++;
                            L2++;
                            bTextFound = true;
                            break;

                        // A backquote opens STYLE_B quoting, which a single quote closes; nesting
                        // is counted in doubleQuoteCount.
                        case (char)MacroLoadTimeTokens.OpeningSingleQuote:	// Start of a backquote string
                            nextQuoteExpected = MacroParseStyles.STYLE_B;
                            bInQuotedText = true;
                            doubleQuoteCount++;
                            L2++;
                            bTextFound = true;
                            break;

                        // A single quote at the start of a line cannot close anything.
                        case (char)MacroLoadTimeTokens.ClosingSingleQuote:	// End of a backquote string with no begin: mismatched quotes.
                            macroLoadTimeError = MacroLoadTimeErrors.MismatchedQuotationMarks;
                            break;

                        case (char)MacroLoadTimeTokens.LeftParenthesis: // handle nested parenthesis.
                            if (!bInQuotedText)
                            {
                                parenthesisStack++;
                            }
                            L2++;
                            break;

                        case (char)MacroLoadTimeTokens.RightParenthesis:
                            if (!bInQuotedText)
                            {
                                if (parenthesisStack == 0)
                                {
                                    macroLoadTimeError = MacroLoadTimeErrors.MismatchedParentheses;
                                    break;
                                }
                                parenthesisStack--;
                            }
                            L2++;
                            break;

                        default:
                            L2++;
                            bTextFound = true;
                            break;

                        case (char)MacroLoadTimeTokens.Tab:
                            break; // Remove tabs. Do not leave a space there.

                        case (char)MacroLoadTimeTokens.Newline:
                            break; // Remove newlines. Do not leave a space there.

                        case (char)MacroLoadTimeTokens.CarriageReturn:
                            break; // Remove CR. Do not leave a space there.

                        case (char)MacroLoadTimeTokens.Blank: 
                            break; // Remove blanks.
                    } /* end-of-switch */
                } /* end-of-while */

                // Leaves the outer loop at once, so the error handling below still sees markL2 for
                // this line.
                if (macroLoadTimeError != MacroLoadTimeErrors.NoError)
                {
                    break;
                }

                if (!bCommentLine)
                {
                    /* this statement checks for character input line macro name header treatment => */
                    if (tokenize)
                    {
                        // baseMark points at the first text character of the line in the input.
                        int baseMark = L1 - 1;
                        if (baseMark + 4 < L4) // baseMark + 4 is the index of the white space after NAME, so it must < L4 to be safe.
                        {
                            char c1 = char.ToUpper(theMacroText[baseMark]);
                            char c2 = char.ToUpper(theMacroText[baseMark + 1]);
                            char c3 = char.ToUpper(theMacroText[baseMark + 2]);
                            char c4 = char.ToUpper(theMacroText[baseMark + 3]);
                            char c5 = theMacroText[baseMark + 4];
                            // Recognizes NAME, in any case, followed by whitespace at the start of
                            // a line.
                            if (c1 == 'N' && c2 == 'A' && c3 == 'M' && c4 == 'E' && Char.IsWhiteSpace(c5))
                            {
                                /* replace the NAME keyword with the name token */
                                baseMark++;
                                // Skips the remaining NAME letters and the whitespace after them
                                // in the input; the output keeps just the one character already
                                // written.
                                L1 = baseMark + 4; // Advance over NAME, skipping over the white space.
                                // The copied 'N' is overwritten with the NAME token, so the output
                                // line is the token followed by the macro name. Example: "NAME
                                // tune, 200" becomes the token followed by "tune, 200".
                                theMacroText[L2-1] = (char)MacroLoadTimeTokens.NAME_Statement_Token;
                            }
                        }
                    }

                    bool bEndOfLine = false;
                    bNewlineConsumed = false;
                    // Copies the rest of the line, stopping at the first line end or comment mark
                    // outside quotes.
                    while (L1 < L4 && !bEndOfLine && macroLoadTimeError == MacroLoadTimeErrors.NoError)
                    {
                        theMacroText[L2] = theMacroText[L1++];
                        switch (theMacroText[L2])
                        {
                            // A double quote toggles quoting only when double-quote style is
                            // expected; a double quote inside backquotes is kept as text.
                            case (char)MacroLoadTimeTokens.DoubleQuote: // Ends a double-quoted string
                                nextQuoteExpected = (nextQuoteExpected == MacroParseStyles.NO_STYLE ? MacroParseStyles.STYLE_A : nextQuoteExpected);     // no opening quote?! - assume this is it
                                if (nextQuoteExpected == MacroParseStyles.STYLE_A)     // matching type of quote to begin and end
                                {
                                    bInQuotedText = !bInQuotedText;
                                    if (bInQuotedText)
                                    {
                                        doubleQuoteCount++;	// tally up quotes to identify mismatch at end of line.
                                    }
                                    else
                                    {
                                        doubleQuoteCount--;
                                        nextQuoteExpected = MacroParseStyles.NO_STYLE;    	/* no new quotes expected */
                                    }
                                }
                                L2++;
                                break;

                            // A backquote inside STYLE_B quoting nests one level deeper.
                            case (char)MacroLoadTimeTokens.OpeningSingleQuote: // begin a backquoted string
                                nextQuoteExpected = (nextQuoteExpected == MacroParseStyles.NO_STYLE ? MacroParseStyles.STYLE_B : nextQuoteExpected);     // no opening quote?! - assume this is it
                                if (nextQuoteExpected == MacroParseStyles.STYLE_B)     // matching type of quote to begin and end
                                {
                                    /* more text added */
                                    doubleQuoteCount++;
                                    bInQuotedText = true;
                                }
                                L2++;
                                break;

                            // A closing quote ends STYLE_B only when the nesting count returns to
                            // zero. Example: `a`b'c' closes at the second quote.
                            case (char)MacroLoadTimeTokens.ClosingSingleQuote:	// end a backquoted string.
                                if (nextQuoteExpected == MacroParseStyles.NO_STYLE)
                                {
                                    // no opening quote?!
                                    macroLoadTimeError = MacroLoadTimeErrors.MismatchedQuotationMarks;
                                    break;
                                }
                                if (nextQuoteExpected == MacroParseStyles.STYLE_B)
                                { /* matching type of quote to begin and end */
                                    doubleQuoteCount--;
                                    if (doubleQuoteCount == 0)
                                    {
                                        bInQuotedText = false;
                                        nextQuoteExpected = MacroParseStyles.NO_STYLE;      /* no new quotes expected */
                                    }
                                }
                                L2++;
                                break;

                            // Inside quotes, line ends and '!' are kept as text, so a quoted
                            // string can span lines.
                            case (char)MacroLoadTimeTokens.Newline: // so we are at the end of a line.
                            case (char)MacroLoadTimeTokens.CarriageReturn:
                            case (char)MacroLoadTimeTokens.Comment: // so we are at the end of a comment line
                                if (bInQuotedText)   /* must be within a string, keep and no reset input */
                                {
                                    L2++;
                                }
                                else
                                {
                                    // Records whether the LF has been consumed here, so the
                                    // skip-to-end-of-line step below does not pass the next line's
                                    // LF.
                                    bNewlineConsumed = theMacroText[L2] == '\n'; // a LF-only line end is already passed
                                    /* skip this char if the prev char already a space on output */
                                    if (theMacroText[L2 - 1] == ' ')
                                    {
                                        L2--;
                                        /* no need to put previous space to output */
                                    }
                                    bEndOfLine = true;
                                }
                                break;

                            // Outside quotes a run of blanks and tabs becomes one space; a space
                            // is written only when the previous output character is not already a
                            // space.
                            case (char)MacroLoadTimeTokens.Blank: 	// replace 32 and 9, with 32.
                            case (char)MacroLoadTimeTokens.Tab:
                                if (bInQuotedText)   /* must be within a string, keep and no reset input */
                                {
                                    L2++;
                                }
                                else if (theMacroText[L2 - 1] != ' ')
                                {
                                    theMacroText[L2] = ' ';   // always reset input pointer
                                    L2++;
                                }
                                break;

                            case (char)MacroLoadTimeTokens.LeftParenthesis: // handle nested parenthesis.
                                if (!bInQuotedText)
                                {
                                    parenthesisStack++;
                                }
                                L2++;
                                break;

                            case (char)MacroLoadTimeTokens.RightParenthesis:
                                if (!bInQuotedText)
                                {
                                    if (parenthesisStack == 0)
                                    {
                                        macroLoadTimeError = MacroLoadTimeErrors.MismatchedParentheses;
                                        break;
                                    }
                                    parenthesisStack--;
                                }
                                L2++;
                                break;

                            default:
                                L2++;
                                break;
                        } /* end-of-switch */
                    } /* end-of-while */

                    if (macroLoadTimeError != MacroLoadTimeErrors.NoError)
                    {
                        break;
                    }

                    /* at the end of one line */
                    i16Line++;

                    /* add a null to the output text */
                    theMacroText[L2++] = '\0';
                    // A line that ends while a quote is still open is a quotation mismatch.
                    if (nextQuoteExpected != MacroParseStyles.NO_STYLE)
                    { /* still expect more quotation marks */
                        macroLoadTimeError = MacroLoadTimeErrors.MismatchedQuotationMarks;
                        break;
                    }
                }

                /* scan to end of line */
				while (L1 < L4 && !bNewlineConsumed && theMacroText[L1] != '\n')
                {
                    // Skips the unread rest of a line ended by CR or '!', up to its LF.
                    L1++;
                }
                /* step over the eol */
                if (!bNewlineConsumed) L1++;

                /* there can be \r or \n at end of line */
                if (L1 < L4)
                {
                    // Steps over a second line-end character, such as the LF after a CR.
                    if (theMacroText[L1] == '\n' || theMacroText[L1] == '\r')
                    {
                        L1++;
                    }
                }

                /* special case for readability */
                if ((!tokenize) && (L2 != saveL3 && theMacroText[L2 - 1] == 0)) // don't bother if L2 has not advanced.
                {
					// Used only when tokenize is false: the null is turned back into CR and an LF
					// is added, giving readable text instead of null-separated lines.
					theMacroText[L2 - 1] = '\r'; // carriage return and line feed
					if (L2 < L4)
					{
						theMacroText[L2++] = '\n';
					}
                }
            } /* end-of-while */

            i16LineNumber = i16Line;

            if (macroLoadTimeError != MacroLoadTimeErrors.NoError)
            {
                /* return abnormal area and error code(s) */
                L2++;
                // Terminates the failing line so LineInTheMacro can quote it from markL2.
                theMacroText[L2++] = '\0';
                strBadInputStr = LineInTheMacro(theMacroText, markL2);
                i32IOsize = 0;  // indicating an error.
                return (i32IOsize);
            }

            /* stuff the last parameters for return */
			i32IOsize = L2 - saveL3;
            // The size counts every output character, nulls and NAME tokens included, and
            // ExtractMacroText treats it as the text's length.
            return i32IOsize;
        }

		/// <summary>
		/// Copies characters from the start index up to the first CR, LF or null, or the end of the
		/// buffer.
		/// </summary>
		String LineInTheMacro(char[] theMacroFile, int i32StartIndex)
		{
			StringBuilder strBuilder = new StringBuilder();
			while (i32StartIndex < theMacroFile.Length)
			{
				char c = theMacroFile[i32StartIndex];
				if ('\r' == c || '\n' == c || c == '\0')
					break;
				strBuilder.Append(theMacroFile[i32StartIndex++]);
			}
			return strBuilder.ToString();
		}



		/**************************************************************************/
        /* AddMacroToList()
         *
         * Given the reference macro data currently held in theMacroFile to the macro list
         *  with:
         *      strName (assumed to be in uppercase)
         **************************************************************************/
        private void AddMacroToList(String strName, ushort PrivLevel, MACSP_MACRO_HDR idMacro)
        {
			// The name must start with a letter or '_'. A macro of the same name is replaced
			// unless it is on the macro stack, where redefining it throws ERR_CP_MACRO_IN_USE.
			String strTemp = strName.ToUpper();
			if (strName.Length == 0 || (char.IsLetter(strName, 0) == false && strName[0] != '_'))
			{
				throw new CommandProcessorException("ERR_CP_BAD_MACRO_NAME", Resources.ERR_CP_BAD_MACRO_NAME);
			}

			CP_MACRO x;
            if (m_MacroList.TryGetValue(strTemp, out x))
            {
                if (m_MacStack.IsMacroOnStack(x.idMacro))
                {
                    throw new CommandProcessorException("ERR_CP_MACRO_IN_USE", 
                        String.Format(Resources.ERR_CP_MACRO_IN_USE, x.name)); //"%s macro already defined on the stack"
                }
            }

            //******Add new macro
            x = new CP_MACRO();
            x.name = strTemp;
            x.idMacro = idMacro;
            x.PrivLevel = PrivLevel;
            x.sTagCount = 0;
            // Assigning by key replaces any existing macro with this name.
            m_MacroList[x.name] = x;
        }

        /*******************************************************************/
        /* cp_command_on_error() -
         * The ON ERROR command has been pre-edited to have an underscore at index 2
         * to eliminate problems on command analysis, so the CP recognizes it as ON_ERROR.
		 *
		 * Remember the current macro line offset for continuing 
		 * execution of the macro in the event of a macro run-time error.
         *******************************************************************/
        public static void cp_command_on_error(CCpClient cpClient, String strCommandLine)
        {
            // Records the current macro line, the ON ERROR line itself, in the top activation
            // record. When an error reaches this macro, FillFromOnerrorBuffer reads that line
            // again and runs the text after ON_ERROR as the handler.
            CommandProcessor cp = cpClient.CP;

            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", String.Format(Resources.ERR_CP_MACRO_ONLY, "ON_ERROR")); // "This Command is valid only in local macro mode".
            }

			ushort i16Offset = cp.m_MacStack.GetCurrentLineOffset();
			/* remember the offset to the top of the current macro statement */
            cp.m_MacStack.SetOnErrorOffset(i16Offset);
        }

        /*******************************************************************/
        /* cp_command_remove(pszInputLine)
         *   pszInputLine       input user line as a string, aka strCommandLine
         *******************************************************************/
        public static void cp_command_remove(CCpClient cpClient, String strCommandLine)
        {
            // Removes each listed name, separated by commas or just spaces, as a macro when one of
            // that name is loaded and as a variable otherwise. Names are upper-cased for the macro
            // lookup.
            String strExpr, strResult;
			
            Parse clientLocalParser = new Parse(cpClient);
			CommandProcessor cp = cpClient.CP;

            clientLocalParser.SetInputLine(strCommandLine);
            clientLocalParser.GetToken();
            clientLocalParser.Advance();           /* jump over remove */

            clientLocalParser.GetToken();
            // REMOVE with nothing after it does nothing.
            if (clientLocalParser.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
            {
				return;
            }
            /***********************************
             * use this to obtain multiple variables names seperated by comma like REMOVE X, Y, Z
             ***********************************/
            while (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
            {
                if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_STRING)
                {
                    throw new CommandProcessorException("ERR_CP_MUST_GIVE_NAME", Resources.ERR_CP_MUST_GIVE_NAME);
                }

                strExpr = clientLocalParser.CurrTokStringValue();

                /* advance pointer to refer to remainder of list */
                clientLocalParser.Advance();

                /* skip over the comma */
                clientLocalParser.GetToken();
                // The comma is optional; when the next token is another name, the loop treats it
                // as the next item.
                if (clientLocalParser.CurrTokenType() == (ushort)TokenType.TOKEN_COMMA)
                {
                    clientLocalParser.Advance();
                    clientLocalParser.GetToken();  /* grab next token code */
                }

                /* Allow REMOVE <macroname> to remove macros. */
                strExpr = strExpr.ToUpper();
                CP_MACRO x;
                if (cp.m_MacroList.TryGetValue(strExpr, out x))
                {
                    MACSP_MACRO_HDR topMacro = cp.m_MacStack.GetTopMacro();
                    // Removing the macro now running pops its activation record first, which ends
                    // it.
                    if (x.idMacro == topMacro)
                    {
                        strResult = String.Format(Resources.IDS_CP_REMMACRO, strExpr);
                        cp.PutMsg(CPMessageType.MT_INFO, strResult); // remove macro: %s

                        /* it is being executed. abort */
                        cp.m_MacStack.Pop(cp.m_GlobalEcho);

                        cp.m_MacroList.Remove(strExpr);
                    }
                    else if (cp.m_MacStack.IsMacroOnStack(x.idMacro))
                    {
                        // A macro deeper in the call chain cannot be removed while callers still
                        // use it.
                        throw new CommandProcessorException("ERR_CP_MACRO_IN_USE", String.Format(Resources.ERR_CP_MACRO_IN_USE, strExpr)); // "%s macro already defined on the stack"
                    }
                    else
                    {
                        cp.m_MacroList.Remove(strExpr);
                        strResult = String.Format(Resources.IDS_CP_REMMACRO, strExpr);
                        cp.PutMsg(CPMessageType.MT_INFO, strResult); // remove macro: %s
                    }
                }
                else // remove regular variables
                {
                    // Names starting with '_' are reserved while m_iVarLock is zero or above.
                    if (strExpr[0] == '_' && cp.m_iVarLock >= 0)
                    {
                        throw new CommandProcessorException("ERR_CP_RESERVED_VAR_NAME",
                                 String.Format(Resources.ERR_CP_RESERVED_VAR_NAME, strExpr)); // "Reserved variables cannot be removed: %s", 
                    }
                    // An unknown name is reported as information, not raised as an error, so the
                    // remaining names are still processed.
                    if (!cp.DelVariable(strExpr))
                    {
                        strResult = String.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, strExpr);
						cp.PutMsg(CPMessageType.MT_INFO, strResult); // undefined symbol: %s
                    }
                    else
                    {
						strResult = String.Format(Resources.IDS_CP_REMVARIABLE, strExpr);
                        cp.PutMsg(CPMessageType.MT_INFO, strResult); // remove variable: %s
                    }
                }

            }
        }

        /*******************************************************************/
        /* cp_command_return()  */
        /*  more than one level is, of course, allowed. */
        /*******************************************************************/
        public static void cp_command_return(CCpClient cpClient, String strCommandLine)
        {
            // Ends the running macro by popping its activation record, so the caller's macro, if
            // any, continues. Anything after RETURN is daisy-chained and runs as the next line in
            // the caller's context. Example: RETURN SHOWRESULT runs SHOWRESULT after the pop.
            Parse clientLocalParser = new Parse(cpClient);
			CommandProcessor cp = cpClient.CP;

            clientLocalParser.SetInputLine(strCommandLine);
            clientLocalParser.GetToken();
            clientLocalParser.Advance();          /* skip over the "return" */

            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", String.Format(Resources.ERR_CP_MACRO_ONLY, "RETURN")); // "RETURN only valid in a macro"
            }
                      
			// The pop happens before the daisy chain is read, so the returned command sees the
			// caller's locals.
			cp.m_MacStack.Pop(cp.m_GlobalEcho);    // now the top macro may still be executable.
            cp.m_EraseMsgLine = false;
			
            /* look for return expression */
            clientLocalParser.GetToken();
            if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
            {
                String strRunnableCommand = clientLocalParser.GetInputLine();
				cp.DaisyChainCommand(strRunnableCommand);
            }
            // we are done.
        }
        /*******************************************************************/
        /* cp_command_while() */
        /*******************************************************************/
        public static void cp_command_while(CCpClient cpClient, String strCommandLine)
        {
            // Evaluates the condition after WHILE, accepts an optional DO, and then requires the
            // end of the line. A zero result jumps to the line after the matching ENDWHILE.
            Double dValue;
            Parse clientLocalParser = new Parse(cpClient);
			CommandProcessor cp = cpClient.CP;

            clientLocalParser.SetInputLine(strCommandLine);
            clientLocalParser.GetToken();
            clientLocalParser.Advance();          /* skip over the while tag */

            if (! cpClient.CP.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", String.Format(Resources.ERR_CP_MACRO_ONLY, "WHILE")); // "You can only use WHILE in a macro.")
            }

            /* keep the while there always. */
            /* get expression result */
            clientLocalParser.ScalarExprAnalyze(out dValue);

            /* check for syntax errors now. */
            clientLocalParser.GetToken();

			bool bSyntaxError = false;
			// Same syntax check as IF, with DO in place of THEN.
			if (clientLocalParser.CurrTokenType() == (ushort)TokenType.TOKEN_STRING)
			{
				if (String.Compare(clientLocalParser.CurrTokStringValue(), "DO", System.StringComparison.OrdinalIgnoreCase) != 0)
				{
					bSyntaxError = true;
				}
				if (!bSyntaxError)
				{
					clientLocalParser.Advance();

					clientLocalParser.GetToken();
					if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
					{
						bSyntaxError = true;
					}
				}
			}
			else
			{
				if (clientLocalParser.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
				{
					bSyntaxError = true;
				}
			}

			if (bSyntaxError)
			{
				string strInputText = clientLocalParser.GetInputLine();
				throw new CommandProcessorException("ERR_CP_UNEXPECTED_CHARS",
                    String.Format(Resources.ERR_CP_UNEXPECTED_CHARS, strInputText)); //Unexpected characters: %s"), strInputText);
			}

            /* if the result false - we go to the endwhile command() */
            if (dValue == 0.0)   /* failed */
            {
				// Only exactly zero ends the loop; ENDWHILE always returns here, so the condition
				// is re-evaluated on each pass.
				cp.UseGotoOffset();
            }

            /* Clear the lingering error message caused by the command line 
            // not immediately below or above this line.  If we don't clear this,
            // a bogus error message remains on the screen -
            // e.g., ERR_CP_UNDEF_CMD_MACRO after a if was not true.
            // The overall effect is to not pollute the screen with spurious errors.*/
            cp.m_EraseMsgLine = false;
		}

		/// <summary>
		/// Derives the AES key from a SHA-512 hash of the password's characters. Convert.ToByte
		/// throws OverflowException for any character above 255, and the key bytes are taken from
		/// the start of the hash.
		/// </summary>
		static byte[] CreateKey(string strPassword)
        {
            byte[] key = new byte[32];

            char[] chars;
            chars = strPassword.ToCharArray();

            /* create a key from password */
            byte[] arr1 = new byte[chars.GetUpperBound(0)];
            int i;
            int upper = chars.GetUpperBound(0);
            for (i = 0; i < upper; i++)
            {
                arr1[i] = Convert.ToByte(chars[i]);
            }

            // Both CreateKey and CreateIV hash the same bytes, so one password always yields the
            // same key and IV pair.
            SHA512CryptoServiceProvider myHash = new SHA512CryptoServiceProvider();
            byte[] md5Res = myHash.ComputeHash(arr1);
            for (i = 0; i < 31; i++)
            {
                key[i] = md5Res[i];
            }

            return key;
        }

        /// <summary>
        /// Builds the 16-byte IV for the same password.
        /// </summary>
        static byte[] CreateIV(string strPassword)
        {
            byte[] key = new byte[16];

            char[] chars;
            chars = strPassword.ToCharArray();

            /* create a key from password */
            byte[] arr1 = new byte[chars.GetUpperBound(0)];
            int i;
            int upper = chars.GetUpperBound(0);
            for (i = 0; i < upper; i++)
            {
                arr1[i] = Convert.ToByte(chars[i]);
            }

            SHA512CryptoServiceProvider myHash = new SHA512CryptoServiceProvider();
            byte[] md5Res = myHash.ComputeHash(arr1);

            /* use high bits for initialization vector */
            for (i = 32; i <= 47; i++)
            {
                // The IV uses hash bytes 32 to 47, which the key does not use.
                key[i - 32] = md5Res[i];
            }

            return key;
        }

        /// <summary>
        /// Encrypts the macro file to "&lt;name&gt;.encrypt" next to it, then deletes the original
        /// and moves the encrypted file into its place. Example: TUNE.mac is written as
        /// TUNE.mac.encrypt and then renamed back to TUNE.mac.
        /// </summary>
        public static void mac_ScrambleMacro(string macroFileName, string password)
        {
            /* create key from password string */
            byte[] arrEncryptionKey = CreateKey(password);
            byte[] arrInitializationVector = CreateIV(password);

            /* encrypt the macro file */
            string strCryptoFile = Path.ChangeExtension(macroFileName, ".mac.encrypt");
            // The header and the encoded password are written before the encrypted body, so the
            // file is recognized and can be decrypted without the password being supplied.
            EncryptOrDecryptFile(macroFileName, strCryptoFile, arrEncryptionKey, arrInitializationVector, CryptoAction.ActionEncrypt, password);

            /* replace the original file with the encrypted one */
            File.Delete(macroFileName);
            File.Move(strCryptoFile, macroFileName);
        }

        /* decrypt content from strFileName into ".mac.unencrypt" file
         * assumes file name in .mac format and does not check validity of file extensions
         * after decryption, the new file will have same name and folder but extension .mac.unencrypt */
        public static string mac_UnScrambleMacro(string strFileName, string strPassword)
        {
            // Decrypts into "<name>.unencrypt". With a null password, the key comes from the
            // password stored in the file and the decrypted copy is left for the caller. With a
            // password, it must match the stored one, and the decrypted file then replaces the
            // original.
            byte[] arrEncryptionKey = null, arrInitializationVector = null;

            /* create key from password string */
            if (strPassword != null)
            {
                arrEncryptionKey = CreateKey(strPassword);
                arrInitializationVector = CreateIV(strPassword);
            }


            string strUnencryptFile = Path.ChangeExtension(strFileName, ".mac.unencrypt");

            /* decrypt input file into output file */
            EncryptOrDecryptFile(strFileName, strUnencryptFile, arrEncryptionKey, arrInitializationVector, CryptoAction.ActionDecrypt, strPassword);

            // After this move the returned path names no file; the plain text is now at
            // strFileName.
            if (strPassword != null)
            {
                File.Delete(strFileName);
                File.Move(strUnencryptFile, strFileName);
            }

            return strUnencryptFile;
        }

        /// <summary>
        /// Processes the file layout: the UTF-8 header string, a 4-byte length, the encoded
        /// password of that length, then the AES body. Encryption writes the header and password to
        /// the output before the body; decryption reads them from the input, leaving the input
        /// positioned at the body. The AES body is then streamed through 4K blocks.
        /// </summary>
        private static void EncryptOrDecryptFile(string strInputFile, string strOutputFile, byte[] bytKey, byte[] bytIV, CryptoAction Direction, string strPassword)
        {
			FileStream fsInput = new FileStream(strInputFile, FileMode.Open, FileAccess.Read);
			FileStream fsOutput = new FileStream(strOutputFile, FileMode.OpenOrCreate, FileAccess.Write);
			// Truncates an existing output file so no stale bytes remain after the new content.
			fsOutput.SetLength(0);

			int i32NumVersionBytesProcessed = 0;

			/* When encrypting, we will write the header to the output stream.
			 * On decryption, we will verify that the header has the proper info. */
			FileStream fileStreamForCryptoOperation = (CryptoAction.ActionEncrypt == Direction) ? fsOutput : fsInput;
			// The header and password go to the output when encrypting and come from the input
			// when decrypting.
			CryptoStream cryptoFileStream = null;
			bool bResult = true;
			try
			{
				// A missing or wrong header on decryption throws ERR_ENCRYPTED_MACRO_FILE_CORRUPT,
				// and the finally block deletes the empty output.
				if (!ProcessMacroCryptoHeader(fileStreamForCryptoOperation, Direction, out i32NumVersionBytesProcessed))
				{
					bResult = false;
					throw new CommandProcessorException("ERR_ENCRYPTED_MACRO_FILE_CORRUPT", String.Format(Resources.ERR_ENCRYPTED_MACRO_FILE_CORRUPT, strInputFile)); // The macro file appears to be corrupted. The file is named: {0}
				}

				int i32NumPasswordBytesProcessed = 0;
				string strPasswordStoredInFile;
				// A password that differs from the stored one throws
				// ERR_CP_PASSWORD_NOT_CONFIRMED, and the output is deleted.
				if (!ProcessPassword(strPassword, Direction, fileStreamForCryptoOperation, out i32NumPasswordBytesProcessed, out strPasswordStoredInFile))
				{
					bResult = false;
					throw new CommandProcessorException("ERR_CP_PASSWORD_NOT_CONFIRMED", Resources.ERR_CP_PASSWORD_NOT_CONFIRMED);
				}

				// 4K buffers
				byte[] byteBuffer = new byte[4096];
				// calculate the starting position in the file
				// When encrypting, the version and password bytes that have been written already will be before this cursor, 
				// when decrypting, the version and password bytes will have been read already and will be before this cursor. 
				int i32FileIndexRead = (CryptoAction.ActionEncrypt == Direction) ? 0 : i32NumVersionBytesProcessed + i32NumPasswordBytesProcessed;
				// On decryption the counter starts at the header and password length already read,
				// so it reaches the file length exactly when the body has been streamed.
				long i32FileLength = fsInput.Length;
				int i32NumBytesRead = 0;
				/* creating an AES crypto service provider to feed the crypto stream */
				AesCryptoServiceProvider aesCSP = new AesCryptoServiceProvider();

				/* setting up the crypto stream based on the desired operation */
				switch (Direction)
				{
					case CryptoAction.ActionEncrypt:
						cryptoFileStream = new CryptoStream(fsOutput, aesCSP.CreateEncryptor(bytKey, bytIV), CryptoStreamMode.Write);
						break;
					case CryptoAction.ActionDecrypt:
						// With no password given, the key is rebuilt from the password stored in
						// the file.
						if (bytKey == null)
						{
							bytKey = CreateKey(strPasswordStoredInFile);
							bytIV = CreateIV(strPasswordStoredInFile);
						}
						cryptoFileStream = new CryptoStream(fsOutput, aesCSP.CreateDecryptor(bytKey, bytIV), CryptoStreamMode.Write);
						break;
				}

				/* write the input file inside the crypto stream and output it to the output file*/
				while (i32FileIndexRead < i32FileLength)
				{ /* read the input file by blocks*/
					// Reads continue from the input's current position, which on decryption is
					// just past the header and password.
					i32NumBytesRead = fsInput.Read(byteBuffer, 0, byteBuffer.Length);
					cryptoFileStream.Write(byteBuffer, 0, i32NumBytesRead);
					i32FileIndexRead = i32FileIndexRead + i32NumBytesRead;
				}

			}
			finally
			{
				bool bThrowCPException = false;
				if (cryptoFileStream != null)
				{
					try
					{
						// Closing flushes the final block. A wrong key usually surfaces here as a
						// CryptographicException, which becomes ERR_CP_PASSWORD_NOT_CONFIRMED
						// after the files are closed.
						cryptoFileStream.Close();
						cryptoFileStream = null;
					}
					catch (CryptographicException)
					{
						bThrowCPException = true;
					}
				}

				if (fsInput != null)
				{
					fsInput.Close();
					fsInput = null;
				}

				if (fsOutput != null)
				{
					fsOutput.Close();
					fsOutput = null;

					/* Remove empty file if we got the password bad. */
					if (!bResult)
					{
						// Deletes the partial output only when header or password processing
						// failed.
						File.Delete(strOutputFile);
					}
				}
				if (bThrowCPException)
				{
					throw new CommandProcessorException("ERR_CP_PASSWORD_NOT_CONFIRMED", Resources.ERR_CP_PASSWORD_NOT_CONFIRMED);
				}
			}
		}

        /// <summary>
        /// When encrypting, writes a 4-byte length in machine byte order, followed by the UTF-8
        /// bytes of the DES-encoded password. When decrypting, reads them back, decodes the stored
        /// password and accepts either a null caller password or an exact match. Returns the bytes
        /// processed so the body read can start after them.
        /// </summary>
        private static bool ProcessPassword(string strPassword, CryptoAction encryptDirection, FileStream fileStreamToBeProcessed, out int i32NumPasswordBytesProcessed, out string strPasswordStoredInFile)
        {
            PasswordEncoder pwEncoder = new PasswordEncoder();
            i32NumPasswordBytesProcessed = 0;
            strPasswordStoredInFile = null;

            if (CryptoAction.ActionEncrypt == encryptDirection)
            {
                // The password is stored in encoded form, not in plain text.
                byte[] byteBuffer = StrToByteArray(pwEncoder.EncryptWithByteArray(strPassword));

                /* save it to the file as this one was used to crypt the file. */
                int i32NumPasswordBytesToProcess = byteBuffer.Length;
                byte[] arrLengthBuffer = BitConverter.GetBytes(i32NumPasswordBytesToProcess);
				try
				{
					fileStreamToBeProcessed.Write(arrLengthBuffer, 0, arrLengthBuffer.Length);
					fileStreamToBeProcessed.Write(byteBuffer, 0, i32NumPasswordBytesToProcess);
				}
				catch (IOException)
				{
					return false;
				}
                i32NumPasswordBytesProcessed = arrLengthBuffer.Length + i32NumPasswordBytesToProcess;
                return true;
            }

            {
                byte[] byteBuffer;
                int i32ProcessedSize = 4;
                byte[] byteLengthBuffer = new byte[i32ProcessedSize];
                /* read the length of the password */
				int i32CurrentSize = 0;
				int i32LengthBufferSize = 0;
				try
				{
					i32LengthBufferSize = fileStreamToBeProcessed.Read(byteLengthBuffer, 0, i32ProcessedSize);
					// The length prefix comes from the file, and the password buffer is allocated
					// with that size.
					int i32NumToReadNow = BitConverter.ToInt32(byteLengthBuffer, 0);
					byteBuffer = new byte[i32NumToReadNow];
					i32CurrentSize = fileStreamToBeProcessed.Read(byteBuffer, 0, i32NumToReadNow);
				}
				catch (IOException)
				{
					return false;
				}
                i32NumPasswordBytesProcessed = i32LengthBufferSize + i32CurrentSize;
				string strEncryptedPassword = ByteArrayToStr(byteBuffer);
                string strStoredPassword = pwEncoder.DecryptWithByteArray(strEncryptedPassword);
                strPasswordStoredInFile = strStoredPassword;

                /* return success */
                bool bReturn;
                // A null password means the caller trusts the stored one, which is the path
                // mac_LoadProtectedMacro takes.
                if (strPassword == null)
                {
                    bReturn = true;
                }
                else
                {
                    bReturn = (string.Compare(strPassword, strStoredPassword) == 0);
                }
                return bReturn;
            }

        }

        /// <summary>
        /// Writes the header string when encrypting; when decrypting, reads exactly as many bytes
        /// as the header string has characters and compares them with it. A short read, an
        /// IOException or a mismatch returns false.
        /// </summary>
        private static bool ProcessMacroCryptoHeader(FileStream fileStreamForCryptoOperation, CryptoAction Direction, out int i32NumHeaderBytesProcessed)
        {
            byte[] byteBuffer;
            string normalizedVersionString = Resources.IDS_CP_MACRO_PROTECTED_HEADER;
            int normalizedVersionStringLength = normalizedVersionString.Length;

            // On encryption this is the header's character count, which matches its byte count
            // only for single-byte text.
            i32NumHeaderBytesProcessed = normalizedVersionString.Length;
            if (Direction == CryptoAction.ActionEncrypt)
            {
                byteBuffer = StrToByteArray(normalizedVersionString);
				try
				{
					fileStreamForCryptoOperation.Write(byteBuffer, 0, byteBuffer.Length);
				}
				catch (IOException)
				{
					return false;
				}
				return true;
            }

            if (Direction == CryptoAction.ActionDecrypt)
            {
                /* prepare to read version number */
                byteBuffer = new byte[normalizedVersionStringLength];
				try
				{
					i32NumHeaderBytesProcessed = fileStreamForCryptoOperation.Read(byteBuffer, 0, normalizedVersionStringLength);
					if (i32NumHeaderBytesProcessed != normalizedVersionStringLength)
					{
						return false;
					}
				}
				catch (IOException)
				{
					return false;
				}

                /* check the version code is valid */
                return CheckSignature(normalizedVersionString, byteBuffer);
            }

            return false;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and compares them with the expected header using
        /// string.Compare.
        /// </summary>
        private static bool CheckSignature(String signature, Byte[] byteBuffer)
        {
			string strByteBuffer = ByteArrayToStr(byteBuffer);
            return (string.Compare(signature, strByteBuffer) == 0);
        }

		/// <summary>
		/// ByteArrayToStr and StrToByteArray are the UTF-8 pair used for both the header and the
		/// encoded password.
		/// </summary>
		static string ByteArrayToStr(byte[] byteArray)
		{
			return new UTF8Encoding().GetString(byteArray);
		}

		static byte[] StrToByteArray(string str)
		{
			return new UTF8Encoding().GetBytes(str);
		}

        /* returns whether or not the macro file read in is protected */
        internal bool mac_IsProtected(char[] charArrayMacroFileReadIn)
        {
            // True when the text read from the file begins with the protected-file header; null
            // input, or text shorter than the header, is not protected.
            if (charArrayMacroFileReadIn == null)
            {
                return false;
            }

            string witness = new string(charArrayMacroFileReadIn);

            string strVersionControl = Resources.IDS_CP_MACRO_PROTECTED_HEADER;
            int versionStrLen = strVersionControl.Length;

            if (versionStrLen > witness.Length)
            {
                return false;
            }

            string strSig;
            strSig = witness.Substring(0, versionStrLen);
            if (String.Compare(strVersionControl, strSig) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decrypts the file with its stored password into a temporary .unencrypt file, reads it,
        /// and deletes the temporary file in finally, whether or not the read succeeded.
        /// </summary>
        internal void mac_LoadProtectedMacro(String strMacroFileName, out char[] bytesRead)
        {
            /* Decrypt the macro file */
            /* On successful decryption, the file will have an extension .mac.unencrypt and will be in the same folder
                * If unsuccessful, the function should have deleted the unencrypted file and thrown a
                * CommandProcessorException */
            String strUnencryptFile = mac_UnScrambleMacro(strMacroFileName, null);
			try
            {
                /* Read the unencrypted macro file back in */
                mac_ReadFile(strUnencryptFile, out bytesRead);
            }
            catch (FileNotFoundException)
            {
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(Resources.SYSERR_OPENFILE_FAILED, strUnencryptFile));
            }
			finally
			{
				/* we need to clean up the unencrypted file */
				if (!string.IsNullOrEmpty(strUnencryptFile))
				{
					File.Delete(strUnencryptFile);
				}
			}
        }

		///<param name="strMacroFileName">the fully qualified path to the file to read.</param> 
        ///<param name="theMacroFile">the characters read from the file.</param> 
		private bool mac_ReadFile(String strMacroFileName, out char[] theMacroFile)
        {
			// Reads the whole file into a character array sized by the file's byte length, opened
			// with read sharing.
			theMacroFile = null;

			// A missing file throws SYSERR_OPENFILE_FAILED naming it.
			if (!File.Exists(strMacroFileName))
			{
                throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", String.Format(Resources.SYSERR_OPENFILE_FAILED, strMacroFileName));
			}

			FileStream fs;
			if ((fs = new FileStream(strMacroFileName, FileMode.Open, FileAccess.Read, FileShare.Read)) != null)
			{
				using (StreamReader sr = new StreamReader(fs))
				{
					theMacroFile = new char[fs.Length];
					sr.ReadBlock(theMacroFile, 0, (int)fs.Length);
				}
			}

            return true;
        }

        #region ==========================Construction and teardown=====================================
		/// <summary>
		/// The three constructors differ only in which host window, if any, they keep before
		/// CommonConstruction; i32Dummy is not used.
		/// </summary>
		public CommandProcessor(object oAssociatedWithCP)
		{
			CommonConstruction(oAssociatedWithCP);
		}

		public CommandProcessor(Form clientMainWindow, object oAssociatedWithCP)
		{
			ClientMainWindow = clientMainWindow;
			CommonConstruction(oAssociatedWithCP);
		}

		public CommandProcessor(Window clientMainWindow, object oAssociatedWithCP, int i32Dummy)
		{
			ClientMainWPFWindow = clientMainWindow;
			CommonConstruction(oAssociatedWithCP);
		}

		/// <summary>
		/// Builds every table, creates the core client, symbol table and macro stack, subscribes
		/// the interrupt handler, and calls Initialize last, because Initialize registers commands
		/// and sets variables through these objects.
		/// </summary>
		private void CommonConstruction(object oAssociatedWithCP)
		{
			m_unOpTable = new List<OBJ_UNOPTABLEENTRY>(OBJ_NUMUNOPS);
			m_binOpTable = new List<OBJ_BINOPTABLEENTRY>(OBJ_NUMBINOPS);
			m_ClassIdArray = new bool[OBJ_NUMCLASSES];
			m_errorString = new string[MAX_ERROR_STACK_DEPTH];
			m_errorCode = new int[MAX_ERROR_STACK_DEPTH];
			m_MacroList = new CMacroTagCpList(this);

			for (int i = 0; i < OBJ_NUMCLASSES; i++)
			{
				m_ClassIdArray[i] = false;
			}
			for (int i = 0; i < MAX_ERROR_STACK_DEPTH; i++)
			{
				m_errorCode[i] = 0;
			}

			/* unary operators */
			OBJ_UNOPTABLEENTRY unOpEntry = new OBJ_UNOPTABLEENTRY("-", new CP_UNOPHANDLER(OBJ_SCALAR.scalr_Negate));
			// Unary list order fixes the opcodes: "-" is UNOP_NEGATE (0) and "NOT" is UNOP_NOT
			// (1).
			m_unOpTable.Add(unOpEntry);
			unOpEntry = new OBJ_UNOPTABLEENTRY("NOT", new CP_UNOPHANDLER(OBJ_SCALAR.scalr_Not));
			m_unOpTable.Add(unOpEntry);

			/* binary operators */
			OBJ_BINOPTABLEENTRY binOpEntry = new OBJ_BINOPTABLEENTRY("+");
			// Binary list order fixes the opcodes used by AddBinaryOperator, starting with "+" at
			// 0.
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Add);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("-");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Subtract);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("*");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Multiply);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("/");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Divide);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("<");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Less);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY(">");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Greater);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("<=");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_LessEq);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY(">=");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_GreaterEq);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("<>");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_NotEqual);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("=");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Equal);
			m_binOpTable.Add(binOpEntry);
			// AND reuses multiplication and OR reuses addition, so 1 AND 0 is 0 and 1 OR 1 is 2.
			// IF and WHILE still treat 2 as true, because only zero is false.
			binOpEntry = new OBJ_BINOPTABLEENTRY("AND");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Multiply);
			m_binOpTable.Add(binOpEntry);
			binOpEntry = new OBJ_BINOPTABLEENTRY("OR");
			binOpEntry.binaryOperationHandler = new CP_BINOPHANDLER(OBJ_SCALAR.scalr_Add);
			m_binOpTable.Add(binOpEntry);
			// ":" gets no default handler, only a slot at opcode 12 for instances added through
			// AddBinaryOperator.
			binOpEntry = new OBJ_BINOPTABLEENTRY(":");
			binOpEntry.binaryOperationHandler = null;
			m_binOpTable.Add(binOpEntry);

			m_pForcedSymTable = null;
			for (int i = 0; i < MAX_ERROR_STACK_DEPTH; i++)
			{
				m_errorString[i] = null;
			}

			// The core client is the owner recorded for everything Initialize registers.
			m_CoreClient = new CCpClient(this, oAssociatedWithCP);
			m_funcTable = new Dictionary<string, OBJ_FUNCTION>(StringComparer.OrdinalIgnoreCase);
			m_CmdList = new CCmdList();
			m_SymTable = new CSymbolTable(this, true);
			m_MacStack = new CMacStack();
			m_VarMonitorList = new Dictionary<string, VARNAME_RECORD>(StringComparer.OrdinalIgnoreCase);
			m_ExecLineInfo = new CPMAIN_EXECLINEINFO();
			m_argVector = new OBJ_BASECLASS[CP_CMD_PARAM_LIMIT];
			m_argStrings = new string[CP_CMD_PARAM_LIMIT];
			m_ExecState = new CPMAIN_EXECSTATE();
			m_OpCallTbl = new Dictionary<Type, CP_CLASSTBLENTRY>();
			m_DLLList = new Dictionary<string, CCpDllInfo>(StringComparer.OrdinalIgnoreCase);
			// The processor listens to its own interrupt event, so Abort and
			// InterjectVariableAssignment only record the request for NextCmdSource to act on.
			ClientAbortsTheCP += new ClientAbortedTheCPEventHandler(CPInterruptEventHandler);
			Initialize();
		}

		/// <summary>
		/// The finalizer runs Teardown, which disconnects every loaded plug-in.
		/// </summary>
		~CommandProcessor()
		{
			Teardown();
		}

		/// <summary>
		/// Clears functions, macros and globals, then calls each plug-in's CP_OP_DISCONNECT before
		/// forgetting it.
		/// </summary>
		public void Teardown()
		{
			m_funcTable.Clear();
			m_MacroList.Clear();
			m_SymTable.Clear();
			DisconnectAll(m_DLLList);
			m_DLLList.Clear();
		}

		/// <summary>
		/// Calls each plug-in's static CP_OP_DISCONNECT with the client it returned on connect.
		/// </summary>
		private void DisconnectAll(Dictionary<string, CCpDllInfo> connectList)
		{
			foreach (string strDLLKey in connectList.Keys)
			{
				CCpDllInfo dllInfo = connectList[strDLLKey];
				DisconnectPlugInModuleFromCP(dllInfo.DotNetAssembly, strDLLKey, dllInfo.CPClient);
			}
		}
        #endregion

        #region ==========================Variables and messages=====================================
		/// <summary>
		/// Raises the change event only for names with a monitor record; a null value is reported
		/// as an empty string.
		/// </summary>
		internal void NotifyVarMonitors(string name, OBJ_BASECLASS value)
		{
			if (!m_VarMonitorList.ContainsKey(name))
			{
				return;
			}
			VARNAME_RECORD record = m_VarMonitorList[name];
			if (record != null)
			{
				string strValue = (value == null) ? string.Empty : value.ToString();
				CPVariableChangedEventArgs args = new CPVariableChangedEventArgs(name, strValue, value);
				record.CPVariableChanged(value, args);
			}
		}

		/// <summary>
		/// Flushes after every line so the log is complete even if the process stops abruptly.
		/// </summary>
		public void LogLine(string s)
		{
			if (LogFile != null)
			{
				LogFile.WriteLine(s);
				LogFile.Flush();
			}
		}

		/// <summary>
		/// Chooses the target table for an assignment. The forced table wins; then a pass-by-name
		/// alias whose target already exists, then an existing local, then the globals. A name seen
		/// for the first time inside a macro therefore becomes global unless it was declared with
		/// LOCAL. Example: X=1 in a macro without LOCAL X creates global X.
		/// </summary>
		public void SetObject(string name, OBJ_BASECLASS pObj)
		{
			lock (oForcedSymTableLock)
			{
				if (m_pForcedSymTable != null)
				{
					m_pForcedSymTable.AddEntry(name, pObj);
					return;
				}
			}

			/* pass by name parameters first, then locals, then globals */
			CPbnList passByNameList = m_MacStack.GetPassByNameSymTab();
			CSymbolTable referencedTable;
			string strRealName;
			OBJ_BASECLASS existingObject;
			// The alias writes through to the caller's variable under its real name, so the macro
			// changes the caller's variable.
			if (passByNameList != null && passByNameList.Lookup(name, out referencedTable, out strRealName) && referencedTable.Lookup(strRealName, out existingObject))
			{
				referencedTable.AddEntry(strRealName, pObj);
				return;
			}

			CSymbolTable localTable = m_MacStack.GetLocalSymTab();
			if (localTable != null && localTable.Lookup(name, out existingObject))
			{
				localTable.AddEntry(name, pObj);
				return;
			}

			m_SymTable.AddEntry(name, pObj);
		}

		/// <summary>
		/// The type check is exact, so an object of a type derived from OBJ_SCALAR is rejected. An
		/// undefined name and a non-scalar throw different errors.
		/// </summary>
		public void GetScalar(string name, out double value)
		{
			OBJ_BASECLASS baseObject;
			if (!GetObject(name, out baseObject))
			{
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, name));
			}
			if (baseObject.GetType() != typeof(OBJ_SCALAR))
			{
				throw new CommandProcessorException("ERR_CP_NOT_A_NUM_VAR", name);
			}
			OBJ_SCALAR scalar = (OBJ_SCALAR)baseObject;
			value = scalar.Value;
		}

		/// <summary>
		/// Lookup order is pass-by-name alias, then the top macro's locals, then the globals; an
		/// alias whose target no longer exists falls through to the locals.
		/// </summary>
		public bool GetObject(string name, out OBJ_BASECLASS objBaseClass)
		{
			bool bFound = false;
			objBaseClass = null;

			CPbnList passByNameList = m_MacStack.GetPassByNameSymTab();
			CSymbolTable referencedTable;
			string strRealName;
			if (passByNameList != null && passByNameList.Lookup(name, out referencedTable, out strRealName))
			{
				bFound = referencedTable.Lookup(strRealName, out objBaseClass);
			}

			if (!bFound)
			{
				CSymbolTable localTable = m_MacStack.GetLocalSymTab();
				if (localTable != null)
				{
					bFound = localTable.Lookup(name, out objBaseClass);
				}
			}

			if (!bFound && !m_SymTable.Lookup(name, out objBaseClass))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same lookup as GetScalar, but the object must be exactly an OBJ_STRING, otherwise
		/// ERR_CP_STRING_EXPR is thrown.
		/// </summary>
		public void GetString(string strName, out string stringValue)
		{
			stringValue = null;
			OBJ_BASECLASS baseObject;
			if (!GetObject(strName, out baseObject))
			{
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, strName));
			}
			if (baseObject.GetType() != typeof(OBJ_STRING))
			{
				throw new CommandProcessorException("ERR_CP_STRING_EXPR", strName);
			}
			OBJ_STRING stringObject = baseObject as OBJ_STRING;
			stringValue = stringObject.StringValue;
		}

		/// <summary>
		/// Non-throwing form of GetString: returns false, with an empty string, when the name is
		/// undefined or not a string.
		/// </summary>
		public bool TryGetString(string strName, out string stringValue)
		{
			stringValue = string.Empty;
			OBJ_BASECLASS baseObject;
			if (!GetObject(strName, out baseObject))
			{
				return false;
			}
			if (baseObject.GetType() != typeof(OBJ_STRING))
			{
				return false;
			}
			OBJ_STRING stringObject = baseObject as OBJ_STRING;
			stringValue = stringObject.StringValue;
			return true;
		}

		/// <summary>
		/// Non-throwing form of GetScalar: returns false, with 0.0, when the name is undefined or
		/// not a scalar.
		/// </summary>
		public bool TryGetScalar(string strName, out double dValue)
		{
			dValue = 0.0;
			OBJ_BASECLASS baseObject;
			if (!GetObject(strName, out baseObject))
			{
				return false;
			}
			if (baseObject.GetType() != typeof(OBJ_SCALAR))
			{
				return false;
			}
			OBJ_SCALAR scalar = (OBJ_SCALAR)baseObject;
			dValue = scalar.Value;
			return true;
		}

		/// <summary>
		/// Deletes from the first scope that holds the name, in the same order GetObject searches;
		/// returns false when no scope holds it.
		/// </summary>
		public bool DelVariable(string name)
		{
			bool bDeleted = false;
			CPbnList passByNameList = m_MacStack.GetPassByNameSymTab();
			if (passByNameList != null)
			{
				bDeleted = passByNameList.DelEntry(name);
			}
			if (!bDeleted)
			{
				CSymbolTable localTable = m_MacStack.GetLocalSymTab();
				if (localTable != null)
				{
					bDeleted = localTable.DelEntry(name);
				}
			}
			if (!bDeleted)
			{
				bDeleted = m_SymTable.DelEntry(name);
			}
			return bDeleted;
		}

		/// <summary>
		/// SetString and SetScalar wrap the value in a new object and store it by SetObject's scope
		/// rules.
		/// </summary>
		public void SetString(string name, string value)
		{
			OBJ_STRING stringObject;
			OBJ_STRING.OBJOP_CREATE(value, out stringObject);
			SetObject(name, stringObject);
		}

		public void SetScalar(string name, double value)
		{
			OBJ_SCALAR scalar;
			OBJ_SCALAR.OBJOP_CREATE(value, out scalar);
			SetObject(name, scalar);
		}

		/// <summary>
		/// Evaluates a statement that is neither a command nor a macro call, such as an assignment
		/// or an expression, and shows a non-null result as an information message.
		/// </summary>
		public void CmdLineStatement(string stmt, Parse parse)
		{
			if (stmt == null)
			{
				parse.SetInputLine(null);
			}
			OBJ_BASECLASS result;
			parse.InputLineAnalyze(stmt, out result);
			if (result == null)
			{
				return;
			}
			PutMsg(CPMessageType.MT_INFO, result.ToString());
		}

		/// <summary>
		/// Logs when logging and message logging are both on. MT_FORCEINFO is always shown; other
		/// types are shown only when the top activation record's echo flag is set. It also keeps
		/// the message line, so commandline does not blank it afterwards.
		/// </summary>
		public void PutMsg(CPMessageType msgType, string msg)
		{
			m_EraseMsgLine = false;
			bool bLogIt, bShowIt;
			if (msgType == CPMessageType.MT_FORCEINFO)
			{
				bLogIt = (m_LogFlags & CPLogFlags.CP_LOG_ON) != 0 && (m_LogFlags & CPLogFlags.CP_LOG_MSGS) != 0;
				bShowIt = true;
			}
			else
			{
				bLogIt = (m_LogFlags & CPLogFlags.CP_LOG_ON) != 0 && (m_LogFlags & CPLogFlags.CP_LOG_MSGS) != 0;
				bShowIt = m_MacStack.GetLocalEchoFlag();
			}

			if (bLogIt)
			{
				LogLine(msg);
			}
			if (bShowIt && MessageChanging != null)
			{
				MessageChanging(this, new MessageChangeEventArgs(msg));
			}
		}

		/// <summary>
		/// Pushes only while fewer than MAX_ERROR_STACK_DEPTH entries are held; a sixth push is
		/// ignored.
		/// </summary>
		protected void PushError(int err, string strErrorMessage)
		{
			if (MAX_ERROR_STACK_DEPTH > m_usErrorStackPointer)
			{
				m_errorCode[m_usErrorStackPointer] = err;
				m_errorString[m_usErrorStackPointer] = strErrorMessage;
				m_usErrorStackPointer++;
			}
		}

		/// <summary>
		/// Set only by the WinForms constructor and cleared by DisconnectClientMainWindow; the
		/// dialog and window operation methods marshal onto its thread.
		/// </summary>
		public Form ClientMainWindow { get; private set; }

		// Held as object: a field of a WPF type keeps the whole class from loading where WPF is absent.
		private object m_ClientMainWPFWindow;
		public Window ClientMainWPFWindow { get { return (Window)m_ClientMainWPFWindow; } private set { m_ClientMainWPFWindow = value; } }
		/// <summary>The WPF main window untyped, for callers that must run where WPF is absent.</summary>
		public object ClientMainWPFWindowObject { get { return m_ClientMainWPFWindow; } }

        /// <summary>
        /// Prefers the WinForms title and falls back to the WPF title; it is empty when no window
        /// is set.
        /// </summary>
        public string MainWindowText
        {
            get
            {
                string strResult = null;
                if (ClientMainWindow != null)
                {
                    strResult = ClientMainWindow.Text;
                }
                else if (m_ClientMainWPFWindow != null)
                {
                    ReadWPFTitle(); // WPF calls sit in their own method, so this one runs where WPF is absent
                    void ReadWPFTitle() {
                    // Dispatcher.Invoke blocks until the title has been read on the WPF window's
                    // thread, so strResult is set before the getter returns.
                    ClientMainWPFWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            strResult = this.ClientMainWPFWindow.Title;
                        }
                        ));
                    }
                }
                else
                {
                    strResult = String.Empty;
                }
                return strResult;
            }
        }
        #endregion

        #region ==========================Command execution=====================================
		/// <summary>
		/// Runs one top-level command line to completion: marks the processor busy, turns local
		/// echo on, loops over the line and any macro lines or chained commands it starts, and then
		/// empties the macro stack.
		/// </summary>
		internal void PrimaryCPcmd(string cmd)
		{
			Parse parse = new Parse(m_CoreClient);
			GotoBusy();
			m_state = CPV_BUSY;
			m_MacStack.SetLocalEchoFlag(true);
			parse.SetInputLine(cmd);
			DoCmdLoop(parse);
			m_MacStack.Empty(false);
			GotoIdle();
		}

		/// <summary>
		/// Refuses to start while a command is already running; returns false unless the state is
		/// CPV_IDLE, and resets it to idle afterwards, including after an error.
		/// </summary>
		public bool PerformCmd(string cmd)
		{
			if (m_state == CPV_IDLE)
			{
				PrimaryCPcmd(cmd);
				m_state = CPV_IDLE;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Marks the launch source as Menu for the duration of the call; a host-supplied delegate,
		/// when set, runs the command instead of PerformCmd.
		/// </summary>
		public void PerformCmdFromMenu(string cmd)
		{
			m_launchSource = CPCommandLaunchSource.Menu;
			if (handleMenuCommandDelegate == null)
			{
				PerformCmd(cmd);
			}
			else
			{
				handleMenuCommandDelegate(cmd);
			}
			m_launchSource = CPCommandLaunchSource.None;
		}

		public CPCommandLaunchSource CommandLaunchSource()
		{
			return m_launchSource;
		}

		internal bool InjectingVariableAssignment
		{
			get { return m_bInjectingVariableAssignment; }
		}

		/// <summary>
		/// Main execution loop. Each pass runs one line and turns a CommandProcessorException or
		/// SecurityException into an error code and message. NextCmdSource then chooses where the
		/// next line comes from, and the loop continues while the state stays CPV_BUSY and a macro
		/// is running or a chained command is pending.
		/// </summary>
		private void DoCmdLoop(Parse parse)
		{
			bool bAllowOnError = true;
			string strCommandLine;
			string strErrorCode = null;
			string strErrorMessage = null;
			try
			{
				do
				{
					// Cleared before every line, so a chained command exists only when the line
					// just run set one.
					m_strDaisyChainCommand = null;
					strCommandLine = parse.GetUnprocessedInputLine();
					CPNextAction nextAction;
					try
					{
						// An empty error code after a successful line tells NextCmdSource there is
						// nothing to report.
						DoSingleCPcmd(strCommandLine, parse);
						strErrorCode = string.Empty;
						strErrorMessage = string.Empty;
					}
					catch (SecurityException se)
					{
						// A security failure also shows a message box naming the user and the
						// roles the demand required.
						strErrorCode = "ERR_SECURITY";
						strErrorMessage = se.Message + " " + strCommandLine;
						ManifestSecurityError(se);
					}
					catch (CommandProcessorException cpe)
					{
						strErrorCode = cpe.CPErrorCode;
						strErrorMessage = cpe.CPErrorMessage;
					}

					ProcessMessages();
					// strErrorMessage is passed by reference because an interjected assignment
					// comes back through it as command text.
					nextAction = NextCmdSource(bAllowOnError, strErrorCode, ref strErrorMessage, strCommandLine);
					m_bInjectingVariableAssignment = (CPNextAction.ASYCHRONOUS_VARIABLE_ASSIGNMENT == nextAction);

					switch (nextAction)
					{
						// The interjected assignment text becomes the next line to run.
						case CPNextAction.ASYCHRONOUS_VARIABLE_ASSIGNMENT:
							bAllowOnError = true;
							parse.SetInputLine(strErrorMessage);
							strErrorCode = null;
							strErrorMessage = null;
							break;

						// The handler line is run with trapping disabled, so an error inside the
						// handler is reported as untrapped instead of re-entering the same ON
						// ERROR.
						case CPNextAction.ONERROR_BUFFER:
							FillFromOnerrorBuffer(parse);
							bAllowOnError = false;
							break;

						// Feeds the next macro line; the macro stops running when its last line
						// has been read.
						case CPNextAction.NEXT_MACRO_LINE:
							m_MacStack.SetRunningState(FillFromNextMacroLine(parse));
							bAllowOnError = true;
							break;

						case CPNextAction.DAISY_CHAIN_COMMAND:
							bAllowOnError = true;
							parse.SetInputLine(m_strDaisyChainCommand);
							strErrorCode = null;
							strErrorMessage = null;
							break;

						// An untrapped error runs a macro named MASTERTRAP if one is loaded,
						// putting the state back to busy so the loop goes on; otherwise the macro
						// stops.
						case CPNextAction.UNTRAPPED_ERROR:
							if (m_MacroList.ContainsKey("MASTERTRAP"))
							{
								CP_MACRO masterTrap = m_MacroList["MASTERTRAP"];
								m_strDaisyChainCommand = masterTrap.name;
								parse.SetInputLine(m_strDaisyChainCommand);
								bAllowOnError = false;
								m_state = CPV_BUSY;
							}
							else
							{
								m_MacStack.SetRunningState(false);
							}
							break;

						case CPNextAction.NO_CMD_TO_DO:
						default:
							m_MacStack.SetRunningState(false);
							break;
					}

					// The error stack applies to one line only.
					m_usErrorStackPointer = 0;

					if (!IsMacroRunning() && string.IsNullOrEmpty(m_strDaisyChainCommand))
					{
						break;
					}
				} while (m_state == CPV_BUSY);
			}
			catch (Exception e)
			{
				// CommandProcessorExceptions that escape the inner handling end the loop quietly.
				// Any other exception is written to the log, the log is closed, and the exception
				// is rethrown.
				if (!(e is CommandProcessorException))
				{
					LogLine(Resources.ERR_CP_ABNORMAL_TERMINATION);
					LogLine(e.Message);
					LogLine(e.StackTrace);
					if (LogFile != null)
					{
						LogFile.Close();
						LogFile = null;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Reads the XML text of a security demand and collects every Role attribute value, each
		/// preceded by a newline. Schema validation messages are shown as forced information
		/// instead of failing the read.
		/// </summary>
		public string GetDemandedRoles(string xmlFrag)
		{
			StringBuilder roles = new StringBuilder();
			XmlReader reader = null;
			try
			{
				XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
				nsmgr.AddNamespace("bk", "urn:sample");
				XmlParserContext context = new XmlParserContext(null, nsmgr, null, XmlSpace.None);
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.ValidationType = ValidationType.Schema;
				// DTD processing is prohibited and no resolver is set, so the reader does not
				// fetch external resources.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				settings.ValidationEventHandler += new ValidationEventHandler((sender, eventArgs) =>
					{
						PutMsg(CPMessageType.MT_FORCEINFO, string.Format(Resources.ERR_INVALID_XML, eventArgs.Message));
					});
				reader = XmlReader.Create(new StringReader(xmlFrag), settings, context);
				while (reader.Read())
				{
					if (reader.HasAttributes && reader.MoveToAttribute("Role"))
					{
						roles.Append(Environment.NewLine);
						roles.Append(reader.Value);
					}
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return roles.ToString();
		}

		/// <summary>
		/// Shows a message box naming the current principal, or a placeholder when the name is
		/// empty, and the roles the failed demand asked for.
		/// </summary>
		private void ManifestSecurityError(SecurityException se)
		{
			IPrincipal principal = Thread.CurrentPrincipal;
			string strRoles;
			object demanded = se.Demanded;
			if (demanded == null)
			{
				strRoles = Resources.IDS_EMPTY_ROLE_LIST;
			}
			else
			{
				strRoles = GetDemandedRoles(demanded.ToString());
			}

			string strLoginName;
			if (string.IsNullOrEmpty(principal.Identity.Name))
			{
				strLoginName = Resources.IDS_EMPTY_LOGIN_NAME;
			}
			else
			{
				strLoginName = principal.Identity.Name;
			}

			string strMessage = string.Format(Resources.ERR_CP_ROLE_SECURITY_VIOLATION, strLoginName, strRoles);
			string strTitle = Resources.ERR_CP_ROLE_SECURITY_VIOLATION_TITLE;
			System.Windows.Forms.MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Feeds the next line of the top macro into the parser; returns false after the last line,
		/// which DoCmdLoop turns into "not running".
		/// </summary>
		private bool FillFromNextMacroLine(Parse parse)
		{
			string strLine;
			if (!GetLine(m_MacStack.m_TopOfMacroStack, out strLine))
			{
				return false;
			}
			parse.SetInputLine(strLine);
			return true;
		}

		/// <summary>
		/// Reads the top macro's ON ERROR line again and strips the ON_ERROR keyword, so the
		/// handler text becomes the next command; ushort.MaxValue means no handler was recorded.
		/// </summary>
		private bool FillFromOnerrorBuffer(Parse parse)
		{
			MACSP_MACRO_HDR topMacro = m_MacStack.GetTopMacro();
			ushort u16OnErrorOffset = m_MacStack.GetOnErrorOffset();
			if (ushort.MaxValue != u16OnErrorOffset)
			{
				string strOnErrorLine;
				GetLineAtOffset(topMacro, out strOnErrorLine, u16OnErrorOffset);
				parse.SetInputLine(strOnErrorLine);
				parse.GetToken();
				parse.Advance();    /* skip over ON_ERROR */
				string strErrorHandler = parse.GetInputLine().Trim();
				if (strErrorHandler.StartsWith(g_GenerateSpaceError, StringComparison.OrdinalIgnoreCase))
				{
					// The handler text is not at the start of a macro line, so ParseMacroText did
					// not rewrite it. Example: "GENERATE ERROR 5" becomes "GENERATE_ERROR 5".
					strErrorHandler = strErrorHandler.Substring(0, 8) + "_" + strErrorHandler.Substring(9);
				}
				parse.SetInputLine(strErrorHandler);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the text at a given line index of a macro; an index past the last line throws
		/// ERR_CP_AT_EOM.
		/// </summary>
		private void GetLineAtOffset(MACSP_MACRO_HDR idMacro, out string strMacroLine, ushort offset)
		{
			MACSP_MACRO_HDR macroHeader = idMacro;
			MACSP_LINE line = macroHeader.GetLine(offset);
			if (offset <= macroHeader.LASTLINEOFFSET())
			{
				strMacroLine = line.GetLineOfMacroText();
				return;
			}
			throw new CommandProcessorException("ERR_CP_AT_EOM", Resources.ERR_CP_AT_EOM);
		}

		/// <summary>
		/// Picks the next line's source in order of precedence. By default it is the next macro
		/// line, or nothing when no macro runs. A pending daisy chain overrides that, and an
		/// interjected assignment overrides both. Any error, including one made up for an abort,
		/// then decides between the ON ERROR handler and untrapped reporting.
		/// </summary>
		private CPNextAction NextCmdSource(bool AllowOnError, string errorCode, ref string errorMessage, string cmdBeginning)
		{
			CPNextAction nextAction;
			if (IsMacroRunning())
			{
				nextAction = CPNextAction.NEXT_MACRO_LINE;
			}
			else
			{
				nextAction = CPNextAction.NO_CMD_TO_DO;
			}

			// A chained command runs before the rest of the macro.
			if (!string.IsNullOrEmpty(m_strDaisyChainCommand))
			{
				nextAction = CPNextAction.DAISY_CHAIN_COMMAND;
			}

			string strMacroName;
			// Each recorded interrupt is acted on once and then reset.
			switch (m_lastInterruptAction)
			{
				case InterruptAction.StopExecution:
					m_state = CPV_ABORTED;
					m_lastInterruptAction = InterruptAction.None;
					break;

				// The assignment text goes back to the caller through errorMessage.
				case InterruptAction.AsynchronousVariableAssignment:
					errorMessage = m_strAsynchronousAssignment;
					m_strAsynchronousAssignment = null;
					nextAction = CPNextAction.ASYCHRONOUS_VARIABLE_ASSIGNMENT;
					m_lastInterruptAction = InterruptAction.None;
					break;

				case InterruptAction.None:
					break;
			}

			// An abort returns the state to busy so error handling can run; if the line itself
			// succeeded, the abort is reported as ERR_CP_ABORTED.
			if (CPV_ABORTED == m_state)
			{
				m_state = CPV_BUSY;
				if (string.IsNullOrEmpty(errorCode))
				{
					errorCode = "ERR_CP_ABORTED";
					errorMessage = Resources.ERR_CP_ABORTED;
				}
			}

			if (!string.IsNullOrEmpty(errorCode))
			{
				MACSP_MACRO_HDR topMacro = m_MacStack.GetTopMacro();
				GetMacroName(topMacro, out strMacroName);
				// The macro name is taken before GetOnErrorMacro pops anything, so the report
				// names the macro where the error happened. When trapping is allowed, macros
				// without a handler are popped until one with a handler is on top.
				if (AllowOnError && GetOnErrorMacro())
				{
					ReportTrappedError(errorCode, errorMessage, strMacroName, cmdBeginning);
					nextAction = CPNextAction.ONERROR_BUFFER;
				}
				else
				{
					ReportUntrappedError(errorCode, errorMessage, strMacroName, cmdBeginning);
					nextAction = CPNextAction.UNTRAPPED_ERROR;
				}
			}
			return nextAction;
		}

		/// <summary>
		/// Sets the error variables, shows and logs the message, beeps unless disabled, and moves a
		/// busy state to CPV_ERRORED, which ends DoCmdLoop unless MASTERTRAP takes over.
		/// </summary>
		private void ReportUntrappedError(string errorCode, string errorMessage, string macName, string cmdBeginning)
		{
			SetErrorVariables(errorCode, errorMessage, macName);
			DisplayAndLogErrMsg(true, errorCode, errorMessage, macName, cmdBeginning);
			if (!m_ForceQuit && m_beep)
			{
				SystemSounds.Beep.Play();
			}
			if (m_state == CPV_BUSY)
			{
				m_state = CPV_ERRORED;
			}
		}

		/// <summary>
		/// A trapped error sets the same variables and is logged, but no message is shown and no
		/// beep sounds.
		/// </summary>
		private void ReportTrappedError(string errorCode, string errorMessage, string macName, string cmdBeginning)
		{
			SetErrorVariables(errorCode, errorMessage, macName);
			DisplayAndLogErrMsg(false, errorCode, errorMessage, macName, cmdBeginning);
		}

		/// <summary>
		/// The top of the error stack, when present and not empty, replaces the exception message.
		/// With info logging on, WriteInfoMsg writes the entry and the plain error line is skipped;
		/// otherwise error logging writes just the message.
		/// </summary>
		private void DisplayAndLogErrMsg(bool showmsg, string errorCode, string errorMessage, string macName, string cmdBeginning)
		{
			string strTopMessage;
			int i32TopCode;
			bool bLogInfo = (m_LogFlags & CPLogFlags.CP_LOG_ON) != 0 && (m_LogFlags & CPLogFlags.CP_LOG_INFO) != 0;
			bool bLogErrors = (m_LogFlags & CPLogFlags.CP_LOG_ON) != 0 && (m_LogFlags & CPLogFlags.CP_LOG_ERRS) != 0;

			if (GetTopErrorMsg(out i32TopCode, out strTopMessage) && strTopMessage.Length > 0)
			{
				errorMessage = strTopMessage;
			}

			if (showmsg && MessageChanging != null)
			{
				MessageChanging(this, new MessageChangeEventArgs(errorMessage));
			}

			if (bLogInfo | bLogErrors)
			{
				if (bLogInfo)
				{
					WriteInfoMsg(bLogErrors, errorCode, errorMessage, macName, cmdBeginning);
					return;
				}
				if (bLogErrors)
				{
					LogLine(errorMessage);
				}
			}
		}

		/// <summary>
		/// Writes a timestamp in the full date/time pattern and the macro and command. When error
		/// logging is also on, it adds the message and the error stack from newest to oldest, then
		/// a blank line.
		/// </summary>
		private void WriteInfoMsg(bool blogmsg, string errorCode, string errorMessage, string macName, string cmdBeginning)
		{
			DateTime now = DateTime.Now;
			LogLine(string.Format("{0:F}", now));
			LogLine(string.Format("    Macro: {0}, Cmd: {1}", macName, cmdBeginning));
			if (blogmsg)
			{
				LogLine(string.Format("    Msg: {0}", errorMessage));
				for (int i = 0; i < m_usErrorStackPointer; i++)
				{
					LogLine(m_errorString[m_usErrorStackPointer - i - 1]);
				}
				LogLine("\r\n");
			}
		}

		/// <summary>
		/// Sets _ERROR to 1 along with _ERRCODE$, _ERRMSG$ and _ERRMACRO$, preferring the top
		/// error-stack message when one is present.
		/// </summary>
		private void SetErrorVariables(string errorCode, string errorMessage, string macName)
		{
			string strTopMessage;
			int i32TopCode;
			if (GetTopErrorMsg(out i32TopCode, out strTopMessage) && strTopMessage.Length != 0)
			{
				errorMessage = strTopMessage;
			}
			SetScalar("_ERROR", 1.0);
			SetString("_ERRCODE$", errorCode);
			SetString("_ERRMSG$", errorMessage);
			SetString("_ERRMACRO$", macName);
		}

		/// <summary>
		/// Returns false, with code 0 and an empty message, when the stack is empty.
		/// </summary>
		private bool GetTopErrorMsg(out int i32ErrorCode, out string strErrMsg)
		{
			strErrMsg = null;
			if (m_usErrorStackPointer == 0)
			{
				i32ErrorCode = 0;
				strErrMsg = string.Empty;
				return false;
			}
			i32ErrorCode = m_errorCode[m_usErrorStackPointer - 1];
			strErrMsg = m_errorString[m_usErrorStackPointer - 1];
			return true;
		}

		/// <summary>
		/// Pops activation records until the top one has an ON ERROR offset; returns false once the
		/// stack is empty, with the records already popped.
		/// </summary>
		private bool GetOnErrorMacro()
		{
			while (!m_MacStack.IsEmpty())
			{
				if (ushort.MaxValue != m_MacStack.GetOnErrorOffset())
				{
					return true;
				}
				m_MacStack.Pop(m_GlobalEcho);
			}
			return false;
		}

		/// <summary>
		/// Finds the macro whose header is this one by a linear scan; returns null when none
		/// matches.
		/// </summary>
		private void GetMacroName(MACSP_MACRO_HDR idMacro, out string macName)
		{
			foreach (CP_MACRO macro in m_MacroList.Values)
			{
				if (macro.idMacro == idMacro)
				{
					macName = macro.name;
					return;
				}
			}
			macName = null;
		}

        /*******************************************************************/
        /* DaisyChainCommand(command)
         *   The command line is replaced with the input string.
         *   This allows the main mechanism to determine
         *   the line execution state.
         *******************************************************************/
        public void DaisyChainCommand(string command)
        {
			// Only records the text; DoCmdLoop runs it as the next line after the current one
			// finishes.
			m_strDaisyChainCommand = command;
        }

        ///<summary>The idea is to query the macro execution handler whether there are 
        ///more macro lines to be executed.</summary>
        public bool IsMacroRunning()
        {
            // Running state is held by the macro stack, not by m_state.
            return m_MacStack.GetRunningState();
        }

        /// <summary>
        /// The idea is to call for the macro engine to stop executing the stuff going on, like for example on break or stop.
        /// </summary>
        public void Halt()
        {
			// The loop ends after the current line unless a chained command is pending.
			m_MacStack.SetRunningState(false); 
        } 

		/// <summary>
		/// Classifies one line and runs it. A first token of one character, or a name followed by
		/// '=' or '(', is evaluated as a statement. Any other name is looked up as a macro or
		/// command. Examples: "X = 5" is an assignment, while "LOG 1" runs LOGGING when no macro
		/// name starts with LOG.
		/// </summary>
		private void DoSingleCPcmd(string strCommand, Parse parse)
		{
			CPMAIN_EXECLINEINFO info = GetInfo;
			m_err = NO_ERROR;

			// Command logging records the raw line before it is parsed.
			if ((m_LogFlags & CPLogFlags.CP_LOG_ON) != 0 && (m_LogFlags & CPLogFlags.CP_LOG_CMDS) != 0)
			{
				string strLine = parse.GetUnprocessedInputLine();
				LogLine(strLine);
			}

			parse.GetToken();
			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
			{
				return;
			}

			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_STRING)
			{
				info.Keywd = parse.CurrTokStringValue();
				parse.Advance();
				// Single-character names are always variables, so they never shadow commands or
				// macros.
				if (info.Keywd.Length < 2)
				{
					info.MatchCode = CPMatchCode.CPMAIN_NOTCMDMAC;
				}
				else
				{
					parse.GetToken();
					// A following '=' or '(' marks an assignment or a function call, even when the
					// name matches a command.
					if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_ASSIGN || parse.CurrTokenType() == (ushort)TokenType.TOKEN_LEFT_PAREN)
					{
						info.MatchCode = CPMatchCode.CPMAIN_NOTCMDMAC;
					}
					else
					{
						SearchCmdsAndMacs(info);
					}
				}
			}
			else
			{
				info.MatchCode = CPMatchCode.CPMAIN_NOTCMDMAC;
			}

			switch (info.MatchCode)
			{
				case CPMatchCode.CPMAIN_COMMAND:
					commandline(info.CmdEntry, strCommand, parse);
					return;

				case CPMatchCode.CPMAIN_MACRO:
					// The user's privilege level must be at least the macro's level from its NAME
					// line.
					if (m_UserPrivLevel < info.Mac.PrivLevel)
					{
						throw new CommandProcessorException("ERR_CP_NO_MACRO_PERMISSION", Resources.ERR_CP_NO_MACRO_PERMISSION);
					}
					macroline(info.Mac.idMacro, parse);
					return;
			}

			/* neither command nor macro - evaluate as a statement */
			CmdLineStatement(null, parse);
		}

		/// <summary>
		/// Calls a macro by pushing a new activation record with no ON ERROR offset, the global
		/// echo setting and no locals. Parameters are bound before the push, so default expressions
		/// and actual arguments are evaluated in the caller's scope.
		/// </summary>
		private void macroline(MACSP_MACRO_HDR idMacro, Parse parse)
		{
			CP_MAC_STK_ENTRY activationRecord = new CP_MAC_STK_ENTRY(idMacro);
			activationRecord.OnErrOffset = ushort.MaxValue;
			activationRecord.LocalEcho = m_GlobalEcho;
			activationRecord.LocalSymbolTable = null;
			activationRecord.PassByNameMacroParameters = null;
			activationRecord.currentLineOffset = 0;
			activationRecord.nextLineOffset = 0;
			ParseLocalVars(activationRecord, parse);
			// The caller's state is saved before the push so it can be restored when the macro
			// ends.
			m_MacStack.SaveStateToStack();
			m_MacStack.Push(activationRecord);
		}

		private void ParseLocalVars(CP_MAC_STK_ENTRY activationRecord, Parse parse)
		{
			// Reads the first line through GetLine, which makes it current and moves the next
			// offset to 1.
			CMacStack.SetNextLineOffset(activationRecord, CMacStack.GetFirstLineOffset(activationRecord));
			string strFirstLine;
			if (!GetLine(activationRecord, out strFirstLine))
			{
				throw new CommandProcessorException("ERR_EMPTY_MACRO", Resources.ERR_EMPTY_MACRO);
			}

			if (strFirstLine.StartsWith(g_ParameterSpace, StringComparison.OrdinalIgnoreCase))
			{
				string strFormalList = strFirstLine.Remove(0, g_ParameterSpace.Length);
				CreateLocalParameters(activationRecord, strFormalList, parse);
				return;
			}

			/* no parameter line - execution starts at the first line */
			CMacStack.SetNextLineOffset(activationRecord, CMacStack.GetCurrentLineOffset(activationRecord));
		}

		/// <summary>
		/// Pairs each formal in the PARAMETER list with the next actual argument on the calling
		/// line. By-value formals get a copy of the actual value, the default, or an empty value in
		/// a new local. BYNAME formals become aliases to a caller variable. Example: PARAMETER N,
		/// S$ DEFAULT "abc" called as MYMAC 3 gives N=3 and S$="abc".
		/// </summary>
		private void CreateLocalParameters(CP_MAC_STK_ENTRY activationRecord, string formalList, Parse parse)
		{
			string strActualList;
			string strDefaultName = null;
			string strRealName;
			string strFormalName;
			bool bByName, bHasDefault, bActualSupplied, bActualIsIdent;
			OBJ_BASECLASS defaultValue;
			OBJ_BASECLASS paramValue = null;
			CSymbolTable referencedTable;
			string strFormalList = formalList;

			/* the actual parameters follow the macro name on the calling line */
			parse.SetInputLine(null);
			// Skips the macro name so the rest of the calling line is the actual argument list.
			parse.GetToken();
			parse.Advance();
			strActualList = parse.GetInputLine();

			// The parser is switched between the formal list and the actual list on each pass, and
			// each list's unread remainder is saved in between.
			while (true)
			{
				defaultValue = null;

				/* next formal parameter */
				parse.SetInputLine(strFormalList);
				parse.GetToken();
				if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
				{
					break;
				}
				if (parse.CurrTokenType() != (ushort)TokenType.TOKEN_STRING)
				{
					throw new CommandProcessorException("ERR_CP_UNEXPECTED_PARAM", strFormalList);
				}
				strFormalName = parse.CurrTokStringValue();
				parse.Advance();

				bHasDefault = false;
				parse.GetToken();
				// A word after the formal's name must be DEFAULT or BYNAME, or a prefix of either.
				if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_STRING)
				{
					GetDefaultInfo(out bByName, out defaultValue, out strDefaultName, parse);
					parse.GetToken();
					bHasDefault = true;
				}
				else
				{
					bByName = false;
				}

				if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_COMMA)
				{
					parse.Advance();
					parse.GetToken();
				}
				else if (parse.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
				{
					throw new CommandProcessorException("ERR_CP_UNEXPECTED_PARAM", strFormalList);
				}
				strFormalList = parse.GetInputLine();

				/* next actual parameter */
				parse.SetInputLine(strActualList);
				// A supplied actual replaces defaultValue, and an identifier also replaces
				// strDefaultName, so the actual wins over the default.
				AnalyzeActualParam(out bActualSupplied, out bActualIsIdent, ref defaultValue, ref strDefaultName, parse);
				strActualList = parse.GetInputLine();

				// Neither an actual nor a default: the formal starts as an empty string or 0.0,
				// according to its $ suffix.
				if (!(bActualSupplied | bHasDefault))
				{
					InitDefaultlessParam(strFormalName, out paramValue);
				}

				if (!bByName)
				{
					if (defaultValue != null)
					{
						// The value is duplicated, so changes to the local do not reach the object
						// it came from.
						defaultValue.OBJOP_DUPLICATE(out paramValue);
					}
					AddLocalVariable(ref activationRecord.LocalSymbolTable, strFormalName, paramValue);
				}
				else
				{
					// A BYNAME formal accepts only a bare variable name as its actual.
					if (!bActualIsIdent & bActualSupplied)
					{
						throw new CommandProcessorException("ERR_CP_BAD_PASS_BY_NAME", Resources.ERR_CP_BAD_PASS_BY_NAME);
					}
					if (activationRecord.PassByNameMacroParameters == null)
					{
						activationRecord.PassByNameMacroParameters = new CPbnList();
					}
					// The alias points at the table where the caller's name resolves now, through
					// any alias it already is; without an actual, the default name is looked up in
					// the global table.
					if (bActualIsIdent)
					{
						GetObjectSymTabInfo(strDefaultName, out referencedTable, out strRealName);
					}
					else
					{
						referencedTable = m_SymTable;
						strRealName = strDefaultName;
					}
					activationRecord.PassByNameMacroParameters.AddEntry(strFormalName, referencedTable, strRealName);
				}
			}
		}

		/// <summary>
		/// Reports the table and real name a variable resolves to, following pass-by-name aliases
		/// first, then the locals, then the globals; an unknown name throws
		/// ERR_CP_UNDEFINED_SYMBOL.
		/// </summary>
		public void GetObjectSymTabInfo(string name, out CSymbolTable ppTbl, out string realname)
		{
			OBJ_BASECLASS foundObject;
			CSymbolTable foundTable = null;
			string strFoundName = null;
			bool bFound = false;
			realname = null;
			ppTbl = null;

			CPbnList passByNameList = m_MacStack.GetPassByNameSymTab();
			if (passByNameList != null)
			{
				bFound = passByNameList.Lookup(name, out foundTable, out strFoundName);
			}

			if (!bFound)
			{
				CSymbolTable localTable = m_MacStack.GetLocalSymTab();
				if (localTable != null)
				{
					bFound = localTable.Lookup(name, out foundObject);
					if (bFound)
					{
						foundTable = localTable;
						strFoundName = name;
					}
				}
			}

			if (!bFound)
			{
				bFound = m_SymTable.Lookup(name, out foundObject);
				if (bFound)
				{
					foundTable = m_SymTable;
					strFoundName = name;
				}
				else
				{
					ppTbl = null;
					realname = name;
				}
			}

			if (bFound)
			{
				ppTbl = foundTable;
				realname = strFoundName;
			}

			if (!bFound)
			{
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, name));
			}
		}

		/// <summary>
		/// Creates the local table on first use, then forces SetObject to write into it, so a local
		/// of the same name as a global does not overwrite the global.
		/// </summary>
		private void AddLocalVariable(ref CSymbolTable ppLocalTable, string name, OBJ_BASECLASS value)
		{
			if (ppLocalTable == null)
			{
				ppLocalTable = new CSymbolTable(this, false);
			}
			lock (oForcedSymTableLock)
			{
				m_pForcedSymTable = ppLocalTable;
				SetObject(name, value);
				m_pForcedSymTable = null;
			}
		}

		/// <summary>
		/// A name ending in $ gets an empty string and any other name 0.0; the name must not be
		/// empty.
		/// </summary>
		private void InitDefaultlessParam(string name, out OBJ_BASECLASS ppObj)
		{
			if (name[name.Length - 1] == '$')
			{
				OBJ_STRING stringObject;
				OBJ_STRING.OBJOP_CREATE("", out stringObject);
				ppObj = stringObject;
				return;
			}
			OBJ_SCALAR scalar;
			OBJ_SCALAR.OBJOP_CREATE(0.0, out scalar);
			ppObj = scalar;
		}

		/// <summary>
		/// Parses DEFAULT &lt;expression&gt; or BYNAME &lt;name&gt;; either keyword may be
		/// abbreviated, for example DEF or B. A default value is evaluated now, in the caller's
		/// scope, while a by-name default is kept only as a name.
		/// </summary>
		private void GetDefaultInfo(out bool byName, out OBJ_BASECLASS objBaseclassDefaultValue, out string defaultName, Parse parse)
		{
			defaultName = null;
			objBaseclassDefaultValue = null;
			string strKeyword = parse.CurrTokStringValue();
			if ("DEFAULT".StartsWith(strKeyword, StringComparison.OrdinalIgnoreCase))
			{
				byName = false;
			}
			else if ("BYNAME".StartsWith(strKeyword, StringComparison.OrdinalIgnoreCase))
			{
				byName = true;
			}
			else
			{
				throw new CommandProcessorException("ERR_CP_UNEXPECTED_PARAM", parse.CurrTokStringValue());
			}
			parse.Advance();

			if (!byName)
			{
				parse.ExprAnalyze(out objBaseclassDefaultValue);
				return;
			}

			parse.GetToken();
			if (parse.CurrTokenType() != (ushort)TokenType.TOKEN_STRING)
			{
				throw new CommandProcessorException("ERR_CP_BAD_PBN_DEFAULT", Resources.ERR_CP_BAD_PBN_DEFAULT);
			}
			defaultName = parse.CurrTokStringValue();
			parse.Advance();
		}

		/// <summary>
		/// Returns the line at the next offset, makes it current and advances the next offset;
		/// returns false after the macro's last line.
		/// </summary>
		private bool GetLine(CP_MAC_STK_ENTRY pActivationRecord, out string strLine)
		{
			MACSP_MACRO_HDR macroHeader = pActivationRecord.MacroHeader;
			if (pActivationRecord.nextLineOffset <= macroHeader.LASTLINEOFFSET())
			{
				strLine = macroHeader.GetLine(pActivationRecord.nextLineOffset).GetLineOfMacroText();
				pActivationRecord.currentLineOffset = pActivationRecord.nextLineOffset;
				pActivationRecord.nextLineOffset++;
				return true;
			}
			strLine = null;
			return false;
		}

		/// <summary>
		/// Runs a matched command. Old-style commands get the raw line text; the others go through
		/// ExecOOCPcommand. Afterwards the message line is blanked unless echo is off or the
		/// command kept it.
		/// </summary>
		private void commandline(CP_CMDENTRY command, string strCommandText, Parse parse)
		{
			m_EraseMsgLine = true;
			parse.SetCmdMacParamParsing(true);
			try
			{
				// Old-style commands have a single instance, so instance 0 holds the installing
				// client.
				if (command.commandStyle == CPCommandStyle.CP_OLDSTYLEPARAMS)
				{
					command.parseYourOwnParametersCommandHandler(command.overloadedCommandInstances[0].cpClientInstallingThisCommandInstance, strCommandText);
					return;
				}
				ExecOOCPcommand(command, parse);
			}
			finally
			{
				parse.SetCmdMacParamParsing(false);
				if (m_MacStack.GetLocalEchoFlag() && m_EraseMsgLine && MessageChanging != null)
				{
					MessageChanging(this, new MessageChangeEventArgs(string.Empty));
				}
			}
		}

		public string NameOfCurrentCommand
		{
			get { return m_strCurrentCommandName; }
		}

		/// <summary>
		/// Splits the text after the command name at top-level commas, chooses the command instance
		/// and its formal types, converts each text into an object, nulls the unused slots, and
		/// calls the handler with the installing client.
		/// </summary>
		private void ExecOOCPcommand(CP_CMDENTRY cmdTblEntry, Parse parse)
		{
			CPCommandStyle style = cmdTblEntry.commandStyle;
			Type[] formalArgTypes;
			OBJ_BASECLASS steeringObject;
			CP_OVERL_CMD_INSTANCE commandInstance;
			string[] argStrings = ArgStrings();
			OBJ_BASECLASS[] argVector = ArgVector();
			CP_COMMANDHANDLER handler;
			CCpClient handlerClient;

			m_strCurrentCommandName = cmdTblEntry.name;
			// The text argument count starts at the 64-slot limit and SeparateInput lowers it to
			// the number found.
			m_ExecState.nArgTextEndMarker = CP_CMD_PARAM_LIMIT;
			SeparateInput(parse.GetInputLine(), ref argStrings, ref m_ExecState.nArgTextEndMarker);

			// New-style commands have one instance whose formal types come from PARAMS; a null
			// entry marks an unused slot.
			if (style == CPCommandStyle.CP_NEWSTYLEPARAMS)
			{
				m_ExecState.nArgTypeEndMarker = (short)cmdTblEntry.overloadedCommandInstances[0].argList.Length;
				formalArgTypes = cmdTblEntry.overloadedCommandInstances[0].argList;
				m_ExecState.sp_num = 0;
				handler = cmdTblEntry.overloadedCommandInstances[0].handlerMethod;
				handlerClient = cmdTblEntry.overloadedCommandInstances[0].cpClientInstallingThisCommandInstance;
			}
			else if (style == CPCommandStyle.CP_LONGARGS_ONLY)
			{
				// Long-argument commands are those registered with steering parameter 0; they have
				// one instance with any number of formal types.
				commandInstance = cmdTblEntry.overloadedCommandInstances[0];
				formalArgTypes = commandInstance.argList;
				CountFormalArgList(formalArgTypes, out m_ExecState.nArgTypeEndMarker);
				m_ExecState.sp_num = 0;
				handler = commandInstance.handlerMethod;
				handlerClient = commandInstance.cpClientInstallingThisCommandInstance;
			}
			else
			{
				/* overloaded command - the steering parameter selects the instance */
				m_ExecState.sp_num = (short)cmdTblEntry.steeringParameterNumber;
				// The steering argument is 1-based; when it is absent or empty, the registered
				// default text is evaluated instead.
				bool bSteeringMissing = m_ExecState.sp_num > m_ExecState.nArgTextEndMarker;
				bool bSteeringEmpty = false;
				if (!bSteeringMissing)
				{
					parse.SetInputLine(argStrings[m_ExecState.sp_num - 1]);
					parse.GetToken();
					bSteeringEmpty = parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL;
				}
				if (bSteeringMissing | bSteeringEmpty)
				{
					parse.SetInputLine(cmdTblEntry.defaultSteeringParameter);
				}
				parse.ExprAnalyze(out steeringObject);
				// The steering value's type selects the instance, and the value already evaluated
				// is stored in its slot so it is not evaluated twice.
				OverloadCmdSelect(steeringObject, cmdTblEntry, out commandInstance, out argVector[m_ExecState.sp_num - 1], m_ExecState);
				formalArgTypes = commandInstance.argList;
				CountFormalArgList(formalArgTypes, out m_ExecState.nArgTypeEndMarker);
				handler = commandInstance.handlerMethod;
				handlerClient = commandInstance.cpClientInstallingThisCommandInstance;
			}

			AnalyzeCmdParams(argStrings, argVector, formalArgTypes, ref m_ExecState, parse);
			// Slots after the last converted argument are nulled, so CP_PARAM reports them as
			// missing.
			PrepareArgsForCEP(ref argVector, m_ExecState);
			try
			{
				// The handler receives the shared argument array; CleanUpParms runs afterwards,
				// even if the handler throws.
				handler(handlerClient, argVector);
			}
			finally
			{
				CleanUpParms(argVector, m_ExecState, formalArgTypes);
			}
		}

		private void PrepareArgsForCEP(ref OBJ_BASECLASS[] args, CPMAIN_EXECSTATE state)
		{
			for (int i = state.nValidHandles; i < state.nArgTypeEndMarker; i++)
			{
				args[i] = null;
			}
		}

		/// <summary>
		/// Converts up to min(text arguments, formal types) arguments. An empty text becomes null,
		/// an OBJ_VARNAMECLASS formal takes a bare name as a string, and other formals take an
		/// evaluated expression whose type must match exactly unless the formal is OBJ_BASECLASS.
		/// Example: LOGGING 1,,0 leaves slot 2 null.
		/// </summary>
		private void AnalyzeCmdParams(string[] parameters, OBJ_BASECLASS[] objBaseClass, Type[] formalArgTypes, ref CPMAIN_EXECSTATE state, Parse parse)
		{
			state.nLastNonNull = 0;
			short i16Count = state.nArgTextEndMarker;
			if (i16Count > state.nArgTypeEndMarker)
			{
				i16Count = state.nArgTypeEndMarker;
			}

			short i;
			for (i = 0; i < i16Count; i++)
			{
				// The steering slot was filled by OverloadCmdSelect and is only counted here.
				if (state.sp_num == i + 1)
				{
					/* the steering parameter has already been evaluated */
					state.nLastNonNull = (short)(i + 1);
					continue;
				}

				parse.SetInputLine(parameters[i]);
				parse.GetToken();
				if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
				{
					objBaseClass[i] = null;
					continue;
				}

				// A variable-name formal receives the name itself, not its value.
				if (formalArgTypes[i] == typeof(OBJ_VARNAMECLASS))
				{
					if (parse.CurrTokenType() != (ushort)TokenType.TOKEN_STRING)
					{
						throw new CommandProcessorException("ERR_CP_EXP_VARNAME", string.Format(Resources.ERR_CP_EXP_VARNAME, i + 1));
					}
					OBJ_STRING varName;
					OBJ_STRING.OBJOP_CREATE(parse.CurrTokStringValue(), out varName);
					objBaseClass[i] = varName;
					parse.Advance();
				}
				else
				{
					OBJ_BASECLASS actualValue;
					parse.ExprAnalyze(out actualValue);
					if (actualValue.GetType() == formalArgTypes[i] || formalArgTypes[i] == typeof(OBJ_BASECLASS))
					{
						objBaseClass[i] = actualValue;
					}
					else
					{
						// A null formal type means the command takes no argument in this position.
						if (formalArgTypes[i] == null)
						{
							throw new CommandProcessorException("ERR_CP_EXTRA_PARAMETER", string.Format(Resources.ERR_CP_EXTRA_PARAMETER, actualValue));
						}

						Type formalType = formalArgTypes[i];
						// The type's display name comes from its static OBJOP_GETCLASS, falling
						// back to the full type name when that call throws.
						MethodInfo getClassMethod = formalType.GetMethod("OBJOP_GETCLASS");
						string strTypeName;
						try
						{
							strTypeName = getClassMethod.Invoke(null, null) as string;
						}
						catch (TargetInvocationException)
						{
							strTypeName = formalType.FullName;
						}
						// A setting can force the full type name into the mismatch message.
						if (Settings.Default.ParameterMismatchShowFullTypeName)
						{
							strTypeName = formalType.FullName;
						}
						throw new CommandProcessorException("ERR_CP_PARAM_MISMATCH", string.Format(Resources.ERR_CP_PARAM_MISMATCH, i + 1, strTypeName));
					}
				}

				// Each argument must consume its whole text; anything left over throws
				// ERR_CP_EXTRA_CHARS with the argument's 1-based position.
				state.nLastNonNull = (short)(i + 1);
				parse.GetToken();
				if (parse.CurrTokenType() != (ushort)TokenType.TOKEN_NULL)
				{
					throw new CommandProcessorException("ERR_CP_EXTRA_CHARS", string.Format(Resources.ERR_CP_EXTRA_CHARS, i + 1));
				}
			}

			// Slots between the last text argument and the steering slot are nulled.
			for (; i < state.sp_num - 1; i++)
			{
				objBaseClass[i] = null;
			}
			// Valid handles extend at least to the steering slot, even when fewer text arguments
			// were given.
			state.nValidHandles = Math.Max(i16Count, state.sp_num);
		}

		/// <summary>
		/// Picks the first instance whose formal type at the steering position equals the steering
		/// value's type; none throws ERR_CP_SPARAM_MISMATCH. Example: with instances taking
		/// OBJ_SCALAR or OBJ_STRING at position 2, CMD x,5 selects the OBJ_SCALAR one.
		/// </summary>
		private void OverloadCmdSelect(OBJ_BASECLASS steeringObject, CP_CMDENTRY overloadedCommandData, out CP_OVERL_CMD_INSTANCE overloadedCommandInstance, out OBJ_BASECLASS executionObject, CPMAIN_EXECSTATE state)
		{
			Type steeringType = steeringObject.GetType();
			bool bFound = false;
			MatchCmdInstance(overloadedCommandData, out overloadedCommandInstance, state.sp_num, steeringType, out bFound);
			if (bFound)
			{
				executionObject = steeringObject;
				return;
			}
			throw new CommandProcessorException("ERR_CP_SPARAM_MISMATCH", string.Format(Resources.ERR_CP_SPARAM_MISMATCH, state.sp_num));
		}

		/// <summary>
		/// The type comparison is exact, so a derived type does not match its base; the earliest
		/// registered instance wins.
		/// </summary>
		private void MatchCmdInstance(CP_CMDENTRY overloadedCommandData, out CP_OVERL_CMD_INSTANCE matchInstance, short sp_num, Type actualId, out bool bFound)
		{
			matchInstance = null;
			for (int i = 0; i < overloadedCommandData.overloadedCommandInstances.Count; i++)
			{
				CP_OVERL_CMD_INSTANCE candidate = overloadedCommandData.overloadedCommandInstances[i];
				if (candidate.argList[sp_num - 1] == actualId)
				{
					matchInstance = candidate;
					bFound = true;
					return;
				}
			}
			bFound = false;
		}

		private void CleanUpParms(OBJ_BASECLASS[] argVector, CPMAIN_EXECSTATE state, Type[] paramInfo)
		{
		}

		/// <summary>
		/// Formal count is simply the length of the registered type array, including null entries.
		/// </summary>
		private void CountFormalArgList(Type[] sourceArgList, out short count)
		{
			count = (short)sourceArgList.Length;
		}

		/// <summary>Split a command parameter list at the top level commas.</summary>
		public static void SeparateInput(string inputLine, ref string[] runstringParam, ref short bound)
		{
			// Splits at commas outside double quotes, backquote strings closed by a single quote,
			// and brackets or parentheses. bound is lowered to the number of parts. Example: 1,
			// "a,b", F(2,3) gives three parts: "1", ' "a,b"' and ' F(2,3)'; empty input gives one
			// empty part.
			char c;
			short i16ParamIndex = 0;
			bool bInDoubleQuotes = false;
			bool bInBackQuotes = false;
			Stack<char> brackets = new Stack<char>();
			int i32Start = 0;

			// With no top-level comma, the whole line stays in slot 0.
			runstringParam[0] = inputLine;
			for (int i = 0; i < inputLine.Length; i++)
			{
				c = inputLine[i];
				// A backquote starts quoting and only a single quote ends it, so double quotes
				// inside are ignored.
				if ('`' == c)
				{
					bInBackQuotes = true;
				}
				if (!bInBackQuotes && c == '"')
				{
					bInDoubleQuotes = !bInDoubleQuotes;
				}

				if (bInBackQuotes && '\'' == c)
				{
					bInBackQuotes = false;
				}
				else if (!(bInDoubleQuotes | bInBackQuotes))
				{
					if (c == '[' || c == '(')
					{
						brackets.Push(c);
					}
					else if (c == ']' && 0 < brackets.Count && '[' == brackets.Peek())
					{
						brackets.Pop();
					}
					else if (c == ')' && 0 < brackets.Count && '(' == brackets.Peek())
					{
						brackets.Pop();
					}
					else if (c == ',' && brackets.Count == 0)
					{
						// Each comma closes the current part; surrounding spaces stay in the text.
						runstringParam[i16ParamIndex] = inputLine.Substring(i32Start, i - i32Start);
						i32Start = i + 1;
						i16ParamIndex++;
						// Stops splitting once the limit is reached.
						if (i16ParamIndex == bound)
						{
							i16ParamIndex--;
							break;
						}
					}
				}
			}

			// The text after the last comma becomes the final part, unless the limit stopped the
			// split.
			short i16ParamCount = (short)(i16ParamIndex + 1);
			if (i16ParamCount < bound)
			{
				bound = i16ParamCount;
				runstringParam[i16ParamIndex] = inputLine.Substring(i32Start, inputLine.Length - i32Start);
			}
		}

		/// <summary>
		/// Exact macro name, then exact command name, then a macro name starting with the keyword,
		/// then a command name starting with it. A macro prefix therefore wins over a command
		/// prefix, and among several prefix matches the first key the enumeration yields is used.
		/// </summary>
		private void SearchCmdsAndMacs(CPMAIN_EXECLINEINFO info)
		{
			string strKeyword = info.Keywd.ToUpper();

			info.Mac = SearchMacroListExact(strKeyword);
			if (info.Mac != null)
			{
				info.MatchCode = CPMatchCode.CPMAIN_MACRO;
				return;
			}
			info.CmdEntry = SearchCmdListExact(strKeyword);
			if (info.CmdEntry != null)
			{
				info.MatchCode = CPMatchCode.CPMAIN_COMMAND;
				return;
			}
			info.Mac = SearchMacroListPartial(strKeyword);
			if (info.Mac != null)
			{
				info.MatchCode = CPMatchCode.CPMAIN_MACRO;
				return;
			}
			info.CmdEntry = SearchCmdListPartial(strKeyword);
			if (info.CmdEntry != null)
			{
				info.MatchCode = CPMatchCode.CPMAIN_COMMAND;
				return;
			}
			info.MatchCode = CPMatchCode.CPMAIN_NOTCMDMAC;
		}

		private CP_MACRO SearchMacroListExact(string s)
		{
			CP_MACRO macro;
			m_MacroList.TryGetValue(s, out macro);
			return macro;
		}

		/// <summary>
		/// Returns the first macro name that starts with s; s is already upper-case.
		/// </summary>
		private CP_MACRO SearchMacroListPartial(string s)
		{
			foreach (string strMacroName in m_MacroList.Keys)
			{
				if (strMacroName.StartsWith(s))
				{
					return m_MacroList[strMacroName];
				}
			}
			return null;
		}

		private CP_CMDENTRY SearchCmdListExact(string s)
		{
			CP_CMDENTRY command;
			m_CmdList.TryGetValue(s, out command);
			return command;
		}

		/// <summary>
		/// Returns the first command name that starts with s, in the list's enumeration order.
		/// </summary>
		private CP_CMDENTRY SearchCmdListPartial(string s)
		{
			foreach (string strCommandName in m_CmdList.Keys)
			{
				if (strCommandName.StartsWith(s))
				{
					return m_CmdList[strCommandName];
				}
			}
			return null;
		}

		private void ProcessMessages()
		{
		}

		protected void GotoBusy()
		{
		}

		protected void GotoIdle()
		{
		}

		/// <summary>
		/// Reads one actual argument from the calling line. An empty slot or end of list is not
		/// supplied. An identifier followed by a comma or end is flagged as a name for BYNAME use,
		/// and the whole argument is evaluated into objBaseClassResult. A trailing comma is
		/// consumed.
		/// </summary>
		private void AnalyzeActualParam(out bool actualParamSupplied, out bool actualIsIdent, ref OBJ_BASECLASS objBaseClassResult, ref string realname, Parse parse)
		{
			actualParamSupplied = false;
			actualIsIdent = false;

			parse.GetToken();
			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
			{
				return;
			}
			// An empty slot between commas is consumed and reported as not supplied, so the formal
			// falls back to its default.
			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_COMMA)
			{
				/* empty actual parameter */
				parse.Advance();
				return;
			}

			// The argument's text is saved so it can be evaluated from the start after the
			// identifier check.
			string strActual = parse.GetInputLine();
			parse.GetToken();
			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_STRING)
			{
				realname = parse.CurrTokStringValue();
				parse.Advance();
				parse.GetToken();
				if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_COMMA || parse.CurrTokenType() == (ushort)TokenType.TOKEN_NULL)
				{
					actualIsIdent = true;
				}
			}
			// By-name arguments are evaluated too, so their variable must exist.
			parse.ExprAnalyze(strActual, out objBaseClassResult);
			actualParamSupplied = true;

			parse.GetToken();
			if (parse.CurrTokenType() == (ushort)TokenType.TOKEN_COMMA)
			{
				parse.Advance();
			}
		}

		/// <summary>
		/// Records the interrupt for NextCmdSource; it may run on any thread. A stop raises
		/// CPWasAborted and calls each plug-in's static CP_OP_ABORT, if it has one, with that
		/// plug-in's client.
		/// </summary>
		public void CPInterruptEventHandler(object sender, CPInterruptEventArgs e)
		{
			InterruptAction action = e.GetInterruptAction();
			m_lastInterruptAction = action;
			switch (action)
			{
				case InterruptAction.AsynchronousVariableAssignment:
					m_strAsynchronousAssignment = e.GetVarAssign();
					break;

				case InterruptAction.StopExecution:
					if (CPWasAborted != null)
					{
						CPWasAborted(this, null);
					}
					/* let each plug-in module stop what it is doing */
					foreach (string strDLLKey in m_DLLList.Keys)
					{
						CCpDllInfo dllInfo = m_DLLList[strDLLKey];
						if (strDLLKey.Length != 0 && dllInfo != null)
						{
							// The class is found by the same fixed namespace prefix plus key that
							// InstallDLL requires.
							MethodInfo opAbort = dllInfo.DotNetAssembly.GetType("DORMEREX." + strDLLKey).GetMethod("CP_OP_ABORT");
							if (opAbort != null)
							{
								opAbort.Invoke(null, new object[] { dllInfo.CPClient });
							}
						}
					}
					break;

				case InterruptAction.None:
				default:
					break;
			}
		}
        #endregion

        #region ==========================Registration=====================================
		/// <summary>
		/// opCode is an index into m_binOpTable, so 0 is "+"; new instances are appended after
		/// existing ones.
		/// </summary>
		public void AddBinaryOperator(CCpClient cpClient, Type lOperandType, Type rOperandType, short opCode, CP_BINOPHANDLER binaryOperationHandler)
		{
			if (m_binOpTable[opCode].binaryOperationInstances == null)
			{
				m_binOpTable[opCode].binaryOperationInstances = new List<OBJ_BINOPLISTENTRY>();
			}
			OBJ_BINOPLISTENTRY listEntry = new OBJ_BINOPLISTENTRY(lOperandType, rOperandType, binaryOperationHandler, cpClient);
			m_binOpTable[opCode].binaryOperationInstances.Add(listEntry);
		}

		/// <summary>
		/// opCode is UNOP_NEGATE or UNOP_NOT; a second registration for the same operand type
		/// replaces the first.
		/// </summary>
		public void AddUnaryOperator(CCpClient cpClient, Type operandType, short opCode, CP_UNOPHANDLER unaryOperationHandler)
		{
			if (m_unOpTable[opCode].unaryOperationInstances == null)
			{
				m_unOpTable[opCode].unaryOperationInstances = new Dictionary<Type, OBJ_UNOPLISTENTRY>();
			}
			OBJ_UNOPLISTENTRY listEntry = new OBJ_UNOPLISTENTRY(operandType, cpClient, unaryOperationHandler);
			m_unOpTable[opCode].unaryOperationInstances[operandType] = listEntry;
		}

		/// <summary>
		/// Registers the core classes, string concatenation, DLLINSTALL and the built-in commands,
		/// seeds the logging variables, and marks the processor idle.
		/// </summary>
		private bool Initialize()
		{
			AddClass(typeof(OBJ_SCALAR), null);
			AddClass(typeof(OBJ_STRING), null);
			AddClass(typeof(OBJ_FUNCTION), null);

			// Opcode 0 is "+", so this lets + join two strings.
			AddBinaryOperator(m_CoreClient, typeof(OBJ_STRING), typeof(OBJ_STRING), 0, new CP_BINOPHANDLER(OBJ_STRING.strng_Add));

			// DLLINSTALL is a function, so it is used in an expression and returns the plug-in's
			// id.
			AddFunction("DLLINSTALL", new CP_FUNCTIONHANDLER(cp_function_DLLInstall), new Type[] { typeof(OBJ_STRING) }, m_CoreClient);
			AddCommand("DLLREMOVE", new CP_COMMANDHANDLER(cp_command_dllremove), PARAMS(typeof(OBJ_SCALAR), null, null, null), m_CoreClient, CPCommandStyle.CP_NEWSTYLEPARAMS);
			// Control-flow commands are old-style, so they parse their own raw line.
			AddOldStyleCommand("ELSE", new CP_OLDCOMMANDHANDLER(cp_command_else), null, m_CoreClient);
			AddOldStyleCommand("ENDIF", new CP_OLDCOMMANDHANDLER(cp_command_endif), null, m_CoreClient);
			AddOldStyleCommand("ENDWHILE", new CP_OLDCOMMANDHANDLER(cp_command_endwhile), null, m_CoreClient);
			AddCommand("EVALUATE", new CP_COMMANDHANDLER(cp_command_evaluate), PARAMS(typeof(OBJ_STRING), null, null, null), m_CoreClient, CPCommandStyle.CP_NEWSTYLEPARAMS);
			AddCommand("GENERATE_ERROR", new CP_COMMANDHANDLER(cp_command_generate_error), PARAMS(typeof(OBJ_SCALAR), typeof(OBJ_STRING), null, null), m_CoreClient, CPCommandStyle.CP_NEWSTYLEPARAMS);
			AddOldStyleCommand("IF", new CP_OLDCOMMANDHANDLER(cp_command_if), null, m_CoreClient);
			AddOldStyleCommand("LOCAL", new CP_OLDCOMMANDHANDLER(cp_command_local), null, m_CoreClient);
			// Steering parameter 0 makes LOGGING a long-argument command with all seven formal
			// types.
			AddCommandEx("LOGGING", new CP_COMMANDHANDLER(cp_command_logging), 0, 7,
				new Type[] { typeof(OBJ_SCALAR), typeof(OBJ_STRING), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), typeof(OBJ_SCALAR) },
				null, m_CoreClient);
			// MACRO's second argument is a bare word such as GO, taken as its name rather than
			// evaluated.
			AddCommand("MACRO", new CP_COMMANDHANDLER(cp_command_macro), PARAMS(typeof(OBJ_STRING), typeof(OBJ_VARNAMECLASS), null, null), m_CoreClient, CPCommandStyle.CP_NEWSTYLEPARAMS);
			// ON_ERROR and GENERATE_ERROR carry underscores because ParseMacroText rewrites the
			// spaced macro forms to these names.
			AddOldStyleCommand("ON_ERROR", new CP_OLDCOMMANDHANDLER(cp_command_on_error), null, m_CoreClient);
			AddOldStyleCommand("REMOVE", new CP_OLDCOMMANDHANDLER(cp_command_remove), null, m_CoreClient);
			AddOldStyleCommand("RETURN", new CP_OLDCOMMANDHANDLER(cp_command_return), null, m_CoreClient);
			AddOldStyleCommand("WHILE", new CP_OLDCOMMANDHANDLER(cp_command_while), null, m_CoreClient);

			SetScalar("_LOGGING", 0.0);
			SetString("_LOGGINGFILE$", string.Empty);
			m_state = CPV_IDLE;
			return true;
		}

		/// <summary>
		/// A new name creates the function object; an existing name gets another overload instance.
		/// </summary>
		public void AddFunction(string name, CP_FUNCTIONHANDLER cpFunctionHandler, Type[] argList, CCpClient cpClient)
		{
			OBJ_FUNCTION newFunction, existingFunction;
			if (!m_funcTable.TryGetValue(name, out existingFunction))
			{
				OBJ_FUNCTION.OBJOP_CREATE(out newFunction, cpFunctionHandler, argList, cpClient);
				m_funcTable[name] = newFunction;
				return;
			}
			existingFunction.AddOverloadedInstance(cpFunctionHandler, argList, cpClient);
		}

		/// <summary>
		/// Registering the same class type twice throws ERR_CP_CLASS_IS_REGISTERED.
		/// </summary>
		private void AddClass(Type classType, CCpClient cpClient)
		{
			CP_CLASSTBLENTRY classEntry = new CP_CLASSTBLENTRY(cpClient);
			if (ClassExists(classType))
			{
				throw new CommandProcessorException("ERR_CP_CLASS_IS_REGISTERED", Resources.ERR_CP_CLASS_IS_REGISTERED);
			}
			m_OpCallTbl[classType] = classEntry;
		}

		private bool ClassExists(Type classType)
		{
			return m_OpCallTbl.ContainsKey(classType);
		}

		/// <summary>
		/// Registers a single-instance command; the name is upper-cased and must not already exist.
		/// </summary>
		public void AddCommand(string pCommandName, CP_COMMANDHANDLER pCommandRoutine, Type[] lUpToFourCmdParams, CCpClient pSrvPasskey, CPCommandStyle style = CPCommandStyle.CP_NEWSTYLEPARAMS)
		{
			_AddCommand(pCommandName, pCommandRoutine, null, lUpToFourCmdParams, pSrvPasskey, style);
		}

		/// <summary>
		/// Old-style handlers receive the raw command line instead of converted arguments.
		/// </summary>
		public void AddOldStyleCommand(string pCommandName, CP_OLDCOMMANDHANDLER parseYourOwn, Type[] lUpToFourCmdParams, CCpClient cpClient)
		{
			_AddCommand(pCommandName, null, parseYourOwn, lUpToFourCmdParams, cpClient, CPCommandStyle.CP_OLDSTYLEPARAMS);
		}

		/// <summary>
		/// Every command entry starts with exactly one instance; a duplicate name throws
		/// ERR_ADDING_OVERLOAD_CMD_INSTANCE.
		/// </summary>
		private void _AddCommand(string pCommandName, CP_COMMANDHANDLER pCommandRoutine, CP_OLDCOMMANDHANDLER parseYourOwn, Type[] upToFourCmdParams, CCpClient cpClient, CPCommandStyle style)
		{
			CP_CMDENTRY commandEntry = new CP_CMDENTRY();
			commandEntry.commandStyle = style;
			commandEntry.defaultSteeringParameter = string.Empty;
			commandEntry.name = pCommandName.ToUpper();
			commandEntry.parseYourOwnParametersCommandHandler = parseYourOwn;
			commandEntry.overloadedCommandInstances = new List<CP_OVERL_CMD_INSTANCE>();

			CP_OVERL_CMD_INSTANCE commandInstance = new CP_OVERL_CMD_INSTANCE();
			commandInstance.argList = upToFourCmdParams;
			commandInstance.cpClientInstallingThisCommandInstance = cpClient;
			commandInstance.handlerMethod = pCommandRoutine;
			commandEntry.overloadedCommandInstances.Add(commandInstance);

			if (m_CmdList.ContainsKey(commandEntry.name))
			{
				throw new CommandProcessorException("ERR_ADDING_OVERLOAD_CMD_INSTANCE", string.Format(Resources.ERR_ADDING_OVERLOAD_CMD_INSTANCE, commandEntry.name));
			}
			m_CmdList[commandEntry.name] = commandEntry;
		}

		/// <summary>
		/// A new name creates an overloadable entry, or a long-argument entry when steeringParamNo
		/// is 0. An existing name gains another instance only if its steering parameter number
		/// matches; otherwise it throws.
		/// </summary>
		public void AddCommandEx(string name, CP_COMMANDHANDLER pCommandRoutine, ushort steeringParamNo, ushort nParams, Type[] argList, string defSteeringParam, CCpClient pSrvPasskey)
		{
			CP_CMDENTRY existingEntry;
			CP_CMDENTRY newEntry = null;
			string strName = name.ToUpper();
			bool bExists = m_CmdList.TryGetValue(strName, out existingEntry);
			if (bExists)
			{
				if (steeringParamNo != existingEntry.steeringParameterNumber)
				{
					throw new CommandProcessorException("ERR_ADDING_OVERLOAD_CMD_INSTANCE", string.Format(Resources.ERR_ADDING_OVERLOAD_CMD_INSTANCE, name));
				}
			}
			else
			{
				newEntry = new CP_CMDENTRY();
				newEntry.name = strName;
				newEntry.commandStyle = (steeringParamNo == 0) ? CPCommandStyle.CP_LONGARGS_ONLY : CPCommandStyle.CP_OVERLOADABLE;
				newEntry.defaultSteeringParameter = defSteeringParam;
				newEntry.steeringParameterNumber = steeringParamNo;
				newEntry.overloadedCommandInstances = new List<CP_OVERL_CMD_INSTANCE>();
			}

			CP_OVERL_CMD_INSTANCE commandInstance = new CP_OVERL_CMD_INSTANCE();
			commandInstance.argList = argList;
			commandInstance.cpClientInstallingThisCommandInstance = pSrvPasskey;
			commandInstance.handlerMethod = pCommandRoutine;

			if (bExists)
			{
				existingEntry.overloadedCommandInstances.Add(commandInstance);
				return;
			}
			newEntry.overloadedCommandInstances.Add(commandInstance);
			m_CmdList[strName] = newEntry;
		}

		/// <summary>
		/// Adds an instance only to a command already registered as overloadable; nParams is not
		/// used.
		/// </summary>
		public void AddOverloadedCommandInstance(string name, CP_COMMANDHANDLER commandHandler, ushort nParams, Type[] argList, CCpClient cpClient)
		{
			CP_CMDENTRY commandEntry;
			m_CmdList.TryGetValue(name.ToUpper(), out commandEntry);
			if (commandEntry == null || CPCommandStyle.CP_OVERLOADABLE != commandEntry.commandStyle)
			{
				throw new CommandProcessorException("ERR_ADDING_OVERLOAD_CMD_INSTANCE", string.Format(Resources.ERR_ADDING_OVERLOAD_CMD_INSTANCE, name));
			}
			CP_OVERL_CMD_INSTANCE commandInstance = new CP_OVERL_CMD_INSTANCE();
			commandInstance.handlerMethod = commandHandler;
			commandInstance.cpClientInstallingThisCommandInstance = cpClient;
			commandInstance.argList = argList;
			commandEntry.overloadedCommandInstances.Add(commandInstance);
		}

		/// <summary>
		/// Builds the four-slot formal type list for new-style commands; null marks an unused slot.
		/// </summary>
		public static Type[] PARAMS(Type t1, Type t2, Type t3, Type t4)
		{
			return new Type[] { t1, t2, t3, t4 };
		}

		/// <summary>
		/// Multiple monitors for one name share a single record and event.
		/// </summary>
		public void AddVarMonitor(string VarName, CPVariableChangedEventHandler varMonitor)
		{
			VARNAME_RECORD record;
			if (!m_VarMonitorList.TryGetValue(VarName, out record))
			{
				record = new VARNAME_RECORD(VarName);
				m_VarMonitorList[VarName] = record;
			}
			record.CPVariableChanged += varMonitor;
		}

		public void DelVarMonitor(string VarName, CPVariableChangedEventHandler varMonitor)
		{
			VARNAME_RECORD record;
			if (!m_VarMonitorList.TryGetValue(VarName, out record))
			{
				return;
			}
			record.CPVariableChanged -= varMonitor;
			// The record is dropped once its last handler is removed.
			if (record.CPVariableChanged == null)
			{
				m_VarMonitorList.Remove(VarName);
			}
		}

		protected void DelAllMonitors(CPVariableChangedEventHandler handler)
		{
			// Iterates over a copy of the keys because DelVarMonitor can remove entries.
			foreach (string strVarName in new List<string>(m_VarMonitorList.Keys))
			{
				DelVarMonitor(strVarName, handler);
			}
		}
        #endregion

        #region ==========================Execution and bailout=====================================
    protected bool IsAbortPending()
    {
        return false;   // For now, the command buffer cannot be short-circuited.
    }
    /// <summary>
    /// The stop request takes effect through CPInterruptEventHandler and NextCmdSource after the
    /// current line.
    /// </summary>
    public void Abort()
    {
		if (ClientAbortsTheCP != null)
		{
			ClientAbortsTheCP.Invoke(this, new CPInterruptEventArgs(InterruptAction.StopExecution, null));
		}
    }

    ///<summary>To be called by extensions that contribute abort handlers.</summary>
    public void AddCustomAbortHandler(object objectOwningMethod, string handlerName, string strParam)
    {
        // The first registration for a handler name is kept and later ones are ignored.
        if (m_CustomAbortHandlerDictionary == null)
        {
            m_CustomAbortHandlerDictionary = new Dictionary<string, CommandProcessor.CPAbortHandlerAndParam>(1);
        }
        if (!m_CustomAbortHandlerDictionary.ContainsKey(handlerName))
        {
        CPAbortHandlerAndParam handlerAndParam = new CPAbortHandlerAndParam(objectOwningMethod, strParam);
        m_CustomAbortHandlerDictionary.Add(handlerName, handlerAndParam);
        }
    }

    /// <summary>
    /// Calls the registered object's public method named strHandlerName with its string argument,
    /// through reflection. An unknown name, or any exception from the call, falls back to the
    /// standard Abort.
    /// </summary>
    public void Abort(string strHandlerName)
    {
        /* 
         * A handler exists if AddCustomAbortHandler was called with the same handler name.
         * We search the custom handler dictionary for the handler name.
         */
        CPAbortHandlerAndParam handler = null;
        if (m_CustomAbortHandlerDictionary != null)
        {
            m_CustomAbortHandlerDictionary.TryGetValue(strHandlerName, out handler);
        }

        if (handler == null)
        {
            Abort();
        }
		else
		{
			try
			{
				handler.AbortHandlerModule.GetType().GetMethod(strHandlerName).Invoke(handler.AbortHandlerModule, new object[] { handler.AbortHandlerParameter });
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				Abort();
			}
		}
    }

    /// <summary>Returns TRUE if the aborted state has engaged.</summary>
    public bool IsAbortSet()
    {
        // True only between a stop interrupt and the point where NextCmdSource returns the state
        // to busy.
        return (CPV_ABORTED == m_state);
    }

	/// <summary>
	/// Synchronous interjection of variable assignment statement into commands and macros
	/// </summary>
    public void InterjectVariableAssignment(String strAssignmentStatement)
	{
		// Queues the assignment through the interrupt event; it runs after the current line
		// completes.
		if (ClientAbortsTheCP != null)
		{
            ClientAbortsTheCP.Invoke(this, new CPInterruptEventArgs(InterruptAction.AsynchronousVariableAssignment, strAssignmentStatement));
		}
	}
        #endregion

        #region ==========================Plug-in modules=====================================
    /// <summary>
    /// Installs the plug-in named by the argument and returns its id, the assembly's hash code,
    /// which DLLREMOVE takes to unload it.
    /// </summary>
    public static void cp_function_DLLInstall(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
    {
        string arg1 = OBJ_STRING.CP_STRINGPARAM(args, 1);

        CommandProcessor cp = cpClient.CP;
		uint u32LibId;
        cp.InstallDLL(arg1, out u32LibId);
		
        OBJ_SCALAR objectDLLInstall;
        OBJ_SCALAR.OBJOP_CREATE(u32LibId, out objectDLLInstall);
        cpResult = objectDLLInstall;
    }

	/// <summary>
	/// Loads a plug-in assembly, finds the class made of the fixed namespace prefix plus the
	/// assembly's short name, and calls its static CP_OP_CONNECT with this processor. The client it
	/// returns is recorded under the short name. Installing a base name already loaded just returns
	/// the existing id.
	/// </summary>
	private void InstallDLL(string strFileName, out uint u32LibId)
    {
        u32LibId = 0;

        string strPlugInModuleAssemblyFullName;

        string strFileNameNoExt = System.IO.Path.GetFileNameWithoutExtension(strFileName);

        CCpDllInfo cpPlugInModuleInformation;
        m_DLLList.TryGetValue(strFileNameNoExt, out cpPlugInModuleInformation);
        if ( cpPlugInModuleInformation != null )
        {
            u32LibId = (uint)cpPlugInModuleInformation.DotNetAssembly.GetHashCode();
            return;
        }

        // May swap in a suffixed variant of the file named in the application settings.
        GetActualDLLFileNameForInstall( ref strFileName );

        if ( !File.Exists(strFileName) )
        {
            throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", 
                String.Format(Resources.SYSERR_OPENFILE_FAILED, strFileName)); // Failed to open file "%s"
        }

        System.Reflection.Assembly library;

        try
        {
            library = Assembly.LoadFrom(strFileName);
        }
        catch(BadImageFormatException)
        {
            throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                String.Format(Resources.SYSERR_OPENFILE_FAILED, strFileName)); // Failed to open file "%s";
        }

        strPlugInModuleAssemblyFullName = library.FullName;

        // The short name is the assembly full name up to its first comma.
        string strShortName = strPlugInModuleAssemblyFullName.Substring(0, strPlugInModuleAssemblyFullName.IndexOf(','));
        
        string strClassName = "DORMEREX." + strShortName;

        Type t = library.GetType(strClassName);
        string operationName = "CP_OP_CONNECT";
        if (null == t)
        {
            throw new CommandProcessorException("ERR_DLLINSTALL_MISSING_CLASS",
                String.Format(Resources.ERR_DLLINSTALL_MISSING_CLASS, strFileName, strClassName)); // Error in DLL file %s.  A class %s is not present in it.
        }

        MethodInfo opConnect = t.GetMethod(operationName);
        if (null == opConnect)
        {
            throw new CommandProcessorException("ERR_DLLINSTALL_MISSING_METHOD",
                String.Format(Resources.ERR_DLLINSTALL_MISSING_METHOD, strFileName, operationName)); // Error in DLL file %s.  A method %s is not present in it
        }

        /* The connect operation is called here, which will create a CCpClient */
        CCpClient cpClient = null;
        try
        {
            cpClient = opConnect.Invoke(null, new object[] { this }) as CCpClient;
        }
        catch (TargetInvocationException tie)
        {
            // An exception thrown inside CP_OP_CONNECT arrives wrapped; a
            // CommandProcessorException is rethrown unwrapped so its code reaches the error
            // handling.
            CommandProcessorException cpException = tie.InnerException as CommandProcessorException;
            if (cpException != null)
            {
                throw cpException;
            }
            throw;
        }
        cpClient.strModuleFileName = System.IO.Path.GetFileName(strFileName);

        u32LibId = (uint) library.GetHashCode();

        cpPlugInModuleInformation = new CCpDllInfo(library, cpClient);

        RememberDLL(strShortName, cpPlugInModuleInformation);
    }

    /* Substitute a suffixed version of the DLL file name if one exists */
    private void GetActualDLLFileNameForInstall(ref string strFileName)
    {
        // Suffixes come space-separated from the dllinstallBasenameSuffixes app setting. A name
        // that already ends with one is kept; otherwise the first suffixed file that exists is
        // used. Example: with "_x64 _dbg", Foo.dll tries Foo_x64.dll, then Foo_dbg.dll.
        string strSuffixOfferings = System.Configuration.ConfigurationManager.AppSettings["dllinstallBasenameSuffixes"];
        if (string.IsNullOrEmpty(strSuffixOfferings))
        {
            return;
        }

        string[] plugIns = strSuffixOfferings.Split(new char[] {' '});

        // First deny that it is a suffixed file and just return if it is one.
        // Get the base file name without extension.
        string strInputFileName = System.IO.Path.GetFileNameWithoutExtension(strFileName);
        foreach(string plugInName in plugIns)
        {
            if(strInputFileName.EndsWith(plugInName))
            {
                return;
            }
        }

        // Get the extension
        string strExt = System.IO.Path.GetExtension(strFileName);
        string strDir = System.IO.Path.GetDirectoryName(strFileName);

        /* Now see if a suffixed file exists by looking for existence of transformed filenames */
        foreach(string plugInName in plugIns)
        {
            /* Create the modified path */
            string newFileName = strInputFileName + plugInName;
            string strDLLPath = Path.Combine(strDir, newFileName);
            strDLLPath = Path.ChangeExtension(strDLLPath, strExt);

            if(File.Exists(strDLLPath))
            {
                strFileName = strDLLPath;
                return;
            }
        }
    }


    /// <summary>
    /// Calls the plug-in class's static CP_OP_DISCONNECT with its client.
    /// </summary>
    static private void DisconnectPlugInModuleFromCP(Assembly library, string assemblyShortName, CCpClient cpClient)
    {
        Type t = library.GetType("DORMEREX." + assemblyShortName);
        MethodInfo opDisconnect = t.GetMethod("CP_OP_DISCONNECT");
        
        opDisconnect.Invoke(null, new object[] { cpClient });
    }

    /// <summary>
    /// Finds the plug-in whose assembly hash code equals the argument, disconnects it, and removes
    /// everything it registered; a missing argument or unknown id does nothing.
    /// </summary>
    public static void cp_command_dllremove(CCpClient cpClient, OBJ_BASECLASS[] args)
    {

        CommandProcessor cp = cpClient.CP;

        string strFile = string.Empty;
        // try to get the parameter

        if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
        {
            return;
        }
        uint uiRemoveKey = (uint)(OBJ_SCALAR.CP_SCALARPARAM(args, 1));

        foreach(string strDLLKey in cp.m_DLLList.Keys)
        {
            if ((uint)cp.m_DLLList[strDLLKey].DotNetAssembly.GetHashCode() == uiRemoveKey)
            {
                strFile = strDLLKey;
            }
        }

        if (strFile.Length == 0)
        {
            return;
        }

        CCpDllInfo library = cp.GetDLL(strFile);
        if (library != null)
        {
            // Disconnect runs before the registrations are removed.
            DisconnectPlugInModuleFromCP(library.DotNetAssembly, strFile, library.CPClient);
            cp.RemoveDLL(strFile);
        }
    }

    /// <summary>
    /// A null client does nothing. Keys are copied before iterating because entries are removed
    /// during the loop.
    /// </summary>
    public void DelUnaryOpsByPasskey(CCpClient cpClient)
    {
        if (cpClient == null)
        {
            return;
        }

        for (int i = 0; i < OBJ_NUMUNOPS; i++)
        {
            if (m_unOpTable[i].unaryOperationInstances != null &&
                m_unOpTable[i].unaryOperationInstances.Count > 0)
            {
                foreach (Type key in new List<Type>(m_unOpTable[i].unaryOperationInstances.Keys))
                {
                    if (m_unOpTable[i].unaryOperationInstances[key].CPClient == cpClient)
                    {
                        m_unOpTable[i].unaryOperationInstances.Remove(key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes every binary operator instance the client registered; the index advances only when
    /// nothing was removed, so adjacent matches are not skipped.
    /// </summary>
    public void DelBinaryOpsByPasskey(CCpClient cpClient)
    {
        if (cpClient == null)
        {
            return;
        }

        foreach (OBJ_BINOPTABLEENTRY binOpEntry in m_binOpTable)
        {
            if (binOpEntry.binaryOperationInstances == null)
            {
                continue;
            }
            int listCount = binOpEntry.binaryOperationInstances.Count;
            if (listCount == 0)
            {
                continue;   /* empty bucket */
            }

            ushort i = 0;
            while (i < listCount)
            {
                OBJ_BINOPLISTENTRY removeCandidateListEntry = binOpEntry.binaryOperationInstances[i];

                if (removeCandidateListEntry.CPClient == cpClient)
                {
                    binOpEntry.binaryOperationInstances.Remove(removeCandidateListEntry);
                    listCount--;
                }
                else
                {
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Removes the client's overloads and then drops functions left with none.
    /// </summary>
    public void DelFunctionsByPasskey(CCpClient cpClient)
    {
        if (cpClient == null)
        {
            return;
        }

        if (m_funcTable.Count == 0)
        {
            return;
        }

        /* Create a list of functions that will now have no overloads. */
        List<String> deleteList = new List<String>();

        foreach (string key in m_funcTable.Keys)
        {
            OBJ_FUNCTION functionObj = m_funcTable[key];
            /* do remove function(s) */
            functionObj.fnobj_RemoveInstanceByPasskey(cpClient);

            // When no overloads remain, there is nothing left of this function object.
			if (functionObj.NumberOfOverloads == 0)
			{
				deleteList.Add(key);
			}
        }

		// It is not safe to enumerate and remove function objects at the same time, so
		//  this code removes the object references after the enumeration is over.
		for (int i = 0; i < deleteList.Count; i++)
		{
			m_funcTable.Remove(deleteList[i]);
		}
    }

    /// <summary>
    /// Collects the client's classes first and removes them after the scan, so the dictionary is
    /// not changed while it is enumerated.
    /// </summary>
    public void DelObjClassByPasskey(CCpClient cpClient)
    {
        if (cpClient == null)
        {
            return;
        }

        List<Type> removalList = new List<Type>();
        foreach (Type key in m_OpCallTbl.Keys)
        {
            CP_CLASSTBLENTRY classEntryOnRemovalList = m_OpCallTbl[key];
            if (cpClient == classEntryOnRemovalList.CPClient)
            {
                removalList.Add(key);
            }
        }
		for (int i=0 ; i < removalList.Count ; i++)
		{
			m_OpCallTbl.Remove(removalList[i]);
		}
    }

    /// <summary>
    /// Remove all the operators, functions, commands and classes the plug-in module at cpClient registered.
    /// </summary>
    public void DelDLLReferences(CCpClient cpClient)
    {
        // Removes operators, functions, commands and classes registered by this client.
        DelBinaryOpsByPasskey(cpClient);
        DelUnaryOpsByPasskey(cpClient);
        DelFunctionsByPasskey(cpClient);
        m_CmdList.DelCommandsByPasskey(cpClient);
        DelObjClassByPasskey(cpClient);
    }

    /// <summary>
    /// Delete the global variables of a specific type.
    /// </summary>
    public void DelNamedObjectsById(Type delId)
    {
        // Only globals whose type exactly equals delId are removed; locals are untouched.
        foreach (string strVarName in new List<string>(m_SymTable.Keys))
        {
            if (m_SymTable[strVarName].GetType() == delId)
            {
                m_SymTable.Remove(strVarName);
            }
        }
    }

    public void DeleteObjByType(Type delId)
    {
        DelNamedObjectsById(delId);
    }

    /// <summary>
    /// Deletes the global variables of every class the plug-in registered.
    /// </summary>
    internal void DeleteDLLObjects(CCpDllInfo cpPlugInModuleInformation)
    {
		foreach (Type key in m_OpCallTbl.Keys)
		{
			if (m_OpCallTbl[key].CPClient == cpPlugInModuleInformation.CPClient)
			{
				DeleteObjByType(key);
			}
		}
    }

    protected UInt32 IsPasskeySaved(Assembly assembly)
    {
        foreach (string dllKeys in m_DLLList.Keys)
        {
            if (m_DLLList[dllKeys].DotNetAssembly == assembly)
            {
                return Convert.ToUInt32(assembly);
            }
        }
        return UInt32.MaxValue;
    }

    /// <summary>
    /// Remove everything a plug-in module contributed to the command processor.
    /// </summary>
	internal void RemoveCPServer(CCpDllInfo c)
    {
        // Variables go first, while the plug-in's classes are still listed in m_OpCallTbl;
        // DelDLLReferences then removes the classes themselves.
        DeleteDLLObjects(c);
        DelDLLReferences(c.CPClient);
    }

    /// <summary>
    /// The name must be present; the dictionary indexer throws otherwise.
    /// </summary>
    protected void RemoveDLL(string name)
    {
        CCpDllInfo c = m_DLLList[name];
        m_DLLList.Remove(name);
        RemoveCPServer(c);
    }

    internal CCpDllInfo GetDLL(string name)
    {
        return m_DLLList[name];
    }

    /// <summary>
    /// Keep a record of a dynamically loaded plug-in module.
    /// </summary>
    internal void RememberDLL(string assemblyName, CCpDllInfo c)
    {
        // Overwrites any earlier record under the same name.
        m_DLLList[assemblyName] = c;
    }

    /// <summary>
    /// Returns null when no plug-in is recorded under that name.
    /// </summary>
    public void GetDLLCpClient(string strFileNameNoExtension, out CCpClient cpClient)
    {
        cpClient = null;
        CCpDllInfo fcpdInfo;
        m_DLLList.TryGetValue(strFileNameNoExtension, out fcpdInfo);
        if(fcpdInfo != null)
        {
            cpClient = fcpdInfo.CPClient;
        }
    }
        #endregion

    #region ==================MDI and FORM OPERATIONS=========================================
    /// <summary>This function synchronously displays a CP dialog box.</summary>
    public DialogResult DisplayCPDialog(Form dialog, bool bIsModal)
    {
        // Shows a form on the host's thread and waits for its result. WinForms uses the host's
        // displayDialogDelegate through BeginInvoke and EndInvoke; WPF shows the form directly
        // through the dispatcher. With no window set, it returns None.
        if (ClientMainWindow != null)
            {
            DisplayDialogEventArgs args = new DisplayDialogEventArgs(dialog, bIsModal);
            args.Parent = ClientMainWindow;
            IAsyncResult result = ClientMainWindow.BeginInvoke(displayDialogDelegate, args);
            return (DialogResult)ClientMainWindow.EndInvoke(result);
        }
        else if (m_ClientMainWPFWindow != null)
        {
            return ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
            DialogResult ShowOnWPFWindow() {
            DialogResult dr = DialogResult.None;
            // Dispatcher.Invoke runs ShowDialog on the WPF window's thread and blocks until it
            // returns, so dr holds the dialog's result.
            ClientMainWPFWindow.Dispatcher.Invoke(new Action(() =>
                {
                    dr = dialog.ShowDialog();
                }
                ));
            return dr;
            }
        }
        return DialogResult.None;
    }

    /// <summary>Display a common dialog box modally.</summary>
    public DialogResult DisplayCPDialog(CommonDialog dialog)
    {
        // Same routing as the form overload, for common dialogs such as file pickers.
        if (ClientMainWindow != null)
        {
            DisplayDialogEventArgs args = new DisplayDialogEventArgs(dialog);
            args.Parent = ClientMainWindow;
            IAsyncResult result = ClientMainWindow.BeginInvoke(displayDialogDelegate, args);
            return (DialogResult)ClientMainWindow.EndInvoke(result);
        }
        else if (m_ClientMainWPFWindow != null)
        {
            return ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
            DialogResult ShowOnWPFWindow() {
            DialogResult dr = DialogResult.None;
            ClientMainWPFWindow.Dispatcher.Invoke(new Action(() =>
                {
                    dr = dialog.ShowDialog();
                }
                ));
            return dr;
            }
        }
        return DialogResult.None;
    }

    /// <summary>Display a message box modally.</summary>
    public DialogResult DisplayCPDialog(String strMessage, String strTitle,
        MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // Shows a message box on the host's thread. On WPF the WinForms button set and icon are
        // converted and the result is converted back.
        if (ClientMainWindow != null)
        {
            DisplayDialogEventArgs args = new DisplayDialogEventArgs(strMessage, strTitle, buttons, icon); 
            args.Parent = ClientMainWindow;
            IAsyncResult result = ClientMainWindow.BeginInvoke(displayDialogDelegate, args);
            return (DialogResult)ClientMainWindow.EndInvoke(result);
        }
        else if (m_ClientMainWPFWindow != null)
        {
            return ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
            DialogResult ShowOnWPFWindow() {
            MessageBoxResult mbr = MessageBoxResult.None;
            ClientMainWPFWindow.Dispatcher.Invoke(new Action(() =>
            {
                mbr = System.Windows.MessageBox.Show(strMessage, strTitle, ToWPFButton(buttons), ToWPFIcon(icon));
            }
            ));

            return ToWPFResult(mbr);
            }
        }
        return DialogResult.None;
    }

    /// <summary>
    /// Convert a WPF MessageBoxResult to a Windows Forms DialogResult.
    /// </summary>
    /// <param name="wpfMessageBoxResult">The result returned from WPF MessageBox.Show</param>
    /// <returns>A Windows Forms DialogResult</returns>
    DialogResult ToWPFResult(MessageBoxResult wpfMessageBoxResult)
    {
        // Maps the WPF result back to the WinForms DialogResult that DisplayCPDialog returns;
        // results without a counterpart become None.
        switch (wpfMessageBoxResult)
        {
            case MessageBoxResult.Cancel:
                return DialogResult.Cancel;
            case MessageBoxResult.No:
                return DialogResult.No;
            case MessageBoxResult.None:
                return DialogResult.None;
            case MessageBoxResult.OK:
                return DialogResult.OK;
            case MessageBoxResult.Yes:
                return DialogResult.Yes;
            default:
                return DialogResult.None;
        }
    }


    /// <summary>
    /// Convert a Windows Forms MessageBoxIcon to a Windows Presentation Foundation MessageBoxImage
    /// </summary>
    /// <param name="windowsFormsIcon">The icon style to convert</param>
    /// <returns>The icon style for the input icon parameter</returns>
    private static MessageBoxImage ToWPFIcon(MessageBoxIcon windowsFormsIcon)
    {
        // Icons without a WPF counterpart become None.
        switch (windowsFormsIcon)
        {
            case MessageBoxIcon.Hand:
                return MessageBoxImage.Hand;
            case MessageBoxIcon.Asterisk:
                return MessageBoxImage.Asterisk;
            case MessageBoxIcon.Question:
                return MessageBoxImage.Question;
            case MessageBoxIcon.Exclamation:
                return MessageBoxImage.Exclamation;
            case MessageBoxIcon.None:
            default:
                return MessageBoxImage.None;
        }
    }

    /// <summary>
    /// Convert a Windows Forms MessageBoxButtons to a Windows Presentation Foundation MessageBoxButton
    /// </summary>
    /// <param name="windowsFormsButtons">The Windows Forms button group</param>
    /// <returns>The Windows Presentation Foundation MessageBox button group</returns>
    private static MessageBoxButton ToWPFButton(MessageBoxButtons windowsFormsButtons)
    {
        // Button sets WPF lacks, such as AbortRetryIgnore and RetryCancel, become OK.
        switch (windowsFormsButtons)
        {
            case MessageBoxButtons.OK:
            case MessageBoxButtons.AbortRetryIgnore:
                return MessageBoxButton.OK;
            case MessageBoxButtons.OKCancel:
                return MessageBoxButton.OKCancel;
            case MessageBoxButtons.YesNo:
                return MessageBoxButton.YesNo;
            case MessageBoxButtons.YesNoCancel:
                return MessageBoxButton.YesNoCancel;
        }
        return MessageBoxButton.OK;
    }

    /// <summary>Turn the CP menu(s) on or off.</summary>
    public event MenuChangeEventHandler MenuChanging;
    /// <summary>
    /// Passes the menu to subscribers of MenuChanging; nothing happens without subscribers.
    /// </summary>
    public void AdviseMenu(CommandProcessorMenuStrip menu)
    {
        if (MenuChanging != null)
        {
                MenuChanging.Invoke(this, new MenuChangeEventArgs(menu));
        }
    }

    /// <summary>A mechanism for allowing the launching program to change the CP MDI window.</summary>
    public Form CPMDIChildOperation(int intWin, CPMDIChildOpCodes opcode)
    {
        // Runs the host's MDI child operation on the main window's thread and waits for the form
        // it returns; this overload needs both the WinForms window and the delegate to be set.
        MDIChildOperationEventArgs args = new MDIChildOperationEventArgs(
            intWin, ClientMainWindow, opcode);
        IAsyncResult result = ClientMainWindow.BeginInvoke(mdiChildOperationDelegate, args);
        return (Form) ClientMainWindow.EndInvoke(result);
    }
 
    /// <summary>
    /// A mechanism for allowing the CP dynamically linked libraries to change the main window attributes like size and position.
    /// </summary>
    public void CPMainWindowOperation(CPMainWindowOpCodes opcode)
    {
        // Fire-and-forget: BeginInvoke queues the operation on the main window's thread without
        // waiting.
        MainWindowOperationEventArgs args = 
            new MainWindowOperationEventArgs(ClientMainWindow, opcode, 0, 0, 0, 0);
        
        ClientMainWindow.BeginInvoke(mainWindowOperationDelegate, args);
    }
    public void CPMainWindowOperation(CPMainWindowOpCodes opcode, int i32Left, int i32Top, int i32Width, int i32Height)
    {
        MainWindowOperationEventArgs args =
            new MainWindowOperationEventArgs(ClientMainWindow, opcode, 
                i32Left, i32Top, i32Width, i32Height);

        ClientMainWindow.BeginInvoke(mainWindowOperationDelegate, args);
    }
    public int CPMDIChildOperation(Form mdiChild, CPMDIChildOpCodes opcode)
    {
        MDIChildOperationEventArgs args = new MDIChildOperationEventArgs(
            ref mdiChild, ClientMainWindow, opcode, 0, 0, 0, 0);
        int result = 0;
        // Returns 0 without calling anything when the host has not supplied the delegate.
        if (mdiChildOperationDelegate == null)
        {
            return result;
        }

        IAsyncResult asyncResult = ClientMainWindow.BeginInvoke(mdiChildOperationDelegate, args);
        result = (int)ClientMainWindow.EndInvoke(asyncResult);
        return result;
    }

    public int CPMDIChildOperation(Form mdiChild, CPMDIChildOpCodes opcode, 
                                                    int i32Left, int i32Top, int i32Width, int i32Height)
    {
        MDIChildOperationEventArgs args = new MDIChildOperationEventArgs(
            ref mdiChild, ClientMainWindow, 
            opcode, i32Left, i32Top, i32Width, i32Height);

        int result = 0;
        if (mdiChildOperationDelegate == null)
        {
            return result;
        }

        IAsyncResult asyncResult = ClientMainWindow.BeginInvoke(mdiChildOperationDelegate, args);
        result = (int)ClientMainWindow.EndInvoke(asyncResult);
        return result;
    }
    #endregion

		public ToolStripLabel MenuHelpControl { get; set; }

        /// <summary>
        /// Shows a WPF message box and records whether OK was pressed in _BUTTON as 1 or 0; without
        /// a WPF window it returns None and leaves _BUTTON unchanged.
        /// </summary>
        public MessageBoxResult DisplayCPMessageBox(String strMessage, String strTitle, MessageBoxButton buttons, MessageBoxImage icon)
        {
            if (ClientMainWPFWindow == null)
            {
                return MessageBoxResult.None;
            }

            MessageBoxResult mbr = MessageBoxResult.None;
            ClientMainWPFWindow.Dispatcher.Invoke(new Action(() =>
                {
                    mbr = System.Windows.MessageBox.Show(strMessage, strTitle, buttons, icon);
                }
                ));

            SetScalar("_BUTTON", (MessageBoxResult.OK == mbr ? 1.0 : 0.0));
            return mbr;
        }

    /// <summary>
    ///  Whenever the next line pointer 
    ///  needs to be changed to the goto offset.
    /// </summary>
    private void UseGotoOffset()
    {
        // Makes the top macro's next line the current line's stored goto offset and writes the
        // record back with SetTop; the control commands call this to jump.
        CP_MAC_STK_ENTRY activationRecord;
        m_MacStack.GetTop(out activationRecord);
        
        ushort i16LineOffset = 0;
        MACSP_MACRO_HDR idMacro = activationRecord.MacroHeader;
        if (idMacro != null)
        {
            MACSP_LINE line = idMacro.GetLine(activationRecord.currentLineOffset);
            i16LineOffset = line.GOTOOFFSET();

            // Make the next line to be fetched the one given by the goto offset.
            activationRecord.nextLineOffset = i16LineOffset;
        }
		m_MacStack.SetTop(activationRecord);
    }

      /// <summary>
      /// Encodes and decodes the password stored in protected macro files: DES with a key from the
      /// first eight characters of mByteArray, as UTF-8, and the fixed mInitializationVector,
      /// carried as Base64 text.
      /// </summary>
      private class PasswordEncoder
      {
          private string mByteArray =
                        "KEY_PLACEHOLDER";
          private byte[] mInitializationVector = new Byte[]
                        { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

          public PasswordEncoder()
          {
          }

          public PasswordEncoder(string inPassword)
          {
              this.EncryptedPassword = EncryptWithByteArray(inPassword, mByteArray);
          }

          public string ByteArray
          {
              get { return mByteArray; }
          }

          public string EncryptWithByteArray(string inPassword)
          {
              this.EncryptedPassword = EncryptWithByteArray(inPassword, mByteArray);
              return this.EncryptedPassword;
          }

          private string EncryptWithByteArray(string inPassword, string inByteArray)
          {
              try
              {
                  byte[] rgbKey = new byte[20];
                  // Only eight characters are taken, matching the 8-byte DES key size.
                  rgbKey = System.Text.Encoding.UTF8.GetBytes(inByteArray.Substring(0, 8));
                  DESCryptoServiceProvider dESProvider = new DESCryptoServiceProvider();
                  byte[] rgbInput = System.Text.Encoding.UTF8.GetBytes(inPassword);

                  MemoryStream memStream = new MemoryStream();
                  CryptoStream cs = new CryptoStream(memStream, dESProvider.CreateEncryptor(rgbKey, mInitializationVector),
                                                                  CryptoStreamMode.Write);
                  cs.Write(rgbInput, 0, rgbInput.Length);
                  cs.FlushFinalBlock();
                  return System.Convert.ToBase64String(memStream.ToArray());
              }
              catch (Exception ex)
              {
                  throw ex;
              }
          }

          public string DecryptWithByteArray()
          {
              return DecryptWithByteArray(this.EncryptedPassword, mByteArray);
          }

          public string DecryptWithByteArray(string strEncryptedPassword)
          {
              return DecryptWithByteArray(strEncryptedPassword, mByteArray);
          }

          /// <summary>
          /// Reverses EncryptWithByteArray: Base64 to bytes, then DES decryption with the same key
          /// and IV, then UTF-8 text.
          /// </summary>
          private string DecryptWithByteArray(string strText, string strEncrypt)
          {
              try
              {
                  byte[] rgbKey = new byte[20];
                  rgbKey = System.Text.Encoding.UTF8.GetBytes(strEncrypt.Substring(0, 8));
                  DESCryptoServiceProvider dESProvider = new DESCryptoServiceProvider();
                  byte[] byteConvert;
                  byteConvert = System.Convert.FromBase64String(strText);

                  MemoryStream memStream = new MemoryStream();
                  CryptoStream cs = new CryptoStream(memStream, dESProvider.CreateDecryptor(rgbKey, mInitializationVector),
                                                                                                  CryptoStreamMode.Write);
                  cs.Write(byteConvert, 0, byteConvert.Length);
                  cs.FlushFinalBlock();

                  return System.Text.Encoding.UTF8.GetString(memStream.ToArray());
              }
              catch (Exception ex)
              {
                  throw ex;
              }
          }

          public string EncryptedPassword
          {
              get;
              private set;
          }

      }

		/// <summary>
		/// The object and string argument that Abort(string) passes, through reflection, to the
		/// named handler method.
		/// </summary>
		internal class CPAbortHandlerAndParam
		{
			internal string AbortHandlerParameter { get; private set; }

			internal object AbortHandlerModule { get; private set; }

			internal CPAbortHandlerAndParam(object objAbortHandlerModule, string handlerParameter)
			{
				AbortHandlerParameter = handlerParameter;
				AbortHandlerModule = objAbortHandlerModule;
			}
		}

    public delegate void AbortDelegate(object sender, EventArgs e);

    public delegate void ClientAbortedTheCPEventHandler(CommandProcessor sender, CPInterruptEventArgs e);

	/// <summary>
	/// Direction of EncryptOrDecryptFile; it also chooses which stream carries the header and
	/// password.
	/// </summary>
	public enum CryptoAction : int
	{ ActionEncrypt = 1, ActionDecrypt = 2 }

		public delegate void CustomCPAbortHandler(string strParameter);

		public delegate DialogResult DisplayDialog(DisplayDialogEventArgs e);

		private delegate DialogResult DisplayDialogDelegate(DisplayDialogEventArgs e);

		public delegate DialogResult DisplayDialogEventHandler(CommandProcessor sender, DisplayDialogEventArgs e);

		public delegate object MDIChildOperation(MDIChildOperationEventArgs e);

		/// <summary>
		/// Errors mac_CompressMacroInPlace can report; NoError together with a zero size means
		/// nothing was loaded.
		/// </summary>
		internal enum MacroLoadTimeErrors : short
		{
			NoError = 0,
			MismatchedParentheses = 1,
			MismatchedQuotationMarks = 2,
		}

		/// <summary>
		/// Character codes the compressor tests; NAME_Statement_Token is written in place of the
		/// NAME keyword and is what ExtractMacroText searches for.
		/// </summary>
		internal enum MacroLoadTimeTokens : int
		{
			Comment = 33,
			CarriageReturn = 13,
			Tab = 9,
			Blank = 32,
			Newline = 10,
			DoubleQuote = 34,
			OpeningSingleQuote = 96,
			ClosingSingleQuote = 39,
			LeftParenthesis = 40,
			RightParenthesis = 41,
			NAME_Statement_Token = 1,
		}

		/// <summary>
		/// Line kinds from AnalyzeKeyword; each decides how ParseMacroText sets jump offsets or
		/// rewrites the line.
		/// </summary>
		internal enum MacroLogic : int
		{
			If_Statement = 2,
			Else_Statement = 3,
			EndIf_Statement = 4,
			While_Statement = 5,
			EndWhile_Statement = 6,
			On_Error_Statement = 7,
			Generate_Error_Statment = 8,
			Non_Control_Statement = 9,
		}

		/// <summary>
		/// Which quote style is open while compressing: STYLE_A for double quotes, STYLE_B for
		/// backquote strings closed by a single quote.
		/// </summary>
		internal enum MacroParseStyles : int
		{
			NO_STYLE = 0,
			STYLE_A = 1,
			STYLE_B = 2,
		}

		public delegate int MainWindowOperation(MainWindowOperationEventArgs e);

		public delegate void MenuChangeEventHandler(CommandProcessor sender, MenuChangeEventArgs e);

    public delegate void MessageChangeEventHandler(CommandProcessor sender, MessageChangeEventArgs e);

		public delegate void PerformCPCommandDelegate(string command);

		private delegate MessageBoxResult WPFDisplayDialogDelegate(MSDChem.WPF.DisplayDialogEventArgs e);
    }
}
