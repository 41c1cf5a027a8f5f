/*
 * Declares plot report settings: which results and contents to include, switches for overlaid
 * signals and predicted isotopes, where the report goes, and the visible and available data items.
 */
using System;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
   /// <summary>
   /// Interface representing settings that are applicable to the plot report.
   /// </summary>
   public interface IPSetPlotReportSettings : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable
   {
      ContentToInclude ResultsToInclude { get; set; }
      bool ShowOverlayedSignals { get; set; }
      bool ShowCompoundOverlaidSignals { get; set; }
      bool ShowPredictedIsotopes { get; set; }
      bool UseBlockingCall { get; set; }
      ReportContents SelectedContents { get; set; }
      ReportDestination SelectedDestination { get; set; }
      string DestinationPath { get; set; }
      bool ShowOnePlotPerPage { get; set; }
      /// <summary>
      /// The visible and available data items are each an int array rather than a core list.
      /// </summary>
      int [] VisibleDataItems { get; set; }
      int [] AvailableDataItems { get; set; }
      new IPSetPlotReportSettings Clone();
      new bool Equals(IPSetPlotReportSettings other);
   }  // end IPSetPlotReportSettings
}
