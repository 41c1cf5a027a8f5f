/*
 * Collects weighted (x, y) observations and fits a model chosen by a subclass. The subclass
 * supplies InitModelVector to size the coefficients, DoFit to estimate them and Prediction to
 * evaluate the model. AddObservation stores each point and widens the tracked x range. Fit then
 * normalizes the weights, measures the weighted RMS of y and hands over to DoFit. The indexer
 * evaluates the fitted model and throws until Fit has succeeded, unless the instance came from
 * ConstantZeroModel.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
    /// <summary>
    /// General regression functions that do linear and nonlinear models
    /// </summary>
    public abstract class Regression
    {
        /// <summary>
        /// Describes a model form: equation is descriptive text, and spec maps parameter names to
        /// values that subclasses read and cast in InitModelVector, so keys must match exactly what
        /// the subclass reads.
        /// </summary>
        public class ModelSpec
        {
            public string equation;
            public Dictionary<string,object> spec = new Dictionary<string,object>();
        }
        /// <summary>
        /// Model coefficients: linear subclasses size it in InitModelVector, the nonlinear one
        /// seeds it from its initial mode, and DoFit replaces it.
        /// </summary>
        protected Vector _coeff;
        protected ModelSpec _userSpec;
        /// <summary>
        /// One observation; _w holds the square root of the weight passed in, so squaring a scaled
        /// residual applies the original weight.
        /// </summary>
        protected struct XYPair
        {
            public double _x;
            public double _y;
            public double _w;
            public XYPair(double x, double y, double w)
            {
                _x = x;
                _y = y;
                _w = w;
            }
        };
        protected List<XYPair> _data = new List<XYPair>();
        /// <summary>
        /// Running x range, reset by Clear and widened by AddObservation; subclass Basis functions
        /// may read it.
        /// </summary>
        protected double _minX = double.MaxValue;
        protected double _maxX = -double.MaxValue;
        /// <summary>
        /// Both stay -1 until Fit has computed them.
        /// </summary>
        protected double _rmsMisfit = -1.0;
        protected double _rmsData = -1.0;
        private bool _modeled;

        /// <summary>
        /// InitModelVector runs from here, before any derived constructor body, so it can rely only
        /// on the spec and on derived field initializers.
        /// </summary>
        public Regression(ModelSpec userSpec)
        {
            Clear();
            InitModelVector(userSpec);
        }
        /// <summary>
        /// Builds a fresh degree-0 polynomial with a new one-element coefficient vector, overwrites
        /// its x range and marks it as fitted, so the indexer answers without any observations or
        /// call to Fit.
        /// </summary>
        public static Regression ConstantZeroModel
        {
            get
            {
                // ModelSpecification returns a new spec on each get, so setting the degrees here
                // does not affect other callers.
                ModelSpec spec = RegressionPolynomial.ModelSpecification;
                spec.spec["min degree N1"] = 0;
                spec.spec["max degree N2"] = 0;
                Regression reg = new RegressionPolynomial(spec);
                reg._coeff = new Vector(1);
                reg._minX = double.MinValue;
                reg._maxX = double.MaxValue;
                reg._modeled = true;
                return reg;
            }
        }
        /// <summary>
        /// _coeff is kept; only the observations, x range, RMS values and fitted flag are reset.
        /// </summary>
        public void Clear()
        {
            _data.Clear();
            _minX = double.MaxValue;
            _maxX = double.MinValue;
            _rmsMisfit = -1.0;
            _rmsData = -1.0;
            _modeled = false;
        }
        public Vector Result { get { return _coeff; } }
        /// <summary>
        /// add one observation
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AddObservation(double x, double y)
        {
            AddObservation(x, y, 1.0);
        }
        /// <summary>
        /// add one observation
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AddObservation(double x, double y, double wieght)
        {
            // Example: a weight of 4 is stored as 2, and CalclateMisfitPower squares (y -
            // prediction) * 2, giving 4 times the squared residual. A negative weight yields NaN
            // here.
            _data.Add(new XYPair(x, y, Math.Sqrt(wieght)));
            _minX = _minX <= x ? _minX : x;
            _maxX = _maxX >= x ? _maxX : x;
        }
        /// <summary>
        /// get the regression
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public double this[double x]
        {
            get
            {
                if (!_modeled)
                {
                    ApplicationException e = new ApplicationException("Regression has not been done yet");
                    e.Source = "Math.Regression";
                    throw e;
                }
                return Prediction(x);
            }
        }
        /// <summary>
        /// root mean square deviation
        /// </summary>
        /// <returns></returns>
        protected double CalculateRMSMisfit()
        {
            // Divides the weighted sum of squared residuals by the observation count, then takes
            // the square root.
            double v = CalclateMisfitPower();
            return Math.Sqrt(v / _data.Count);
        }
        /// <summary>
        /// Sums ((y - Prediction(x)) * sqrt weight)^2 with the current coefficients; the nonlinear
        /// fit also uses this sum directly as its objective.
        /// </summary>
        protected double CalclateMisfitPower()
        {
            double m = 0.0;
            int nEq = _data.Count;
            for (int i = 0; i < nEq; i++)
            {
                XYPair xy = _data[i];
                double misfit = (xy._y - Prediction(xy._x)) * xy._w;
                m += misfit * misfit;
            }
            return m;
        }
        /// <summary>
        /// number of observation.
        /// </summary>
        /// <returns>an integer</returns>
        public int ObservationCount { get { return _data.Count; } }
        /// <summary>
        /// Steps run in a fixed order: validate, normalize weights, measure the data RMS, then
        /// DoFit. The fitted flag is set only if DoFit returns without throwing.
        /// </summary>
        public void Fit(double dampingParam)
        {
            if (dampingParam < 0)
            {
                ApplicationException e = new ApplicationException("damping parameter cannot be negative");
                e.Source = "Math.Regression.Fit";
                throw e;
            }
            if (_data == null || _data.Count == 0)
            {
                ApplicationException e = new ApplicationException("No observation has been collected yet");
                e.Source = "Math.Regression.Fit";
                throw e;
            }
            //normalize the weights
            int iN = _data.Count;
            // Divides each stored square-root weight by their mean, so the mean becomes 1.
            // Example: stored 1 and 3 have mean 2 and become 0.5 and 1.5. A second Fit on the same
            // data divides by a mean of 1 and leaves them unchanged.
            double sw = 0;
            for (int i = 0; i < iN; i++)
            {
                sw += _data[i]._w;
            }
            sw /= iN;
            for (int i = 0; i < iN; i++)
            {
                // XYPair is a struct, so the modified copy must be written back into the list.
                XYPair xy = _data[i];
                xy._w /= sw;
                _data[i] = xy;
            }
            //end of nomalization

            //measure the diversity of the data
            _rmsData = 0.0;
            // Weighted RMS of y itself, kept as a scale against which _rmsMisfit can be compared.
            for (int i = 0; i < iN; i++)
            {
                XYPair xy = _data[i];
                double y = xy._w * xy._y;
                _rmsData += y * y;
            }
            _rmsData = Math.Sqrt(_rmsData / iN);

            _rmsMisfit = DoFit(dampingParam);
            _modeled = true;
        }

        /// <summary>
        /// Fits the model to the collected observations
        /// </summary>
        /// <returns>the root mean square misfit</returns>
        protected abstract double DoFit(double dampingParam);
        /// <summary>
        /// predict the dependent variable
        /// </summary>
        /// <param name="x">independent variable</param>
        /// <returns></returns>
        protected abstract double Prediction(double x);
        protected abstract void InitModelVector(ModelSpec userSpec);
    }
}
