using System;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Provides information about one actual.
    /// </summary>
    /// <remarks>
    /// Values of integers, double etc will be stored intead
    /// of converting everything to string.
    /// </remarks>
    internal class ActualInfo
    {
        /// <summary>
        /// Defaults to 1, so an object built with the parameterless constructor already holds a
        /// valid positive ID.
        /// </summary>
        private Int32 m_ActualId = 1;
        private double m_Time = 0.0d;
        private Object m_Value = null;

        public ActualInfo()
        {
        }

        /// <summary>
        /// Actual ID. Should be a positive integer
        /// </summary>
        public Int32 ActualId
        {
            get { return m_ActualId; }
            set
            {
                // Zero and negative IDs are rejected; a rejected value leaves the previous ID in
                // place.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value");

                m_ActualId = value;
            }
        }

        /// <summary>
        /// Absolute time of occurrence.
        /// </summary>
        public double Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        /// <summary>
        /// Actual value
        /// </summary>
        public Object Value
        {
            get { return m_Value; }
            set
            {
                // A null value is refused here, but a fresh object still holds null until Value is
                // set, which Validate catches.
                if (value == null)
                    throw new ArgumentNullException("value");

                m_Value = value;
            }
        }

        /// <summary>
        /// Validates the data in this object. Throws exception
        /// if the data is not valid.
        /// </summary>
        public void Validate()
        {
            // Guards objects whose Value was never assigned, since the setter alone cannot prevent
            // that state.
            if (null == m_Value)
                throw new System.IO.InvalidDataException("Actuals value is null");
        }
    }
}
