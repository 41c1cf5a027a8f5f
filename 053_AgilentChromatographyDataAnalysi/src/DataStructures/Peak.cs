namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.IO;
    using System.Runtime.InteropServices;
    using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

    /// <summary>
    /// The peak with all properties being set and is accessed by the property usually declared m_propertyName.
    /// The base line is a polynominal (linear) and the peak code is string (Rohdaten) 
    /// </summary>
    [Serializable]
    public class Peak : IPeak
    {
        #region Constructors (3) 

        /// <summary>
        /// Initializes a new instance of the <see cref='T:Peak'/> class and clones this peak.
        /// </summary>
        /// <param name='peak'>Peak to be cloned.</param>
        public Peak(Peak peak)
        {
            // Values are read through the source's virtual getters and written through this
            // instance's setters, so overrides on either side take part. A null peak throws here.
            this.StartTime = peak.StartTime;
            this.EndTime = peak.EndTime;
            this.RetentionTime = peak.RetentionTime;
            this.StartBase = peak.StartBase;
            this.EndBase = peak.EndBase;
            this.RetentionBase = peak.RetentionBase;
            this.StartHeight = peak.StartHeight;
            this.EndHeight = peak.EndHeight;
            this.RetentionHeight = peak.RetentionHeight;
            this.Width = peak.Width;
            this.Area = peak.Area;
            this.Symmetrie = peak.Symmetrie;
            // Base, Tag and Label are reference assignments, so the copy shares those objects with
            // the source peak.
            this.Base = peak.Base;
            this.PeakFlags = peak.PeakFlags;
            this.PeakCode = peak.PeakCode;
            this.PeakType = peak.PeakType;
            this.Tag = peak.Tag;
            this.Label = peak.Label;
            this.Name = peak.Name;
            this.MainPeak = peak.MainPeak;
            this.BaseLineModel = peak.BaseLineModel;
        }

        /// <summary>
        /// Default constructor.
        /// Initializes a new instance of the <see cref='T:Peak'/> class and resets this peak.
        /// </summary>
        public Peak()
        {
            // Reset all the values
            this.Reset();
        }

        #endregion Constructors 

        #region Methods (7) 

        /// <summary>
        /// Gets a copy of this peak and return it as an IPeak.
        /// </summary>
        /// <returns>Clone of this Peak as an IPeak.</returns>
        virtual public IPeak GetCopy()
        {
            // Always builds a plain Peak; a derived type keeps its extra state in the copy only by
            // overriding this.
            return new Peak(this);
        }

        /// <summary>
        /// Reset all member variables to their initial defaulted values.
        /// </summary>
        virtual public void Reset()
        {
            // Reset is called from the default constructor, so an override runs before a derived
            // constructor body. It writes fields directly, so overridden setters are bypassed.
            this.m_StartTime = 0.0;
            this.m_EndTime = 0.0;
            this.m_RetentionTime = 0.0;
            this.m_StartBase = 0.0;
            this.m_EndBase = 0.0;
            this.m_RetentionBase = 0.0;
            this.m_StartHeight = 0.0;
            this.m_EndHeight = 0.0;
            this.m_RetentionHeight = 0.0;
            this.m_Width = 0.0;
            this.m_Area = 0.0;
            this.m_Symmetrie = 0.0;
            // A fresh baseline on every reset keeps Base non-null and unshared between peaks.
            this.m_Baseline = new BaselineLinear();
            this.m_PeakFlags = 0;
            // Strings reset to empty, while Tag and Label reset to null.
            this.m_PeakCode = "";
            this.m_PeakType = PeakTypeEnum.Unknown;
            this.m_Tag = null;
            this.m_Label = null;
            this.m_Name = "";
            this.m_MainPeak = false;
            this.m_BaseLineModel = 0;
        }

        /// <summary>
        /// Writes the XML of Peak.
        /// </summary>
        /// <param name='xmlDataFile'>XML data file.</param>
        /// <returns>true if successful.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteToXml(string xmlDataFile)
        {
            StreamWriter myWriter = null;
            bool successfulWrite = false;
            // A StreamWriter opened on a path creates the file or overwrites an existing one.
            try
            {
                // Create an instance of the XmlSerializer specifying type.
                XmlSerializer mySerializer = new XmlSerializer(typeof(Peak));
                // A StreamWriter is needed to write the XML document.
                myWriter = new StreamWriter(xmlDataFile);
                mySerializer.Serialize(myWriter, this);
                successfulWrite = true;
            }
            catch (Exception exception)
            {
                // Any failure is traced and rethrown, so a returned value is always true.
                TraceModule.Log.ExceptionSimplistic(exception);
                throw exception;
            }
            finally
            {
                // myWriter is still null when opening the file failed.
                if (null != myWriter)
                {
                    myWriter.Close();
                }
            }
            return successfulWrite;
        }

        /// <summary>
        /// Reads an XML Peak data.
        /// </summary>
        /// <param name='xmlDataFile'>XML data file.</param>
        /// <returns>Peak from XML read.</returns>
        public Peak ReadFromXml(string xmlDataFile)
        {
            // Returns a new Peak and leaves this instance unchanged. A missing file gives null
            // rather than an exception.
            Peak loadedPeak = null;

            if (File.Exists(xmlDataFile))
            {
                FileStream fileStream;
                XmlSerializer serializer = new XmlSerializer(typeof(Peak));

                // The file is opened before the try, so a failure here propagates without being
                // traced.
                fileStream = new FileStream(xmlDataFile, FileMode.Open);
                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // A document carrying a DOCTYPE makes the reader throw, and with no resolver
                    // no external resource is fetched.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fileStream, settings))
                    {
                        loadedPeak = (Peak)serializer.Deserialize(reader);
                    }
                }
                catch (NullReferenceException exception)
                {
                    // Each catch traces the exception and rethrows it; the three branches behave
                    // alike.
                    TraceModule.Log.ExceptionSimplistic(exception);
                    throw exception;
                }
                catch (IOException exception)
                {
                    TraceModule.Log.ExceptionSimplistic(exception);
                    throw exception;
                }
                catch (Exception exception)
                {
                    TraceModule.Log.ExceptionSimplistic(exception);
                    throw exception;
                }
                finally
                {
                    // The reader does not close the stream it was given, so the stream is closed
                    // here, also when deserialization throws.
                    fileStream.Close();
                }
            }
            return loadedPeak;
        }

        #endregion Methods 

        #region Properties (16) 

        /// <summary>
        /// Gets or sets the Area.
        /// </summary>
        /// <value>The Area.</value>
        virtual public double Area
        {
            get { return m_Area; }
            set { m_Area = value; }
        }

        /// <summary>
        /// Gets or sets the base.
        /// </summary>
        /// <value>The base.</value>
        [XmlIgnore]
        virtual public IBaseline Base
        {
            // Callers may replace the baseline, including with null; only Reset restores a
            // BaselineLinear.
            get { return m_Baseline; }
            set { m_Baseline = value; }
        }

        /// <summary>
        /// Gets or sets the EndBase point.
        /// </summary>
        /// <value>The EndBase point.</value>
        virtual public double EndBase
        {
            get { return m_EndBase; }
            set { m_EndBase = value; }
        }

        /// <summary>
        /// Gets or sets the EndHeight point.
        /// </summary>
        /// <value>The EndHeight.</value>
        virtual public double EndHeight
        {
            get { return m_EndHeight; }
            set { m_EndHeight = value; }
        }

        /// <summary>
        /// Gets or sets the EndTime point.
        /// </summary>
        /// <value>The EndTime.</value>
        virtual public double EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// Gets or sets the RetentionBase point.
        /// </summary>
        /// <value>The RetentionBase.</value>
        virtual public double RetentionBase
        {
            get { return m_RetentionBase; }
            set { m_RetentionBase = value; }
        }

        /// <summary>
        /// Gets or sets the RetentionHeight point.
        /// </summary>
        /// <value>The RetentionHeight.</value>
        virtual public double RetentionHeight
        {
            get { return m_RetentionHeight; }
            set { m_RetentionHeight = value; }
        }

        /// <summary>
        /// Gets or sets the RetentionTime point.
        /// </summary>
        /// <value>The RetentionTime.</value>
        virtual public double RetentionTime
        {
            get { return m_RetentionTime; }
            set { m_RetentionTime = value; }
        }

        /// <summary>
        /// Gets or sets the StartBase point.
        /// </summary>
        /// <value>The StartBase point.</value>
        virtual public double StartBase
        {
            get { return m_StartBase; }
            set { m_StartBase = value; }
        }

        /// <summary>
        /// Gets or sets the StartHeight point.
        /// </summary>
        /// <value>The StartHeight point.</value>
        virtual public double StartHeight
        {
            get { return m_StartHeight; }
            set { m_StartHeight = value; }
        }

        /// <summary>
        /// Gets or sets the StartTime point.
        /// </summary>
        /// <value>The StartTime point.</value>
        virtual public double StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        /// <summary>
        /// Gets or sets the Symmetrie.
        /// </summary>
        /// <value>The Symmetrie.</value>
        virtual public double Symmetrie
        {
            get { return m_Symmetrie; }
            set { m_Symmetrie = value; }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        virtual public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        #region ManagedPeak Specifics

        /// <summary>
        /// Gets or sets the Label.
        /// </summary>
        /// <value>The Label.</value>
        virtual public object Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }

        /// <summary>
        /// Gets or sets the MainPeak.
        /// </summary>
        /// <value>The MainPeak.</value>
        virtual public bool MainPeak
        {
            // U1 marshals the flag as one byte for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_MainPeak; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_MainPeak = value; }
        }

        /// <summary>
        /// Gets or sets the BaseLineModel.
        /// </summary>
        /// <value>The BaseLineModel.</value>
        virtual public int BaseLineModel
        {
            get { return m_BaseLineModel; }
            set { m_BaseLineModel = value; }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        virtual public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Gets or sets the PeakCode.
        /// </summary>
        /// <value>The PeakCode.</value>
        virtual public string PeakCode
        {
            get { return m_PeakCode; }
            set { m_PeakCode = value; }
        }

        /// <summary>
        /// Gets or sets the PeakFlags.
        /// </summary>
        /// <value>The PeakFlags.</value>
        virtual public int PeakFlags
        {
            get { return m_PeakFlags; }
            set { m_PeakFlags = value; }
        }

        /// <summary>
        /// Gets or sets the PeakType.
        /// </summary>
        /// <value>The PeakType.</value>
        virtual public PeakTypeEnum PeakType
        {
            get { return m_PeakType; }
            set { m_PeakType = value; }
        }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        /// <value>The Tag.</value>
        virtual public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        #endregion ManagedPeak Specifics

        #endregion Properties 

        #region Fields (16) 

        /// <summary>
        /// The end time.
        /// </summary>
        private double m_EndTime;

        /// <summary>
        /// The end base point.
        /// </summary>
        private double m_EndBase;

        /// <summary>
        /// The end height.
        /// </summary>
        private double m_EndHeight;

        /// <summary>
        /// The label.
        /// </summary>
        private object m_Label;

        /// <summary>
        /// The retention base point.
        /// </summary>
        private double m_RetentionBase;

        /// <summary>
        /// The retention height.
        /// </summary>
        private double m_RetentionHeight;

        /// <summary>
        /// The retention time.
        /// </summary>
        private double m_RetentionTime;

        /// <summary>
        /// The start time.
        /// </summary>
        private double m_StartTime;

        /// <summary>
        /// The start base point.
        /// </summary>
        private double m_StartBase;

        /// <summary>
        /// The start height.
        /// </summary>
        private double m_StartHeight;

        /// <summary>
        /// Symmetrie;
        /// </summary>
        private double m_Symmetrie;

        /// <summary>
        /// The total peak area.
        /// </summary>
        private double m_Area;

        /// <summary>
        /// The baseline.
        /// </summary>
        private IBaseline m_Baseline;

        /// <summary>
        /// m_MainPeak
        /// </summary>
        private bool m_MainPeak;

        /// <summary>
        /// The baseline model.
        /// </summary>
        private int m_BaseLineModel;

        /// <summary>
        /// Name for Peak.
        /// </summary>
        private String m_Name;

        /// <summary>
        /// This peakcode format .
        /// </summary>
        private string m_PeakCode;

        private int m_PeakFlags;

        private PeakTypeEnum m_PeakType;

        /// <summary>
        /// The tag allowing data to be associated with a peak.
        /// </summary>
        private object m_Tag;

        /// <summary>
        /// The width.
        /// </summary>
        private double m_Width;

        #endregion Fields 
    }
}
