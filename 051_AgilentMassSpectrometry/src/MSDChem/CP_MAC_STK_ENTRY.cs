namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// The contents of this aggregate type are used by the macro stack.
    /// </summary>
    public class CP_MAC_STK_ENTRY
    {
        internal CSymbolTable LocalSymbolTable;
        internal CPbnList PassByNameMacroParameters;
        
        internal MACSP_MACRO_HDR MacroHeader { get; private set; }
        //
        // the offset to the current line
        // and the offset to the next line
        //
        // having these two offsets makes it possible to replace a line in a macro
        // during execution, and have that line get executed
        //
        internal ushort currentLineOffset;
        /// <summary>
        /// This value is copied back into the stack entry by CMacStack.SaveStateToStack.
        /// </summary>
        internal ushort nextLineOffset;
        /// <summary>
        /// We have to make this a parameter so we can tell the difference between an On Error line at offset = 0
        /// and not having an on error set
        /// </summary>
        internal ushort OnErrOffset = 65535;
        /// <summary>
        /// 65535 (ushort.MaxValue) means no On Error handler is set, so offset 0 stays a valid
        /// handler line.
        /// </summary>
        internal bool LocalEcho { get; set; }

        internal CP_MAC_STK_ENTRY(MACSP_MACRO_HDR macroHeader)
        {
            MacroHeader = macroHeader;
        }

        internal void MakeNull()
		{
		    MacroHeader = null;
            // Resetting puts back the 65535 "no handler" marker, not 0, so a cleared entry does
            // not look as if it had a handler at line 0.
            OnErrOffset = 65535;
            LocalSymbolTable = null;
			PassByNameMacroParameters = null;
			nextLineOffset = 0;
			currentLineOffset = 0;
		}
    }
}
