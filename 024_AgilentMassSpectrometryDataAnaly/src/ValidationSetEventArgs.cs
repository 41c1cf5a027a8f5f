using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Simple args class to provide property usage key of the data that is being validated
    /// </summary>
    public class ValidationSetEventArgs : EventArgs
    {
        /// <summary>
        /// Usage key of the parameter collection property being validated
        /// </summary>
        readonly string m_usageKey;

        /// <summary>
        /// The ctor of the arg class
        /// </summary>
        /// <param name="usageKey">property usage key of the data being validated</param>
        public ValidationSetEventArgs(string usageKey) : base()
        {
            // Stored unchanged; null is accepted.
            m_usageKey = usageKey;
        }

        #region Properties

        /// <summary>
        /// Get the property usage key of the data being validated
        /// </summary>
        public string ValidatedParameterUsageKey { get { return m_usageKey; } }
        #endregion
    }
}
