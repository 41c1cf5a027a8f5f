namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Windows.Forms;


    /// <summary>
    /// The contract between a parameter dialog and the parameter control it hosts.
    /// </summary>
    public interface ICommonBaseParamControl
    {
        /// <summary>
        /// Raised when any button within the ParamControl is pressed. This includes
        /// the user-specified Apply, OK, Cancel buttons, and the Reset buttons.
        /// </summary>
        event ParamControlButtonPressEventHandler ButtonPressEvent;

        /// <summary>
        /// Makes sure the user data is valid. Failure here would need to show an error
        /// MsgBox for the user to fix the issue. Useful for the OK button handler. Not everyone
        /// may find this feature useful to continue processing the OK button. ParamControl2
        /// should provide functions such as this for everyone, but they may not find it useful.
        /// </summary>
        /// <returns></returns>
        bool ContinueOKButtonPress();

        /// <summary>
        /// Tells whether the user has highlighted any rows, which HighlightedData then returns.
        /// </summary>
        bool HasHighlightedData();

        int[] HighlightedData();

        /// <summary>
        /// Lets the caller know whether a given button can be pressed at present.
        /// </summary>
        bool ButtonEnabled(ParamControlButtons button);
        /// <summary>
        /// This function is only needed if the dialog has outside parameter buttons that may perform some
        /// input validation on their own before actually calling the data changed or OK, cancel functions
        /// to apply the changes. This code below assumes the calling program has its own instance of m_PsetControl
        /// which is raisong this function to DialogControl. The user may want to use their own DialogControl's m_PsetControl
        /// to do the apply or OK button pressing based on the button enum.
        /// </summary>
        void ProcessExternalButtonPress(ParamControlButtons button);

        /// <summary>
        /// Causes the ParamControl to refresh the individual controls to match the psetDataInUse value.
        /// </summary>
        void RefreshUI();
    }
}
