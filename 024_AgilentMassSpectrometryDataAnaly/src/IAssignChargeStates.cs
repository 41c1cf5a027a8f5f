namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Charge state assignment interface.
    /// </summary>
    public interface IAssignChargeStates {
        /// <summary>
        /// Assigns the charge states to a peak list.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="peakList">The peak list.</param>
        void AssignChargeStates( IPSetChargeStateAssignment parameters, IPeakList peakList );
    }
}
