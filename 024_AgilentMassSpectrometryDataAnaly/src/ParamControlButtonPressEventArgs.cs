using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This class provides the event arguments for when an action is requested from a panel control
    /// </summary>
    public class ParamControlButtonPressEventArgs : EventArgs
    {
        /// <summary>
        /// typed member that detects the button that has been pressed
        /// </summary>
        ParamControlButtons m_button;

        /// <summary>
        /// Constructor that initializes the contained enum value
        /// </summary>
        /// <param name="button">which of the available buttons has been pressed</param>
        public ParamControlButtonPressEventArgs(ParamControlButtons button) : base()
        {
            m_button = button;
        }

        #region Properties
        /// <summary>
        /// the button that has triggered this event arg
        /// </summary>
        public ParamControlButtons button { get { return m_button; } }
        #endregion
    }
}
