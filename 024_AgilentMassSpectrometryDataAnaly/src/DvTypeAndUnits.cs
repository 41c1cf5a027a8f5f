using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Class that encapsulates the Type and Units for a data value where the 
    /// IUnitsAndPrecision interface is desired to be used. This is a simple
    /// Unit and Type class that does not implement any notion of changed-flags
    /// or report format
    /// </summary>
    [Serializable]
    public class DvTypeAndUnits : IUnitsAndPrecision
    {
        /// <summary>
        /// Version number for exchange export state
        /// </summary>
        private short m_version;

        private DataValueType m_dataValueType;
        private DataUnit m_dataUnit;

        /// <summary>
        /// Constructor. Initializes the DataValueType and DataUnit to unspecified.
        /// </summary>
        public DvTypeAndUnits()
        {
            m_dataValueType = DataValueType.NotSpecified;
            m_dataUnit = DataUnit.NotSpecified;
        }

        /// <summary>
        /// Constructor with DataValueType and DataUnit as the input.
        /// </summary>
        public DvTypeAndUnits(DataValueType dvType, DataUnit dUnit)
        {
            m_dataValueType = dvType;
            m_dataUnit = dUnit;
        }

        /// <summary>
        /// Copy-constructor
        /// </summary>
        public DvTypeAndUnits(IUnitsAndPrecision source)
        {
            // Only type and unit are copied; this class stores no precision.
            m_dataUnit = source.DataUnit;
            m_dataValueType = source.DataValueType;
        }

        #region IUnitsAndPrecision Members

        /// <summary>
        /// IUnitsAndPrecision.CopyFrom
        /// </summary>
        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;
        }

        /// <summary>
        /// IUnitsAndPrecision.DataUnit
        /// </summary>
        DataUnit IUnitsAndPrecision.DataUnit
        {
            set { m_dataUnit = value; }
            get { return m_dataUnit; }
        }

        /// <summary>
        /// IUnitsAndPrecision.DataValueType
        /// </summary>
        DataValueType IUnitsAndPrecision.DataValueType
        {
            set { m_dataValueType = value; }
            get { return m_dataValueType; }
        }

        /// <summary>
        /// IUnitsAndPrecision.Equals()
        /// </summary>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision otherUP)
        {
            // Equality requires the other object to be a DvTypeAndUnits, so any other
            // implementation with the same type and unit compares unequal.
            DvTypeAndUnits otherDvTypeUnits = otherUP as DvTypeAndUnits;

            if (otherDvTypeUnits != null &&
                m_dataValueType == otherUP.DataValueType &&
                m_dataUnit == otherUP.DataUnit) 
            {
                return true;
            }
            else
            {
                return false; 
            }
        }

        /// <summary>
        /// IUnitsAndPrecision.PrecisionDigits
        /// </summary>
        long IUnitsAndPrecision.PrecisionDigits
        {
            // The setter discards the value and the getter always returns 2, so precision set
            // through the interface is never kept.
            set { }
            get { return 2; }
        }

        /// <summary>
        /// IUnitsAndPrecision.PrecisionType
        /// </summary>
        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            // Always reports decimal display; assignments are ignored.
            set { }
            get { return DisplayPrecisionType.Decimals; }
        }

        #endregion
    }
}
