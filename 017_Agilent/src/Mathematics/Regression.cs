using System;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Collections.Generic;

namespace Mathematics
{
    /// <summary>
    /// the base class of regression
    /// </summary>
    public abstract class Regression : IFunction
    {
        /// <summary>
        /// Subclasses read spec entries by exact key in InitModelVector, so the keys must match
        /// their ModelSpecification.
        /// </summary>
        public class ModelSpec
        {
            public string equation;
            public Dictionary<string,object> spec=new Dictionary<string,object>();
        }

        /// <summary>
        /// the predefined constant model 
        /// </summary>
        /// <returns></returns>
        public static Regression ConstantZeroModel
        {
            get
            {
                // Every ModelSpecification call builds a new spec, so setting the degrees here
                // touches no other user.
                ModelSpec spec = RegressionPolynomial.ModelSpecification;
                spec.spec["min degree N1"] = 0;
                spec.spec["max degree N2"] = 0;
                RegressionPolynomial regression = new RegressionPolynomial(spec);

                // Marked as modeled with an unbounded data range, so Y can be called without any
                // Fit.
                regression.m_coeff = new Vector(1);
                regression.m_minX = Double.MinValue;
                regression.m_maxX = Double.MaxValue;
                regression.m_modeled =true;

                return regression;
            }
        }
        public Regression()
        {
            Clear();
        }
        public Regression(ModelSpec userSpec)
        {
            // InitModelVector is virtual and runs from this base constructor: subclass field
            // initializers have already run, but subclass constructor bodies have not.
            Clear();
            InitModelVector(userSpec);
        }
        /// <summary>
        /// clear all information collected so far
        /// </summary>
        public void Clear()
        {
            m_data.Clear(); // throw away the information already collected (if any)
            // Min starts at MaxValue and max at MinValue, so the first AddObservation sets both of
            // them.
            m_minX = Double.MaxValue;
            m_maxX = Double.MinValue;
            // -1 marks "not computed yet".
            m_rmsMisfit = -1;
            m_rmsData = -1;
            m_modeled = false; // can't predict anymore
        }
        public Vector Result
        {
            get
            {
                return m_coeff;
            }
        }
        /// <summary>
        /// add one data point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AddObservation(double x, double y)
        {
            double weight = 1.0; // the default weight is 1.0
            AddObservation(x, y, weight);
        }
        /// <summary>
        /// add one data point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="wieght"></param>
        public void AddObservation(double x, double y, double wieght)
        {
            // The square root of the weight is stored, so a squared weighted residual carries the
            // full weight: weight 4 stores 2, and the residual squared is multiplied by 4.
            m_data.Add(new XYPair(x, y,Math.Sqrt(wieght)));
            m_minX = m_minX <= x ? m_minX : x;
            m_maxX = m_maxX >= x ? m_maxX : x;
        }
      
        public double this[double x]
        {
            get
            {
                return Y(x);
            }
        }
        public double Y(double x)
        {
            if (m_modeled == false)
            {
                // Y throws until Fit has completed, and throws again after Clear.
                throw new System.ApplicationException("Regression has not been done yet") { Source = "Math.Regression" };
            }
            else
                return Prediction(x);
        }

        bool IFunction.IsConstant
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// the square root of the mean of quadratic misfits (mean square error/RMSE)
        /// </summary>
        /// <returns></returns>
        protected double CalculateRMSMisfit()
        {
            return Math.Sqrt(CalclateMisfitPower() / m_data.Count);
        }
        /// <summary>
        /// total quadratic misfits
        /// </summary>
        /// <returns></returns>
        protected double CalclateMisfitPower()
        {
            int i, n;
            double sum = 0;
            for (i = 0, n = m_data.Count; i < n; ++i)
            {
                XYPair p = m_data[i];
                // m_w is the square root of the weight, so dif squared is weight times residual
                // squared.
                double dif = (p.m_y - Prediction(p.m_x)) * p.m_w;
                sum += dif * dif;
            }
            return sum;
        }
        public int ObservationCount
        {
            get
            {
                return m_data.Count;
            }
        }
        public void Fit(double dampingParam)
        {
            // The same damping applies to every coefficient, so m_coeff must already be sized by
            // the model.
            Vector damping = new Vector(m_coeff.Size, m_coeff.IndexStart);
            for (int n = m_coeff.IndexStart + m_coeff.Size - 1, i = m_coeff.IndexStart; i <= n; i++)
            {
                damping[i] = dampingParam;
            }
            Fit(damping);
        }
        private void PrepareData()
        {
            // An empty data set throws before any weight is rescaled.
            if (m_data == null || m_data.Count == 0)
            {
                throw new ApplicationException("No observation has been collected yet") { Source = "Math.Regression.Fit" };
            }
            int size = m_data.Count;
            double wieght = 0;
            for (int i = 0; i < size; i++)
            {
                wieght += m_data[i].m_w;
            }
            // Rescales the stored weights so their mean is 1, e.g. 1 and 3 become 0.5 and 1.5; a
            // repeated Fit leaves them unchanged.
            wieght /= size;
            for (int i = 0; i < size; i++)
            {
                XYPair p = m_data[i];
                p.m_w /= wieght;
                m_data[i] = p;
            }
            m_rmsData = 0;
            for (int i = 0; i < size; i++)
            {
                XYPair p = m_data[i];
                double temp = p.m_w * p.m_y;
                m_rmsData += temp * temp;
            }
            // RMS of the weighted y values.
            m_rmsData = Math.Sqrt(m_rmsData / size);
        }
        /// <summary>
        /// all classes derived from Regression must call this method to do numerical fit
        /// </summary>
        /// <param name="damping">when the distinction of the values of the same predictor is small comparing with data errors, it is wise to add some damping to the main diagonal of the normal equation</param>
        public void Fit(Vector damping)
        {
            // damping must match the coefficients in size and index start.
            if (damping.IsInSameSpace(m_coeff) == false)
            {
                throw new System.ApplicationException("wrong dampling vector format");
            }
            int i, n;
            for (i = damping.IndexStart, n = damping.IndexStart + damping.Size - 1; i <= n; ++i)
            {
                if (damping[i] < 0)
                {
                    throw new System.ApplicationException("damping parameter cannot be negative") { Source = "Math.Regression.Fit" };
                }
            }
            // Runs only after damping passes validation, so a rejected call leaves the weights
            // untouched.
            PrepareData();
            m_rmsMisfit = DoFit(damping);
            // Set only after DoFit returns, so an exception in DoFit leaves Y unusable.
            m_modeled = true;
        }
        protected abstract double DoFit(Vector dampingParam);
        protected abstract double Prediction(double x);
        /// <summary>
        /// sub-class must initialize the model vector according to the information given by user
        /// </summary>
        /// <param name="userSpec"></param>
        protected abstract void InitModelVector(ModelSpec userSpec);

        public struct Observation
        {

            public double X;
            public double Y;
            public float Weight;
            public Observation(double x, double y, float weight)
            {
                X = x;
                Y = y;
                Weight = weight;
            }
        }
        /// <summary>
        /// A struct: a changed copy must be written back into m_data, as PrepareData does.
        /// </summary>
        protected struct XYPair
        {
            public XYPair(double x, double y, double w)
            {
                m_x = x;
                m_y = y;
                m_w = w;
            }
            public double m_x;
            public double m_y;
            public double m_w; // weight
        }
        protected List<XYPair> m_data = new List<XYPair>();
        protected Vector m_coeff;
        /// <summary>
        /// range of the experimental data
        /// </summary>
        protected double m_minX = 1.7976931348623157E+308,
                       m_maxX = -1.7976931348623157E+308,
                       m_rmsMisfit = -1d,
                       m_rmsData = -1d;
        protected ModelSpec m_userSpec;
        protected bool m_modeled;
        public RangeDouble DataRange
        {
            get
            {
                return new RangeDouble(m_minX, m_maxX);
            }
        }
    }
}
