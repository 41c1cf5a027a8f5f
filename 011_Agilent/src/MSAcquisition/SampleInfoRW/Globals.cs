/*
 * Defines shared string constants for XML work: XPath expressions, element names, file names,
 * extensions and field-type values. It also has one helper that gets an ILocalFileManager from an
 * IDataStorage, throwing InvalidOperationException at each step that fails.
 */
using System;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    public static class Globals
    {
        #region Public Constants
        /// <summary>
        /// Trace source key for tracing.
        /// </summary>
        public const string TraceKey = "SampleInfoRW";

		// xpath used for seeking nodes based on name.
	    public const string ATTRIB = @"//AttributeInformation/Attributes";
	    /// <summary>
	    /// Expressions starting with "//" match nodes at any depth in the document, but
	    /// SAMPLEDATAARRAY has no leading slash, so it is evaluated relative to the current context
	    /// node.
	    /// </summary>
	    public const string JOBDATA = @"//JobDataList/JobData";
	    public const string SAMPLEINFO = "SampleInfo";
	    public const string SAMPLEDATAARRAY = @"SampleInfo/SampleDataArray";

		// XML Element names.
	    public const string ATTRIBUTEID = "AttributeID";
	    public const string SYSTEMNAME = "SystemName";
	    public const string DISPLAYNAME = "HeaderName";
        public const string DATATYPE = "DataType";
	    public const string DATAVALUE = "DataValue";
	    public const string PARAMS = "//Params" ;
	    public const string INSTRNAME= "//InstrumentName";
	    public const string NAME = "Name";
	    public const string DISPNAME = "DisplayName";
		public const string VALUE = "Value";
        public const string UNITS = "Units";
        public const string FIELD = "Field";
        public const string FIELDTYPE = "FieldType";
        public const string OVERRIDDEN = "Overridden";
        public const string SMPINFO = "SampleInfo";
        public const string VERSION = "Version";
        public const string VERSIONSTR = "1.0";
        public const string SMPINFOFILE = "sample_info.xml";
        public const string WKLXML = "worklist.xml";
        public const string CONTENTSXML = "contents.xml";
        public const string DATAFILEEXT = ".d";
        public const string CNTSCHEMAPATH = "Contents.xsd";
        public const string SCHEMAEXT = ".xsd";
        public const string SCHEMAFILENAME = "SampleInfo.xsd";
        public const string DISPNAMEXPATH = "//Field/DisplayName";
        /// <summary>
        /// Composite format string whose {0} takes a field name, so formatting it with ACQMETHOD
        /// gives //SampleInfo/Field[Name='Acq Method'].
        /// </summary>
        public const string XPATHQUERY_GETFIELDWITHNAME = "//SampleInfo/Field[Name='{0}']";
		public const string ACQMETHOD = "Acq Method"; //Do not change "Acq Method" to AcqMethod so that it doesn't break existing tests.
		public const string DAMETHOD = "DA Method"; //Do not change "DA Method" to DaMethod so that it doesn't break existing tests.
		public const string ACQUIREDTIME = "//AcquiredTime";
		public const string ACQSTATUS = "//AcqStatus";
		public const string LOCKEDMODE = "//LockedMode";
		public const string RUNEND = "2";

		//list of Field Types.
		public const string FIELDTYPE_SYSTEM = "SYSTEM";
		/// <summary>
		/// These field-type values are plain strings, so comparisons against them are exact and
		/// case-sensitive unless a caller chooses otherwise.
		/// </summary>
		public const string FIELDTYPE_USER = "USER";
		public const string FIELDTYPE_CUSTOM = "CUSTOM";
		public const string FIELDTYPE_OPTIM = "OPTIM";
	    public const string FIELDTYPE_DEVICE = "DEVICECOLUMN";

        /// <summary>
        /// file extension for file set file
        /// </summary>
        public const string FilesetFileName = ".fileset";

        /// <summary>
        /// logger name
        /// </summary>
        public const string LoggerName = "SampleInfoRW";
        #endregion

        /// <summary>
        /// Gets the service in two steps: it casts the storage to a service provider, then asks
        /// that provider for the file manager. It either returns a non-null instance or throws, so
        /// callers never need to check for null.
        /// </summary>
        public static ILocalFileManager GetLocalFileManager(IDataStorage storage)
        {
            IDataStorageServiceProvider sp = storage as IDataStorageServiceProvider;
            if (sp == null)
            {
                // A null storage also ends up here, because the as-cast gives null. The
                // null-conditional operators keep the message from throwing while the ID is read,
                // and the message simply ends without an ID.
                throw new InvalidOperationException("Failed to get IDataStorageServiceProvider instance from data storage " 
                    + storage?.GetDataStorageInfo()?.ID);
            }

            ILocalFileManager lfm;
            if (!sp.TryGetService<ILocalFileManager>(out lfm))
            {
                throw new InvalidOperationException("Failed to get ILocalFileManager instance from data storage " 
                    + storage?.GetDataStorageInfo()?.ID);
            }

            // TryGetService can report success yet still return null, so this check makes sure the
            // method never returns null.
            if (lfm == null)
            {
                throw new InvalidOperationException("Failed to get ILocalFileManager instance from data storage " 
                    + storage?.GetDataStorageInfo()?.ID);
            }

            return lfm;
        }
    }
}
