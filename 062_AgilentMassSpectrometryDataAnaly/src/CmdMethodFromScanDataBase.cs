namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    /// <summary>
    /// Base class for creating Regular or SIM methods based on the scan data.     
    /// </summary>
    public abstract class CmdMethodFromScanDataBase : AppCommandBase
    {
        private string sampleDirPath;
        private string libMethodPath;
        private bool withLibSearch;
        private int numberOfQualifiers;
        private IonSelectionRules _rules;
        /// <summary>
        /// Stays false unless the SIM constructor sets it.
        /// </summary>
        private bool createSIMMethod = false; // For Regular methods the default is false, For SIM methods the value will be set in the constructor        
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="context">command context</param>
        /// <param name="sampleDirPath">the directory of the scans folder containing all csa samples</param>        
        protected CmdMethodFromScanDataBase(AppCommandContext context, string sampleDirPath, 
            string libMethodPath, bool withLibSearch, int numberOfQualifiers, 
            double minMz, double minRelAbundance, string ionQualityMetric, string massWeighting, 
            double[] mzExclusionList, bool needAtLeastOneQualifier)
            : base(context)
        {
            this.sampleDirPath = sampleDirPath;
            this.libMethodPath = libMethodPath;
            this.withLibSearch = withLibSearch;
            this.numberOfQualifiers = numberOfQualifiers;
            // The qualifier count given here is the one the ion selection rules use.
            _rules = new IonSelectionRules(numberOfQualifiers);
            _rules.MinMz = minMz;
            _rules.MinRelativeAbundance = minRelAbundance;
            // Enum.Parse is case sensitive here and throws on a name that is not a member of the
            // enum, so a bad metric or weighting string fails construction.
            _rules.IonQualityMetric = (IonQualityMetric)System.Enum.Parse(typeof(IonQualityMetric), ionQualityMetric);
            _rules.MassWeighting = (IonSelectionMassWeighting)System.Enum.Parse(typeof(IonSelectionMassWeighting), massWeighting);
            // Copies the exclusion list so later changes to the caller's array do not affect the
            // rules; a null array throws here.
            _rules.MzExlusionList = new System.Collections.Generic.List<double>(mzExclusionList);
            _rules.NeedAtLeastOneQualifier = needAtLeastOneQualifier;
        }

        /*
         * used for SIM methods
         */
        /// <summary>
        /// an additional parameter createSIMMethod (it will be true for SIM methods and false for regular methods)
        /// <param name="context"></param>
        /// <param name="sampleDirPath"></param>
        /// <param name="libMethodPath"></param>
        /// <param name="withLibSearch"></param>
        /// <param name="numberOfQualifiers"></param>
        /// <param name="createSIMMethod"></param>
        /// </summary>
        protected CmdMethodFromScanDataBase(AppCommandContext context, string sampleDirPath, string libMethodPath, bool withLibSearch,
            int numberOfQualifiers, bool createSIMMethod)
            : base(context)
        {
            this.sampleDirPath = sampleDirPath;
            this.libMethodPath = libMethodPath;
            this.withLibSearch = withLibSearch;
            this.numberOfQualifiers = numberOfQualifiers;
            this.createSIMMethod = createSIMMethod;
            // This path keeps the rules at the defaults of IonSelectionRules apart from the
            // qualifier count.
            _rules = new IonSelectionRules(numberOfQualifiers);
        }
        
        /// <summary>
        /// directory where the sample is stored
        /// </summary>
        protected string SampleDirPath
        {
            get
            {
                return sampleDirPath;
            }
        }

        /// <summary>
        /// library method
        /// </summary>
        protected string LibraryMethodPath
        {
            get
            {
                return libMethodPath;
            }
        }

        /// <summary>
        /// does it include a library search
        /// </summary>
        protected bool WithLibrarySearch
        {
            get
            {
                return withLibSearch;
            }
        }

        /// <summary>
        /// Ion Selection Rules (From the GUI)
        /// </summary>
        protected IonSelectionRules IonSelectionRules
        {
            get
            {
                return _rules;
            }
        }
        /// <summary>
        /// Flag to indentify if we are creating a SIM method 
        /// </summary>
        protected bool CreateSIMMethod
        {
            get
            {
                return createSIMMethod;
            }
        }

        /// <summary>
        /// gets the type of command
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.DataManipulation;
            }
        }

        /// <summary>
        /// gets the command parameter for serialization
        /// </summary>
        public override object[] GetParameters()
        {
            // Only these five values are stored, matching the six-argument CommandEntry
            // constructor; a command rebuilt from them loses any ion selection settings that were
            // passed to the longer constructor.
            return new object[] { sampleDirPath, libMethodPath, withLibSearch, numberOfQualifiers, createSIMMethod };
        }

        /// <summary>
        /// gets the command action string
        /// </summary>
        public override string GetActionString()
        {
            // The library-search text is used even when withLibSearch is false.
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateMethodFromScanDataWithLibrarySearch, sampleDirPath, libMethodPath);
        }
    }    
}
