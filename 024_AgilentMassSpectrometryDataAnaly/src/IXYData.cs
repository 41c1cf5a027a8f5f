using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IXYData.
    /// </summary>
    public interface IXYData : IConsistency, System.ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        /// <summary>
        /// Identifies a title for the content of the XYStore.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Creates a new IXYData instance with a deep copy of the current.
        /// </summary>
        /// <returns>A deep copy.</returns>
        IXYData Clone();

        /// <summary>
        /// Writes the content of current instance IXYData into ASCII file format.
        /// The file format is like:
        /// Point#   XValue  YValue
        ///      1       XV1        YV1
        ///      2       XV2        YV2.
        /// </summary>
        /// <param name="filePath">Complete path to the file</param>
        /// <param name="delimitor">Value data separator</param>
        /// <param name="appendData"> append or recreate specified file</param>
        void WriteFile(string filePath, string delimitor, bool appendData);

        /// <summary> Write the XML representation of this instance IXYData. </summary>
        /// <param name="writer">Where to write the XML data.</param>
        void WriteXML(System.Xml.XmlWriter writer);

        /// <summary>
        ///  Set displaying preferences on the current XYData instance.
        /// </summary>
        void InitializePlotPreferences(IPlotPreferences prefs);

        /// <summary>
        /// Holds the default preference for suppressing negative Y values.
        /// </summary>
        /// <value><c>true</c> if suppress negative Y values; otherwise, <c>false</c>.</value>
        bool DefaultSuppressNegativeYValues { get; set; }

        /// <summary>
        /// Holds the default preference for the render/draw style.
        /// </summary>
        DrawingMode DefaultDrawingMode { get; set; }

        /// <summary>
        /// Gets reference to the data units interface
        /// </summary>
        IDataUnits DataUnits { get; set; }

        /// <summary>
        /// Gets reference to the X units and precision interface.
        /// </summary>
        IUnitsAndPrecision XUnitsAndPrecision { get; }

        /// <summary>
        /// Gets reference to the Y units and precision interface.
        /// </summary>
        IUnitsAndPrecision YUnitsAndPrecision { get; }

        /// <summary>
        /// Gets reference to the limits interface object.
        /// </summary>
        IXYLimits Limits { get; }

        /// <summary>
        /// Get the number of points in the IXYData.
        /// </summary>
        int Count { get; }

        /// <summary> Setting the XYStore affects the type of XYData.</summary>
        /// <remarks>
        /// Since XYStores are partial implementations.  (They must be used with
        /// an IXYData to provide full functionality.)  When setting the XYStore
        /// into the IXYData any additional / missing value will be added / removed.
        /// (For example, if the previous XYStore had a width and it is being set to
        /// XYValueStore then the width values are dropped.  Conversely, if the previous
        /// XYStore only had X and Y values and the it is being set to an FXWStore then
        /// default width values are generated.)
        /// </remarks>
        IXYStore XYStore { get; set; }

        /// <summary>
        /// Gets reference to the acquisition interface.
        /// </summary>
        IAcqMetaData AcquisitionMetaData { get; }

        /// <summary>
        /// Summary description for IXYData.  Converting the X values to new unit with valueContainer
        /// </summary>
        void ConvertToXUnit(IConvertibleValueContainer valueContainer);

        /// <summary>
        /// Create a new PSetUnits to represent the units that can be used to access Datas within current
        /// instance IXYData.  Everytime this method being called, we create a new PSetUnits.
        /// </summary>
        /// <returns>PSetUnits associated with this instance</returns>
        IPSetUnits CreatePSetUnits();

        /// <summary>
        /// Create a new PSetUnits to represent the PSetPrecision for UI displays associated with
        /// this instance IXYData.  Everytime this method being called, we create a new PSetPrecision.
        /// </summary>
        /// <returns>PSetPrecision associated with this instance</returns>
        IPSetPrecision CreatePSetPrecision();

        /// <summary>
        /// Get/Set Compound label associated with this instance IXYData.  The the Compound label will be stored into
        /// This instance IXYData.  Any later modification will just make this label out of date.
        /// </summary>
        string Compoundlabel { get; set; }
    }
}
