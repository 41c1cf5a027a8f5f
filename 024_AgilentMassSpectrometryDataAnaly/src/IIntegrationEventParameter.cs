/*
 * A parameter and collection element whose current and default values are integration event infos,
 * with a settable array of event-type choices and a RestrictValueChoices flag.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Diagnostics;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIntegrationEventParameter : IParameter, ICollectionElement
    {
        IIntegrationEventInfo DefaultValue { get; set; }
        IIntegrationEventInfo Value { get; set; }
        IntegrationEventType[] ValueChoices { get; set; }
        Boolean RestrictValueChoices { get; set; }
        /// <summary>
        /// new hides the inherited Clone so callers get IIntegrationEventParameter directly.
        /// </summary>
        new IIntegrationEventParameter Clone();
        Boolean Equals(IIntegrationEventParameter other);
    }
}
