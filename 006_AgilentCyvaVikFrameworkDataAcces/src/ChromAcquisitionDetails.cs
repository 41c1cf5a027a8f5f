namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// Acquisition details specifically for chrom data.
    /// </summary>
    public class ChromAcquisitionDetails : IChromAcquisitionDetails
    {
        /// <summary>
        /// Default constructor. Internally calls ChromAcquisitionDetails(false).
        /// </summary>
        public ChromAcquisitionDetails() :
            this(false)
        {
        }

        /// <summary>
        /// Useful constructor.
        /// </summary>
        /// <param name="isIntRawData">Whether data is in int format. </param>
        public ChromAcquisitionDetails(bool isIntRawData)
        {
            // The parameterless constructor passes false here.
            IsIntRawData = isIntRawData;
        }

        /// <summary>
        /// Getter if data in int format.
        /// </summary>
        public bool IsIntRawData
        {
            get; private set;
        }
    }
}
