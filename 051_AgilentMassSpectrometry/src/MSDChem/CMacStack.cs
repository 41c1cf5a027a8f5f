using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// CMacStack is a specialization of a Stack<CP_MAC_STK_ENTRY> for tracking CommandProcessor nested macro calls.
    /// </summary>
    public class CMacStack : Stack<CP_MAC_STK_ENTRY>
    {
        /// <summary>
        /// This is true while any macro level is active. Push sets it, and it is cleared only when
        /// the globals are reset or through SetRunningState.
        /// </summary>
        protected bool m_fInMac;
        //
        // the global state of the Macro Stack
        // we keep track of the "current" macro found at the top of the stack in this global state
        // each time the stack is modified, this global is updated
        //
        internal CP_MAC_STK_ENTRY m_TopOfMacroStack;


        internal CMacStack()
        {
            // The top entry starts out as an empty record, not null, so the accessors below can
            // read it without a null check. IsEmpty keys off its null MacroHeader.
            m_TopOfMacroStack = new CP_MAC_STK_ENTRY(null);
            ResetMacroGlobals(false);
        }
        // turn globals off
        protected void ResetMacroGlobals(bool usLocalEcho)
        {
            m_fInMac = false;
            // MakeNull clears the record in place. If m_TopOfMacroStack still pointed at a pushed
            // entry, that entry itself would be wiped, so the reset is reached only when the stack
            // holds no levels (the constructor, Pop of the last level, Empty) or when GetTop finds
            // it empty.
            m_TopOfMacroStack.MakeNull();
            m_TopOfMacroStack.LocalEcho = usLocalEcho;
        }

        /// <summary>
        /// This hides Stack.Push, so it runs only through a CMacStack-typed reference. Through a
        /// Stack&lt;CP_MAC_STK_ENTRY&gt; reference the globals would not be updated.
        /// </summary>
        internal // Push a macro onto the stack
            void Push(CP_MAC_STK_ENTRY macroStackEntry)
        {
            // Push the macro onto the stack:
            base.Push(macroStackEntry);
            // Set the global state to reflect the macro being running:
            m_fInMac = true;    // we are running a macro
            // remember the new stack top
            //
            m_TopOfMacroStack = macroStackEntry;
        }

        /// <summary>
        /// The inner this.Pop() resolves to the base Stack.Pop(), not to this overload, so it does
        /// not recurse.
        /// </summary>
        internal // Pop a level of the macro execution stack
            void Pop(bool usLocalEcho)
        {
            CP_MAC_STK_ENTRY macroStackEntry = null;
            if (0 < this.Count)
                this.Pop();

            // Check whether the new stack top is empty:
            if (0 < this.Count)
            {
                // The new top is tracked by reference, so later changes made through
                // m_TopOfMacroStack land in that stack entry.
                macroStackEntry = Peek();   // the new Stack top
            }

            if (null != macroStackEntry)
            {
                m_TopOfMacroStack = macroStackEntry; // pointer to the new stack top
            }
                // Otherwise, we just popped the last level off stack and must update the global:
            else
            {
                // reset macro globals manually, don't try to synthesize a macro stack entry
                ResetMacroGlobals(usLocalEcho);
            }
        }

        // Empty the macro execution stack
        internal
            void Empty(bool bPerformEcho)
        {
            // Deallocate the old stack
            Clear();
            // Revert macro globals to their default values:
            ResetMacroGlobals(bPerformEcho);
        }
        // Get a pointer to the top of the macro stack
        internal
            void GetTop(out CP_MAC_STK_ENTRY topMacroStackEntry)
        {
            // if macro exec stack is empty, init globals and return no macro
            if (IsEmpty())
            {
                // Initialize the globals and return no macro:
                ResetMacroGlobals(false);
                // Callers have to handle a null result here, even though the global top itself
                // stays a non-null empty record.
                topMacroStackEntry = null;
                return;
            }
            // return the global that has been maintained
            topMacroStackEntry = m_TopOfMacroStack;
        }
        // Set the macro exec stack top to the given pointer
        internal
            void SetTop(CP_MAC_STK_ENTRY topMacroStackEntry)
        {
            // Don't do these commands if there's no stack to fiddle with:
            if (!IsEmpty())
            {
                m_TopOfMacroStack = topMacroStackEntry;
            }
        }
        // return true if macro exec stack is empty
        internal
            bool IsEmpty()
        {
            // "Empty" means the tracked top has no macro header, not that Count is zero. After
            // SetTop with an entry whose header is null, this reports empty even while levels are
            // still stacked.
            if (m_TopOfMacroStack == null)
            {
                return true;
            }
            if (m_TopOfMacroStack.MacroHeader == null)
            {
                return true;
            }
            return false;
        }

        // Save the execution state into a stack-based stuct:
        internal
            void SaveStateToStack()
        {
            // if no macro is running, just return
            if (!m_fInMac)
                return;

            // Peek throws on an empty stack, so this relies on m_fInMac being true only while at
            // least one level is pushed.
            CP_MAC_STK_ENTRY top = Peek();
            // Both line offsets are copied back so the caller resumes at the right place when this
            // level becomes the top again.
            top.nextLineOffset = m_TopOfMacroStack.nextLineOffset;
            top.currentLineOffset = m_TopOfMacroStack.currentLineOffset;

            return;
        }

        internal // Scan through the stack of nested macro calls and return a flag signifying
            // whether the passed macro header belongs to a macro which is calling the 
            // other macro
            bool IsMacroOnStack(MACSP_MACRO_HDR idMacro)
        {
            // Stack enumeration runs from the top down, so the search ends at the nearest matching
            // caller. Only header identity counts.
            foreach (CP_MAC_STK_ENTRY macroStackEntry in this)
            {
                // If the supplied handle matches the one in the activation record, return
                // a "success" flag to show we have detected recursion:
                if (macroStackEntry.MacroHeader == idMacro)
                {
                    return true;
                }
            }
            // If we haven't found a match, return a flag showing that the macro isn't
            // already being executed:
            return false;
        }

        /// <summary>
        /// If the stack is empty, only the global copy changes, and the next reset overwrites it.
        /// </summary>
        public void SetLocalEchoFlag(bool fLocalEcho)
        {
            // Don't do this operation unless we are performing a macro:
            if (!IsEmpty())
            {
                // Update the copy of the macro's local echo setting in the stack entry:
                Peek().LocalEcho = fLocalEcho;
            }
            // Copy the macro stack's local echo flag to the global copy:
            m_TopOfMacroStack.LocalEcho = fLocalEcho;
        }

        internal // Copy the new local symbol table into the global entry and the
            // version saved on the macro execution stack:
            void SetLocalSymTab(CSymbolTable localSymbolTable)
        {
            // Peek throws InvalidOperationException on an empty stack, so this and
            // SetOnErrorOffset need at least one pushed level.
            Peek().LocalSymbolTable = localSymbolTable;
            m_TopOfMacroStack.LocalSymbolTable = localSymbolTable;
        }

        internal // Copy the new on-error offset into the global entry and the
            // version saved on the macro execution stack:
            void SetOnErrorOffset(ushort usOnErrorOffset)
        {
            Peek().OnErrOffset = usOnErrorOffset;
            m_TopOfMacroStack.OnErrOffset = usOnErrorOffset;
        }

        internal static ushort GetFirstLineOffset(CP_MAC_STK_ENTRY macroStackEntry)
        {
            // Every macro starts at offset 0, whatever entry is passed.
            return 0;
        }

        internal // Get the current line offset of the given activation record
            //
            static ushort GetCurrentLineOffset(CP_MAC_STK_ENTRY activationRecord)
        {
            return activationRecord.currentLineOffset;
        }

        internal static void SetNextLineOffset(CP_MAC_STK_ENTRY activationRecord, ushort offset)
        {
            activationRecord.nextLineOffset = offset;
        }

        internal // Set whether a macro is running
            void SetRunningState(bool fInMac)
        {
            m_fInMac = fInMac;
        }

        internal // Show if we are in a macro
            bool GetRunningState()
        {
            return m_fInMac;
        }

        internal // Get a copy of the macro being executed
            MACSP_MACRO_HDR GetTopMacro()
        {
            return m_TopOfMacroStack.MacroHeader;
        }

        public // Show whether echo should be performed, based on the value of the
            // local echo flag in the currently used resource:
            bool GetLocalEchoFlag()
        {
            return m_TopOfMacroStack.LocalEcho;
        }

        internal // Return the on-error offset for the macro stack's current top
            ushort GetOnErrorOffset()
        {
            return m_TopOfMacroStack.OnErrOffset;
        }

        internal // Get the current line offset at the top of the stack:
            ushort GetCurrentLineOffset()
        {
            return m_TopOfMacroStack.currentLineOffset;
        }

        internal // Get the pass-by-name parameters of the macro being executed
            //
            CPbnList GetPassByNameSymTab()
        {
            return m_TopOfMacroStack.PassByNameMacroParameters;
        }

        public // Look up the current macro's local symbol table:
            CSymbolTable GetLocalSymTab()
        {
            return m_TopOfMacroStack.LocalSymbolTable;
        }
    };
}
