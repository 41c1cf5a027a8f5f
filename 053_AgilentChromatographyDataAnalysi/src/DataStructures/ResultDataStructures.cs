/*
 * Two baseline curves implement IBaseline, and each one evaluates its baseline at a given position
 * through GetYValue. BaselineLinear is a straight line, and BaselineExponential adds a decaying
 * exponential term on top of the same line. All coefficients are plain settable properties. The
 * parameterless constructors leave every coefficient at zero, so GetYValue then returns 0.
 */
using System;
using System.Xml.Serialization;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
    public class BaselineExponential : Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces.IBaseline
    {
        private double m_Slope;
        private double m_Intercept;
        private double m_Db;
        private double m_Da;
        private double m_Dt0;

        /// <summary>
        /// Argument a becomes DecayAmplitude and b becomes DecayRate, in that order after slope and
        /// intercept.
        /// </summary>
        public BaselineExponential(double slope, double intercept, double a, double b, double t0)
        {
            this.m_Slope = slope;
            this.m_Intercept = intercept;
            this.m_Da = a;
            this.m_Db = b;
            this.m_Dt0 = t0;
        }

        public BaselineExponential()
        {
        }

        /// <summary>
        /// Despite its name, yValue is the position t, and the result is a*exp(-(t - t0)*b) +
        /// slope*t + intercept. With slope 0.1, intercept 2, a 5, b 1 and t0 0, position 0 gives 5
        /// + 2 = 7, and position 10 gives about 0.0002 + 3, so the exponential term has almost
        /// vanished and the line remains.
        /// </summary>
        public virtual double GetYValue(double yValue)
        {
            return (Math.Exp(((-1) * (yValue - this.m_Dt0) * this.m_Db)) * this.m_Da + (this.m_Slope * yValue +
                    this.m_Intercept));
        }

        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        public double Intercept
        {
            get { return m_Intercept; }
            set { m_Intercept = value; }
        }

        public double DecayRate
        {
            get { return m_Db; }
            set { m_Db = value; }
        }

        public double DecayAmplitude
        {
            get { return m_Da; }
            set { m_Da = value; }
        }

        public double DecayOrigin
        {
            get { return m_Dt0; }
            set { m_Dt0 = value; }
        }
    }

    public class BaselineLinear : Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces.IBaseline
    {
        private double m_Slope;
        private double m_Intercept;

        public BaselineLinear(double slope, double intercept)
        {
            this.m_Slope = slope;
            this.m_Intercept = intercept;
        }

        public BaselineLinear()
        {
        }

        /// <summary>
        /// The same convention applies, with yValue as the position: slope 2 and intercept 1
        /// evaluated at 3 give 7.
        /// </summary>
        public virtual double GetYValue(double yValue)
        {
            return (this.m_Slope * yValue + this.m_Intercept);
        }

        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        public double Intercept
        {
            get { return m_Intercept; }
            set { m_Intercept = value; }
        }
    }
}
