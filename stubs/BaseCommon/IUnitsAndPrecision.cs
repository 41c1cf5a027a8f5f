// Stands in for the data-system base contract of a value's type, unit and display precision (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IUnitsAndPrecision
    {
        DataValueType DataValueType { get; set; }

        DataUnit DataUnit { get; set; }

        DisplayPrecisionType PrecisionType { get; set; }

        Int64 PrecisionDigits { get; set; }

        void CopyFrom(IUnitsAndPrecision source);

        bool Equals(IUnitsAndPrecision other);
    }
}
