/*
 * Carries the settings for displaying one kind of value: its value type, unit, precision type and
 * digit count. Every interface member is implemented explicitly, so callers must hold the object
 * as IUnitsAndPrecision to read, set, copy or compare these settings. The class is marked
 * Serializable, so its private fields, including m_version, take part in binary serialization.
 */
using System;
using Agilent.MassSpectrometry.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Value Data Type, Display Units and precision
    /// </summary>
    [Serializable]
    public class UnitsAndPrecision : IUnitsAndPrecision
    {
        private int m_version;
        private DataValueType m_dataValueType;
        private DataUnit m_dataUnit;
        private DisplayPrecisionType m_displayPrecisionType;
        private Int64 m_precisionDigits;

        #region Constructors
        /// <summary>
        /// Defaults are unknown value type, unspecified unit, and fixed precision with 2 digits.
        /// </summary>
        public UnitsAndPrecision()
        {
            m_dataValueType = DataValueType.Unknown;
            m_dataUnit = DataUnit.Unspecified;
            m_displayPrecisionType = DisplayPrecisionType.Fixed;
            m_precisionDigits = 2;
        }

        /// <summary>
        /// Uses the same Fixed, 2-digit precision as the default constructor, with the given type
        /// and unit.
        /// </summary>
        public UnitsAndPrecision(DataValueType dvType, DataUnit dUnit)
        {
            this.m_dataValueType = dvType;
            this.m_dataUnit = dUnit;
            this.m_displayPrecisionType = DisplayPrecisionType.Fixed;
            this.m_precisionDigits = 2;
        }

        /// <summary>
        /// Reads all four settings through the interface. A null source throws
        /// NullReferenceException.
        /// </summary>
        public UnitsAndPrecision(IUnitsAndPrecision source)
        {
            this.m_dataUnit = source.DataUnit;
            this.m_dataValueType = source.DataValueType;
            this.m_displayPrecisionType = source.PrecisionType;
            this.m_precisionDigits = source.PrecisionDigits;
        }

        public UnitsAndPrecision(DataValueType dataValueType, DataUnit dataUnit, DisplayPrecisionType precisionType, Int64 precisionDigits)
        {
            m_dataValueType = dataValueType;
            m_dataUnit = dataUnit;
            m_displayPrecisionType = precisionType;
            m_precisionDigits = precisionDigits;
        }

        #endregion

        /// <summary>
        /// Overwrites all four fields from source, so nothing from the previous state survives.
        /// </summary>
        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;
            m_displayPrecisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
        }

        DataUnit IUnitsAndPrecision.DataUnit
        {
            get
            {
                return m_dataUnit;
            }
            set
            {
                m_dataUnit = value;
            }
        }

        DataValueType IUnitsAndPrecision.DataValueType
        {
            get
            {
                return m_dataValueType;
            }
            set
            {
                m_dataValueType = value;
            }
        }

        /// <summary>
        /// True only when other is non-null and all four settings match. This is a separate
        /// interface method and leaves Object.Equals and GetHashCode unchanged, so collections
        /// still compare instances by reference.
        /// </summary>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision other)
        {
            if (other !=null && m_dataValueType == other.DataValueType && m_dataUnit == other.DataUnit  && m_displayPrecisionType == other.PrecisionType && m_precisionDigits == other.PrecisionDigits)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The setter stores any value, including negatives, without a range check.
        /// </summary>
        Int64 IUnitsAndPrecision.PrecisionDigits
        {
            get
            {
                return m_precisionDigits;
            }
            set
            {
                m_precisionDigits = value;
            }
        }

        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            get
            {
                return m_displayPrecisionType;
            }
            set
            {
                m_displayPrecisionType = value;
            }
        }
    }
}
