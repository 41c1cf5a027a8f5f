namespace Agilent.MassSpectrometry.MSDChem
{
    // The integer codes acq.ms stores for the settings AcqMSFile reads; each mirrors the public
    // enum it is decoded into.

    /// <summary>"Acq Mode" in [General].</summary>
    internal enum AcquisitionModeID { Scan = 0, SIM = 1, Profile = 2, ScanAndSIM = 3 }

    /// <summary>"Mode 1" in [Parameters].</summary>
    internal enum EMVModulationModeID { RelativeEMV = 0, AbsoluteEMV = 1, GainFactor = 2 }

    /// <summary>Plot type of a real-time plot; 3 is unused, as in PlotType.</summary>
    internal enum EditPlotTypeID { TotalIonChromatogram = 0, ExtractedIonChromatogram = 1, MassSpectrum = 2, BasePeakChromatogram = 4 }

    /// <summary>"EMSaver" in [General]: 0 is off, 1 to 4 the count limit.</summary>
    internal enum ElectronMultiplierSaverLimit { TenToTheEight = 1, ThreeTimesTenToTheEight = 2, TenToTheNine = 3, ThreeTimesTenToTheNine = 4 }

    /// <summary>"Mode" of the self-cleaning ion source: 0 is no cleaning.</summary>
    internal enum CleaningModeID { Offline = 1, Online = 2 }

    /// <summary>The control action code of a timed event, in TimedEventType order.</summary>
    internal enum ControlAction { ActionTurnHVOff = 0, ActionChangeEMVoltage = 1, ActionActuateValveX = 2, ActionChangeSourceTemp = 3 }
}
