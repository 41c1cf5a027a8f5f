/*
 * A plain data holder that pairs a name with checksum text and the AlgorithmVersion that produced
 * it. AlgoVersion starts at zero, which matches no named member, until it is set.
 */
namespace Agilent.MSAcquisition.HashSignature
{
    class ChecksumData
    {
        #region Constructor

        /// <summary>
        /// Checksum Data default constructor
        /// </summary>
        public ChecksumData()
        {
        }

        #endregion Constructor

        #region Public Properties

        public string Name
        {
            get;
            set;
        }

        public string Checksum
        {
            get;
            set;
        }

        public AlgorithmVersion AlgoVersion
        {
            get;
            set;
        }

        #endregion Public Properties
    }
}
