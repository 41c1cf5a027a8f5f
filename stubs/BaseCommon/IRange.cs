// Stands in for the data-system base type IRange (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A closed range of values from Start to End, with the unit and kind of its values.</summary>
    public interface IRange : ICloneable
    {
        double Start { get; }
        double End { get; }
        bool IsEmpty();
        bool Contains(double value);
        DataUnit DataUnit { get; set; }
        DataValueType DataValueType { get; set; }
    }
}
