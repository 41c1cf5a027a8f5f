/*
 * One integration event: its type, an untyped value whose runtime type and supported values are
 * read-only, and flags for time events and use; Clone and Equals are typed to this interface.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIntegrationEventInfo : ICloneable
    {
        IntegrationEventType Event { get; set; }
        Object EventValue { get; set; }
        Type EventValueType { get; }
        Object[] SupportedValuesForEvent { get; }
        Boolean IsTimeEvent { get; set; }
        Boolean IsUsed { get; set; }
        new IIntegrationEventInfo Clone();
        Boolean Equals(IIntegrationEventInfo other);
    }
}
