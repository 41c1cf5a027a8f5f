/*
 * Holds settable text for the X axis label, its unit label and the Y axis label.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPlotPreferences
    {
        string XAxisLabel { get; set; }
        string XAxisUnitLabel { get; set; }
        string YAxisLabel { get; set; }
    }
}
