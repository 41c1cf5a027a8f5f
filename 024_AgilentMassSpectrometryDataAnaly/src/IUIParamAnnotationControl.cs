namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUIParamAnnotationControl.
    /// </summary>
    public interface IUIParamAnnotationControl
    {
        //- Properties

        /// <summary>
        /// Identifies the original Annotation (typically used to cancel changes
        /// made to the CurrentAnnotation.
        /// </summary>
        IAnnotation OriginalAnnotation { get; set; }

        /// <summary>
        /// Identifies the current Annotation (typically stroed or used to update
        /// the original Annotation, upon saving the changes.
        /// </summary>
        IAnnotation CurrentAnnotation { get; set; }

        /// <summary>
        /// if the data displayed is error data this property contains the error message.
        /// Else If no error is noted it returns a null or zero length string.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// indicates the x axis data unit of the data being displayed which cantherefore be used in the annotation exporting
        /// </summary>
        DataUnit XDataUnit { get; set; }

        //- methods
        /// <summary>
        /// Initializes the IUIParamAnnotationControl based on the settings
        /// available in the ParameterSet.
        /// </summary>
        void InitializeControl();
    }
}
