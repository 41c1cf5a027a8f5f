// Abstract base class used to filter out M/Z values in MSScanRecord.GetSpectrumData().
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal abstract class MzFilterBase
    {
        protected MzFilterBase()
        {
        }

        /// <summary>
        /// Returns true when this m/z point is kept.
        /// </summary>
        internal abstract bool Includes(double mzPoint);
    }
}
