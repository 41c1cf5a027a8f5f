namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Constants specifying the type of action that has occurred to data (or to data objects)
    /// , or to the UI, or to non-data objects that are nonetheless part of the user's overall data
    /// set.
    /// </summary>
    /// <remarks>
    /// This constants enum does not intend to be completely or monolithically descriptive of all
    /// possible data actions.  This list holds the actions common to many different data
    /// types.  It is more effective for most types to create their own actions, which can have
    /// arbitrary, additional context specific to their type and apply those when appropriate.
    /// </remarks>
    public enum DataAction {
        /// <summary> Item added. </summary>
        ItemAdded = 0,
        /// <summary> Item deleted. </summary>
        ItemDeleted = 1,
        /// <summary> Changed highlight. </summary>
        ChangedHighlight = 2,
        /// <summary> Changed check mark. </summary>
        ChangedCheckMark = 3,
        /// <summary> Changed exhibit. </summary>
        ChangedExhibit = 4,
        /// <summary> Extracted mass spectrometry actuals. </summary>
        ExtractedMSActuals = 5,
        /// <summary> Changed plot annotations. </summary>
        ChangedPlotAnnotations = 6,
        /// <summary> Changed units precision of data object. </summary>
        ChangedUnitsPrecisionOfDataObject = 7,
        /// <summary> Changed charge state. </summary>
        ChangedChargeState = 8,
        /// <summary> Changed normalization. </summary>
        ChangedNormalization = 9,
        /// <summary> Changed signal to noise. </summary>
        ChangedSignalToNoise = 10,
        /// <summary> Changed peak list. </summary>
        ChangedPeakList = 11,
        /// <summary> Changed peak list highlights. </summary>
        ChangedPeakListHighlights = 12,
        /// <summary> Changed units precision of display preferences. </summary>
        ChangedUnitsPrecisionOfDisplayPreferences = 13,
        /// <summary> Cleared processing results. </summary>
        ClearedProcessingResults = 14,
        /// <summary> Changed peak labels. </summary>
        ChangedPeakLabels = 15,
        /// <summary> Changed color. </summary>
        ChangedColor = 16,
        /// <summary> Changed description. </summary>
        ChangedDescription = 17,
        /// <summary> Changed data object. </summary>
        ChangedDataObject = 18,
        /// <summary> Changed validation status. </summary>
        ChangedValidationStatus = 19,
        /// <summary> Changed anchored flag. </summary>
        ChangedAnchoredFlag = 20,
        /// <summary> Changed device delays. </summary>
        ChangedDeviceDelays = 21,
        /// <summary> Changed MFG results. </summary>
        ChangedMFGResults = 22,
        /// <summary> Changed selected formula. </summary>
        ChangedSelectedFormula = 23,
        /// <summary> Changed formula highlight. </summary>
        ChangedFormulaHighlight = 24,
        /// <summary> Changed database search results. </summary>
        ChangedDBSearchResults = 25,
        /// <summary> Changed selected database hit. </summary>
        ChangedSelectedDBHit = 26,
        /// <summary> Changed sequence match result. </summary>
        ChangedSequenceMatchResult = 27,
        /// <summary> Changed sequence match hit. </summary>
        ChangedSequenceMatchHit = 28,
        /// <summary> changed spectral library hit </summary>
        ChangeSpectralLibHit = 29,
        /// <summary> changed spectral library results </summary>
        ChangedSpectralLibResult = 30,
        /// <summary> changed library search hit highlight </summary>
        ChangedLibSearchHitHighlight = 31,
        /// <summary> refresh data file </summary>
        RefreshAcqDataFile = 32,
        /// <summary> Changed the X-Zoom range for a compound</summary>
        ChangedXZoomRange = 33,
        /// <summary> Changed the Y-Zoom range for a compound</summary>
        ChangedYZoomRange = 34,
        /// <summary> Changed the X-Zoom range for a compound</summary>
        ChangedXZoomRangeCompound = 35,
        /// <summary> Changed the Y-Zoom range for a compound</summary>
        ChangedYZoomRangeCompound = 36,
        /// <summary> changed Combined ID results </summary>
        ChangedCombinedIDResult = 37,
        /// <summary> changed Best combined ID Hit </summary>
        ChangeBestCombinedIDHit = 38,
        /// <summary> changed combined ID Hit highlight </summary>
        ChangeCombinedIDHitHightlight = 39,
        /// <summary> changed manual ID results </summary>
        ChangedManualIdResult = 40,
        /// <summary> add Annotation Mass Caliper </summary>
        AddAnnotationMassCaliper,
        /// <summary> change Annotation Mass Caliper </summary>
        ChangeAnnotationMassCaliper,
        /// <summary> Change the B and Y ions (ChromPeakList).</summary>
        ChangeMSPeakListWithBYIon,
        /// <summary> ChangedCpdLabel </summary>
        ChangedCpdLabelForFXData,
        /// <summary> changed all ions fragment results </summary>
        ChangeAllIonsFragResults,
        /// <summary> changed library hit scale </summary>
        ChangedCollisionEnergyLibraryHit,
        /// <summary> Emmited when the analysis result has been changed </summary>
        ChangedAnalysisResultsList,
        /// <summary> changed relative quantification results </summary>
        ChangedRelativeQuantResults,
        /// <summary> changed data object visibility </summary>
        ChangedVisibility,
        /// <summary> changed the retention index results </summary>
        ChangedRetentionIndexResults,
        /// <summary> Emmited when the workflow has been completed </summary>
        CompletedWorkflow, 
        /// <summary> Emmitted when the results saved </summary>
        ResultsSaved,
    }
}
