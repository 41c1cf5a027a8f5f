// Stands in for the data-system base contract of a value range with its type, unit and precision (shared BaseCommon assembly).
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IRange : IUnitsAndPrecision, IConsistency, ICloneable
    {
        double Start { get; set; }

        double End { get; set; }

        double Length { get; }

        bool IsEmpty();

        bool Contains(double value);

        new IRange Clone();

        bool Equals(IRange other);

        string ValueString(bool withUnits, ref int valueCount);

        string ExtendedValueString(bool withUnits, ref int valueCount);

        void WriteXml(XmlWriter writer);
    }
}
