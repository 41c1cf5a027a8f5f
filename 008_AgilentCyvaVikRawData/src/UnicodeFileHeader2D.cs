using System.Diagnostics.CodeAnalysis;
namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Class for dealing with Unicode variant typically stored in
    /// "read-only" .acaml files
    /// </summary>
    public class UnicodeFileHeader2D
    {
        /// <summary>
        /// UnicodeFileHeader3D derives from this class. None of the properties are virtual, so the
        /// derived class can add members, but a same-named member there would hide, not override,
        /// one here.
        /// </summary>
        private int m_iHeaderSize;
        private int m_iHeaderVersion;
        /// <summary>
        /// Every string here is null until a reader assigns it. FileNum is text too, so nothing
        /// here checks that it holds digits.
        /// </summary>
        private string m_strFileNum;
        private string m_strFile;
        private string m_strSampleName;
        private string m_strBarcode;
        private string m_strOperator;
        /// <summary>
        /// Kept as text, not parsed. Inside this class the property named DateTime hides the
        /// System.DateTime type, so code here must write System.DateTime to reach it. The File
        /// property likewise hides System.IO.File.
        /// </summary>
        private string m_strDateTime;
        private string m_strInstModel;
        private string m_strInlet;
        private string m_strMethodFile;
        private string m_strSampleLocation;

        /// <summary>
        /// Gets or sets the overall header size of the UnicodeFileHeader2D.
        /// </summary>
        public int HeaderSize
        {
            get { return m_iHeaderSize; }
            set { m_iHeaderSize = value; }
        }

        /// <summary>
        /// Gets or sets the version of the UnicodeFileHeader2D.
        /// </summary>
        public int HeaderVersion
        {
            get { return m_iHeaderVersion; }
            set { m_iHeaderVersion = value; }
        }

        /// <summary>
        /// Gets or sets the file number.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "Stick with ChemStation identifiers")]
        public  string FileNum
        {
            get { return m_strFileNum; }
            set { m_strFileNum = value; }
        }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        public  string File
        {
            get { return m_strFile; }
            set { m_strFile = value; }
        }

        /// <summary>
        /// Gets or sets the sample name recorded in the file.
        /// </summary>
	    public  string SampleName
        {
            get {return m_strSampleName;}
            set {m_strSampleName = value;}
        }
 
        /// <summary>
        /// Gets or sets the sample barcode
        /// </summary>
	    public  string Barcode
        {
            get {return m_strBarcode;}
            set {m_strBarcode = value;}
        }

        /// <summary>
        /// Gets or sets the operator's name
        /// </summary>
		public  string Operator        
        {
            get {return m_strOperator;}
            set {m_strOperator = value;}
        }

        /// <summary>
        /// Gets or sets the date/time.
        /// </summary>
        public  string DateTime
        {
            get { return m_strDateTime; }
            set { m_strDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the instrument model name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Inst", Justification = "Stick with ChemStation identifiers")]
        public  string InstModel
        {
            get { return m_strInstModel; }
            set { m_strInstModel = value; }
        }

        /// <summary>
        /// Gets or sets the inlet.
        /// </summary>
        public  string Inlet
        {
            get { return m_strInlet; }
            set { m_strInlet = value; }
        }

        /// <summary>
        /// Gets or sets the method file.
        /// </summary>
        public  string MethodFile
        {
            get { return m_strMethodFile; }
            set { m_strMethodFile = value; }
        }

        /// <summary>
        /// Gets or sets the sample location.
        /// </summary>
        public  string SampleLocation
        {
            get { return m_strSampleLocation; }
            set { m_strSampleLocation = value; }
        }
    }
}
