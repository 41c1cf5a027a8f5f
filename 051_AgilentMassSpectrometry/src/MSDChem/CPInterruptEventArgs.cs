using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Event interface for CP_InterruptHandler
    /// </summary>
    public class CPInterruptEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction and exposed only through the getter methods.
        /// </summary>
        private InterruptAction iInterruptAction;
        private string myVarAssign;

        /// <summary>
        /// Parametered Constructor for CP_InterruptHandler
        /// </summary>
        /// <param name="iInterruptAction">Interrupt Action(UserCancelled, TimeOut, ActionDelay).</param>
        /// <param name="myVarAssign">Variable assignment.</param>
        public CPInterruptEventArgs(InterruptAction iInterruptAction, string myVarAssign)
        {
            this.iInterruptAction = iInterruptAction;
            this.myVarAssign = myVarAssign;
        }

        /// <summary>
        /// This method returns the Interrupt Action. 
        /// </summary>
        public InterruptAction GetInterruptAction()
        {
            return this.iInterruptAction;
        }

        /// <summary>
        /// This method returns the variable assignment.
        /// </summary>
        public string GetVarAssign()
        {
            return this.myVarAssign;
        }
    }
}
