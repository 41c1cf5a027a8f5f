/*
 * A 64-bit integer parameter with a current and a default value, limits that are read through
 * Limits and replaced through SetLimits, and IsValueValid to test a candidate value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.Base;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Diagnostics;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
    public interface ILongParameter : IParameter, IConvertibleValueContainer
    {
        /// <summary>
        /// Suppresses the code-analysis advice to use a property here; the member stays a method
        /// that takes the Int64 to test.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Boolean IsValueValid(Int64 value);
        LongParameterLimit Limits { get; }
        void SetLimits(LongParameterLimit limits);
        Int64 Value { get; set; }
        Int64 DefaultValue { get; set; }
        Boolean Equals(ILongParameter other);
        /// <summary>
        /// new hides the inherited Clone so callers get ILongParameter.
        /// </summary>
        new ILongParameter Clone();
    }
}
