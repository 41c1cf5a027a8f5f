/*
 * Exposes error, warning and change message strings and raises IndicatorIconChangeEvent for
 * subscribers.
 */
using System;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIndicatorIcon
    {
        event System.EventHandler IndicatorIconChangeEvent;
        String ErrorMessage { get; }
        String WarningMessage { get; }
        String ChangeMessage { get; }
    }
}
