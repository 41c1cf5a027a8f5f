using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This class support the event arguments for a changed method parameter event.
    /// It contains the names of the changed parameters in the method.
    /// These changes are not necessarily validated (validation is provided by SetValidation).
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// A collection of the parameter usage keys that have changed in the method.
        /// </summary>
        readonly string[] m_changedParameterUsageKeys;

        /// <summary>
        /// Constructor taking the usage keys of all changed parameters.
        /// </summary>
        public ParameterChangedEventArgs(string[] changedParameterUsageKeys)
            : base()
        {
            // The array is kept by reference, so callers share and can alter it.
            m_changedParameterUsageKeys = changedParameterUsageKeys;
        }

        /// <summary>
        /// An additional constructor so that only one key can be used if that is all
        /// that is needed.
        /// </summary>
        public ParameterChangedEventArgs(string changedParameterUsageKey)
            : base()
        {
            // Wraps the single key in a one-element array so consumers handle one shape.
            m_changedParameterUsageKeys = new String[1];
            m_changedParameterUsageKeys[0] = changedParameterUsageKey;
        }

        #region Properties
        /// <summary>
        /// a get-only property providing access to the keys of the changed parameters in the method
        /// </summary>
        public string[] ChangedParameterUsageKeys { get { return m_changedParameterUsageKeys; } }
        #endregion
    }
}
