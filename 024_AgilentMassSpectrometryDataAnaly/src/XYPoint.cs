/*
 * A mutable pair of doubles, set by the constructor and changeable through the properties; any
 * value, NaN included, is stored unchecked.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class XYPoint
    {
        private double m_XValue;
        private double m_YValue;

        public double XValue
        {
            get { return m_XValue; }
            set { m_XValue = value; }
        }

        public double YValue
        {
            get { return m_YValue; }
            set { m_YValue = value; }
        }

        public XYPoint(double xValue, double yValue)
        {
            m_XValue = xValue;
            m_YValue = yValue;
        }
    }
}
