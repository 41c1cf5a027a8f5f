namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Creates, selects, merges, updates and deletes annotations on a plot, and holds the caliper
    /// settings and cached annotations used when new ones are added.
    /// </summary>
    public interface IUIPlotAnnotations
    {        
        //- methods
        /// <summary>
        /// given a proposed IAnannotation interface and category, this method creates and sets properties to given interface
        /// </summary>
        IAnnotation CreateAndInit(AnnotationCategory category, IAnnotation iAnnotation);

        /// <summary>
        /// Deletes all the Annotations on the plot.
        /// </summary> 
        void DeleteAllAnnotations();

        /// <summary>
        /// Deletes any Annotations that are currently anchored.
        /// </summary> 
        void DeleteSelectedAnnotations();

        /// <summary>
        /// Selects/anchors all the Annotations that currently exist.
        /// </summary> 
        void SelectAllAnnotations();

        /// <summary>
        /// gets the Annotations that are currently selected.
        /// </summary> 
        IAnnotation[] GetSelectedAnnotations();

        /// <summary>
        /// Merges all the Annotations that are currently selected  into a single IAnnotation.
        /// </summary> 
        IAnnotation MergeSelectedAnnotations();

        /// <summary>
        /// Updates all the Annotations that are currently selected, with the given IAnnotation values (Text and MzLabelStyle only).
        /// </summary> 
        void UpdateSelectedAnnotation( IAnnotation annotation );

        /// <summary>
        /// signal event when annotation updated
        /// </summary>      
        event UIUpdateAnnotationEventHandler ChangeAnnotationEvent;

        /// <summary>
        /// indicates whether any annotations have been created by the user - true if one or more annotation exists
        /// </summary>
        bool AnyAnnotationsExist { get; } 

        /// <summary>
        /// indicates whether any created annotations are highlighted by the user - true if one or more annotation is highlighted
        /// </summary>
        bool AnyHighlightedAnnotationsExist { get; } 

        /// <summary>
        /// cancels the process of adding a new annotation to the plot
        /// </summary>
        void CancelAddAnnotation();

        /// <summary>
        /// Gets the current AnnotationList, which may or may not have been updated.
        /// </summary>
        IAnnotationList GetUpdatedAnnotationList();

        /// <summary>
        /// gets or sets PlotCaliperType
        /// </summary>      
        CaliperType PlotCaliperType { get; set; }

        /// <summary>
        /// gets or sets PlotCaliperMassAssignment
        /// </summary>      
        IsotopicMassAssignment CaliperMassAssignment { get; set; }

        /// <summary>
        /// gets or sets PlotCaliperMeasureMode
        /// </summary>      
        CaliperMeasureMode PlotCaliperMeasureMode { get; set; }

        /// <summary>
        /// gets or sets CaliperMassTolerance
        /// </summary>      
            double CaliperMassTolerance { get; set; }

        /// <summary>
        /// gets or sets CaliperMassWindowType
        /// </summary>      
        E_MASSWINDOWTYPE CaliperMassWindowType { get; set; }

        /// <summary>
        /// Cached IAnnotation type of CaliperType Text
        /// </summary> 
        IAnnotation CachedTextAnnotation { get; set; }

        /// <summary>
        /// Cached IAnnotation type of CaliperType Image
        /// </summary> 
        IAnnotation CachedImageAnnotation { get; set; }

        ///<summary>
        /// Cached IAnnotation  of CaliperType DeltaMassCaliper
        /// </summary>
        IAnnotation CachedDeltaMassCaliper { get; set; }
    }
}
