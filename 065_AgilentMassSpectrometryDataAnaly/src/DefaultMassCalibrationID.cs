/*
 * Identifies a default calibration by its 1-based number alone, with scan ID and file offset fixed
 * at 0.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class DefaultMassCalibrationID : IMassCalibrationID
    {
        #region Private Fields

        private int _calID;

        #endregion

        #region IMassCalibrationID Members

        // This class always returns 0.
        public int ScanID
        {
            get { return 0; }
        }

        public int CalibrationID
        {
            get { return _calID; }
        }

        /// <summary>
        /// With offset 0, RuntimeMassCal reads nothing and returns null for this ID.
        /// </summary>
        public long MassCalOffset
        {
            get { return 0; }
        }

        #endregion

        #region Constructor

        public DefaultMassCalibrationID(int calID)
        {
            _calID = calID;
        }

        #endregion
    }
}
