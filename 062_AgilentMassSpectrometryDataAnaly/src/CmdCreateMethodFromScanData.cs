namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    /// <summary>
    /// command for creating a calibration method from a scan file...
    /// no peak detection involved.
    /// </summary>
    [CommandClass("QuantCreateMethodFromScanData")]
    public sealed class CmdCreateMethodFromScanData  : CmdMethodFromScanDataBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="context">command context</param>
        /// <param name="sampleDirPath">the directory of the scans folder containing all csa samples</param>        
        public CmdCreateMethodFromScanData(AppCommandContext context, string sampleDirPath, 
            string libMethodPath, bool withLibSearch, int numberOfQualifiers, 
            double minMz, double minRelAbundance, string ionQualityMetric, string massWeighting, 
            double[] mzExclusionList, bool needAtLeastOneQualifier)
            : base(context, sampleDirPath, libMethodPath, withLibSearch, numberOfQualifiers, minMz, minRelAbundance, ionQualityMetric, massWeighting, mzExclusionList, needAtLeastOneQualifier)
        {
        }
    
        /*
         * For SIM methods
         */
        /// <summary>
        /// constructor to be used for creating SIM methods
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sampleDirPath"></param>
        /// <param name="libMethodPath"></param>
        /// <param name="withLibSearch"></param>
        /// <param name="numberOfQualifiers"></param>
        /// <param name="createSIMMethod"></param>
        [CommandEntry]
        public CmdCreateMethodFromScanData(AppCommandContext context, string sampleDirPath, string libMethodPath, bool withLibSearch, 
            int numberOfQualifiers, bool createSIMMethod)
            :base(context,  sampleDirPath,  libMethodPath,  withLibSearch, numberOfQualifiers, createSIMMethod)
        {
        }

        /*
         * For regular methods (for full scan methods)
         */
        /// <summary>
        /// constructor to be used for creating Regular(Full scans) methods
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sampleDirPath"></param>
        /// <param name="libMethodPath"></param>
        /// <param name="withLibSearch"></param>
        /// <param name="numberOfQualifiers"></param>
        [CommandEntry]
        public CmdCreateMethodFromScanData(AppCommandContext context, string sampleDirPath, string libMethodPath, bool withLibSearch,
            int numberOfQualifiers)
            : base(context, sampleDirPath, libMethodPath, withLibSearch, numberOfQualifiers, false)
        {
        }

        /// <summary>
        /// command specific execution, method setup session must be previously activated.
        /// </summary>
        public override object Do()
        {
            // A method-setup session must already be active; this command does not start one. The
            // final argument is passed as a fixed true.
            MethodSetupSession.GetInstance(this.Context).CreateMethodFromScanData(this.SampleDirPath, this.LibraryMethodPath, this.WithLibrarySearch,
                                                                                               this.CreateSIMMethod, this.IonSelectionRules, true);
            return null;
        }

    }
}
