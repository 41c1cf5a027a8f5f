using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// Most commonly used prerun acquisition characteristics for MS raw files.
    /// </summary>
    public class MsRawDataInformation : IMsRawDataInformation
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MsRawDataInformation() : this(null, null, null, null)
        {            
        }

        /// <summary>
        /// Useful constructor.
        /// </summary>
        /// <param name="acquisitionDetails">Acquisition details.</param>
        /// <param name="simIons">SIM ions.</param>
        /// <param name="basicSignalExtractionParams">Basic signal extraction parameters.</param>
        /// <param name="fragmentVoltages">Fragment voltages.</param>
        public MsRawDataInformation(IMsAcquisitionDetails acquisitionDetails, double[] simIons, 
            System.Collections.Generic.IEnumerable<ChromatogramExtractionParameters> basicSignalExtractionParams, 
            double[] fragmentVoltages)
        {
            // All four values are stored as given. The default constructor leaves them all null,
            // so readers must handle null.
            this.AcquisitionDetails = acquisitionDetails;
            this.SIMIons = simIons;
            // The order must match the full list of basic signals, because entries are paired by
            // position.
            this.BasicSignalExtractionParams = basicSignalExtractionParams;
            this.FragmentVoltages = fragmentVoltages;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Acquisition details.
        /// </summary>
        public IMsAcquisitionDetails AcquisitionDetails { get; private set; }

        /// <summary>
        /// Basic signal extraction parameters. This MUST be in the same order as the
        /// full list of basic signals.
        /// </summary>
        public IEnumerable<ChromatogramExtractionParameters> BasicSignalExtractionParams
        {
            get; private set;
        }

        /// <summary>
        /// Fragment voltages.
        /// </summary>
        public double[] FragmentVoltages
        {
            // This is get-only, so it is fixed once set by the constructor.
            get;
        }

        /// <summary>        
        /// SIM ions.
        /// </summary>
        public double[] SIMIons { get; set; }

        #endregion
    }
}
