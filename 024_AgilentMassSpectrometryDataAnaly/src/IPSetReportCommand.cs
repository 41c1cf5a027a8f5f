/*
 * Declares the settings one report command carries. These cover content selection, the table
 * source and title, the template, the destination and file handling, and column and sorting lists
 * in flat and nested form. Peak limits and the mouse tool complete the set.
 */
using System;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
   /// <summary>
   /// Interface representing settings that are applicable to a report command.
   /// </summary>
   public interface IPSetReportCommand : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable
   {
      ContentToInclude ResultsToInclude { get; set;}
      bool OnlyVisibleColumns { get; set; }
      bool ShowOverlayedSignals { get; set; }
      bool ChromagtogramAnchoredMode { get; set; }
      bool UseBlockingCall { get; set; }
      ReportContents SelectedContents { get; set; }
      long DataItemID { get; set; }
      /// <summary>
      /// TableObject is typed object, so any table source can be assigned and readers must cast it
      /// back.
      /// </summary>
      object TableObject { get; set; }

      string TableTitle { get; set; }

      string SelectedTemplate { get; set; }

      ReportDestination SelectedDestination { get; set; }

      bool UseDefaultFilename { get; set; }
      bool OverwriteExistingData { get; set; }      
      
      string DestinationPath { get; set; }

      long TopPlotID { get; set; }

	  
      ICoreList<string> ColumnNames { get; set; }

      /// <summary>
      /// SortingColumnNames and SortingOrder are separate lists, and this interface does not pair
      /// their entries.
      /// </summary>
      ICoreList<string> SortingColumnNames { get; set; }

      ICoreList<string> SortingOrder { get; set; }

	  string Delimiter { get; set; }
      long Counter { get; set; }
	  long SpectralPeakLimit { get; set; }
      /// <summary>
      /// Only a typed Equals is declared here; Clone comes from ICloneable and returns object.
      /// </summary>
      new bool Equals(IPSetReportCommand other);
      string[][] NestedColumnNames { get; set; }
      string[][] NestedSortingColumnNames { get; set; }
      string[][] NestedSortingOrder { get; set; }
      bool EnableSpectralPeakLimit { get; set; }
      bool IsFilteredRowRequired { get; set; }
      MouseTool MouseTool { get; set; }
   } //end IPSetReportCommand
}
