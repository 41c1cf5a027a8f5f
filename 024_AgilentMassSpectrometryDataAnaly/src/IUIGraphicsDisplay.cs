namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Provides graph data values for I/O.
    /// </summary>
    public interface IUIGraphicsDisplay
    {
        /// <summary>
        /// Retrieves the current value.
        /// </summary>
        /// <returns>Int32 index</returns>
        /// <remarks>
        /// For sorted list of plots player.  The internal concept of the index is opposite the UI concept. 
        /// The top index is the lowest and therefore is 0.
        /// </remarks>
        int TopPlot { get; set; }

        /// <summary>
        /// Gets/Sets the boxzoom mode.
        /// </summary>
        /// <returns>Boolean; True = 'Auto scale on zoom' checkbox is checked.  False = unchecked.</returns>
        /// <remarks>
        /// This property can only be used at DATA ANALYSIS level, and not within canned player
        /// </remarks>
        bool BoxZoomAutoScaleMode { get; set; }

        /// <summary>
        /// Return an array of the indice of the plots that has not been turned off
        /// </summary>
        /// <returns>array of Int32 indice</returns>
        /// <remarks>
        /// This method can only be used at DATA ANALYSIS level, and not within canned player
        /// </remarks>
        int[] VisiblePlots { get; }

        /// <summary>
        /// Gets/Sets the linked X axis range.
        /// </summary>
        IRange LinkedXAxisRange {get; set;}

        //- methods

        /// <summary>
        /// Gets selected extracted plot X and Y zoom ranges, items with no selected range will not be included.
        /// </summary> 
        SetXYZoomRangeParam[] RetrieveZoomRanges();

        /// <summary>
        /// Get selected ranges on the plot with specified item id.
        /// </summary> 
        RangeCollection RetrieveSelectedRanges(int ItemId);

        /// <summary>
        /// Changes the top plot on the display.
        /// </summary>
        void TopPlotNext();

        /// <summary>
        /// Changes the top plot on the display.
        /// </summary>
        void TopPlotPrevious();

        /// <summary>
        /// This method unzooms back one step on the graph.  If this step is the first step, then
        /// the graph is completely unzoomed.
        /// </summary>
        void UnzoomStep();

        /// <summary>
        /// Sets the mouse tool mode.
        /// </summary>
        /// <param name="mouseMode">MouseTool enum</param>
        void ChangeMouseMode(MouseTool mouseMode);

        /// <summary>
        /// Turns off overlaid mode.
        /// </summary>
        void DisableOverlaidMode();

        /// <summary>
        /// Adjust the displayed ranges on the graphic, only the adjustedRange's ranges will be updated
        /// </summary>
        void AdjustDisplayedRanges(IAdjustedExctrationRanges adjustedExtraction);

        /// <summary>
        /// Autoscale the graphic view according to autoscaleModel setting, after the autoscale the zoom log will be reset.
        /// </summary>
        void Autoscale(PlotAutoscaleMode autoscaleMode);

        /// <summary>
        ///  Enable or disable adjust peak threshold mode chart
        /// </summary>
        void AdjustPeakThreshold(bool enter, int ItemId);

        //- events

        /// <summary>
        /// Public event when the defaults for Electronic Signature are extracted.
        /// </summary>
        event UIGraphicsExtractDefaultEventHandler ExtractDefaultEvent;

        /// <summary>
        /// Public event when the mouse tool changes.
        /// </summary>
        event UIGraphicsMouseModeEventHandler ChangeMouseModeEvent;

        /// <summary>
        /// Public event when the Overlaid mode changes.
        /// </summary>
        event UIGraphicsOverlaidModeEventHandler ChangeOverlaidModeEvent;

         /// <summary>
        /// Public event when ManualIntegration signal is pressed.
        /// </summary>
        event UIGraphicsManualIntegrationEventHandler ManualIntegrationEvent;

        /// <summary>
        /// Public event when AdjustPeakThreshold signal is pressed.
        /// </summary>
        event UIGraphicsAdjustPeakThresholdEventHandler AdjustPeakThresholdEvent;    
    
        /// <summary>
        /// Public event when x axis range of linked display is changed.
        /// </summary>
        event System.EventHandler ChangedLinkedXAxisRangeEvent;
    }
}
