using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// Container to collect acquisition parameters for a particular signal.
    /// </summary>
    public class SignalInformation : ISignalInformation
    {
        /// <summary>
        /// Constructor to initialize signal information.
        /// </summary>
        /// <param name="msRawDataInformation">methodInformation</param>
        public SignalInformation(IMsRawDataInformation msRawDataInformation)
        {
            // This is null for non-MS data.
            this.MSRawDataInformation = msRawDataInformation;
        }

        /// <summary>
        /// If data for MS , otherwise NULL.
        /// </summary>
        public IMsRawDataInformation MSRawDataInformation { get; private set; }
    }
}
