using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Args class for Property.ValueChanged() events.
    /// </summary>
    public class ValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The property usage key for the related property
        /// </summary>
        readonly string m_usageKey;

        /// <summary>
        /// ctor for the args class, that takes a property usage key as the required info
        /// </summary>
        /// <param name="usageKey">Property Usage key for the related property</param>
        public ValueChangeEventArgs(string usageKey)
            : base()
        {
            // Stored unchanged; null is accepted.
            m_usageKey = usageKey;
        }

        #region Properties

        /// <summary>
        /// Get the PropertyUsageKey for the parameter whose value has changed
        /// </summary>
        public string UsageKey { get { return m_usageKey; } }
        #endregion
    }
}
