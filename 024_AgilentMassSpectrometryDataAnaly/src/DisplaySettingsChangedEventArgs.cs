using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Represents an event that is raised when display settings of a spectrum/chromatogram
    /// are changed.
    /// </summary>
    public delegate void DisplaySettingsChangedEventHandler( object sender, System.EventArgs e );
}
