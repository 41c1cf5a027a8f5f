/*
 * Holds per-user paths, display flags and layout sizes as plain auto-properties behind the
 * IUserSettings interface. Properties with initializers start at those values. Every other
 * property starts at its type's default, so strings are null, flags false and numbers zero until
 * set.
 */
using AppSettingsCore;
using System.Collections.Generic;

namespace BrilaTro.Data
{
   public class UserSettings: IUserSettings
   {
      public string DataPath { get; set; }
      public string MergePath { get; set; }
      public string BatchName { get; set; }
      /// <summary>
      /// With no initializer, this starts at the PeakLabels value 0.
      /// </summary>
      public PeakLabels PeakLabel { get; set; }
      public bool ChromatogramSelectionBoxForAll { get; set; }
      public bool ChromatogramQuantNotFoundPeaks { get; set; }
      public bool ChromatogramOverlayReferenceSampleSignal { get; set; }
      public bool ChromatogramDisplayFid { get; set; }
      public bool ChromatogramDisplayFidAlign { get; set; }
      public bool ChromatogramDisplayTic { get; set; }
      public bool PeakLabelName { get; set; }
      /// <summary>
      /// Both zoom values start at 0 and accept any double, with no range check in this class.
      /// </summary>
      public double ZoomXStart { get; set; }
      public double ZoomXWidth { get; set; }
      public LineupHeatMapField LineupHeatMapField { get; set; }
      public bool SpectrumFixedScale { get; set; } = true;
      /// <summary>
      /// The default fixed spectrum scale runs from 10 to 450, and the setters do not check that
      /// the minimum stays below the maximum.
      /// </summary>
      public int SpectrumFixedScaleMin { get; set; } = 10;
      public int SpectrumFixedScaleMax { get; set; } = 450;
      public bool PeakDetailAutoYZoom { get; set; }
      public int FormHitGridHeight { get; set; } = 150;
      public bool ChromatogramAutoYZoom { get; set; } = true;
      public int FormMethodTreeWidth { get; set; } = 150;
      public int FormSettingsTreeWidth { get; set; } = 150;
      public double RiCalibrationRtWindow { get; set; } = 0.2;
      public int FormRiCalGridWidth { get; set; } = 150;
      public int FormLineupGridSampleColumnWidth { get; set; } = 180;
      public int PeakLabelRotation { get; set; } = 90;
      public int VisiblePaneCount { get; set; } = 2;
      public int PeakDetailVisiblePaneCount { get; set; } = 2;
      public bool ChromatogramReviewState { get; set; } = true;
      public int KnownCompoundsSuccessiveThreshold { get; set; } = 20;
      public bool PeakDetailShowReference { get; set; }
      public bool ChromatogramShowNoiseRegions { get; set; }
      /// <summary>
      /// Starts as an empty RectDictionary, so a new instance holds no null here until a caller
      /// assigns one.
      /// </summary>
      public RectDictionary FormRectangles { get; set; } = new RectDictionary();
      /// <summary>
      /// Starts as an empty list, and this class places no limit on its order or length.
      /// </summary>
      public List<string> MostRecentBatch { get; set; } = new List<string>();
      public int PeakDetailHeightLimit { get; set; } = 10;
      public bool HitReviewSkipExcluded { get; set; } = true;
      public int PeakDetailControlPanelWidth { get; set; } = 120;
      public bool PeakDetailShowXRaster { get; set; }
      public bool PeakDetailShowYRaster { get; set; }
      /// <summary>
      /// The default is a single string of four space-separated numbers, and splitting it is left
      /// to the code that reads it.
      /// </summary>
      public string PeakDetailMasses { get; set; } = "43 57 71 85";
      public bool PeakDetailAutoAddMasses { get; set; } = true;
      public bool PeakDetailAutoSynchronize { get; set; } = true;
      public int PeakDetailLibraryResultPanelWidth { get; set; } = 200;
      public bool PeakDetailAutoSearch { get; set; } = true;
      public bool PeakDetailShowLibrarySpectrum { get; set; } = true;
      public int PeakDetailLibrarySpectrumHeight { get; set; } = 50;
   }
}
