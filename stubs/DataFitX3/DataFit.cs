// Stands in for the DataFitX3 nonlinear-regression COM server (NonlinearRegression, DataCollection,
// DataSeries, RegressionParameter, result tables). Only the models 026 CurveFit defines are known:
// internal models 1 (a*x+b), 2 (a*x^2+b*x+c), 11 (a+b*ln x), 34 (a*x^b) and its user models
// "a*x[+k]", "a*x^2+b*x[+k]", "a*x^b+k" and "exp(a)*x^(b + c*log(x))". Weighted least squares by
// Levenberg-Marquardt (069 NLR); the "SD" series gives each point's standard deviation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR;

namespace DataFitX3
{
    public enum InputLocaleEnum
    {
        inlocEnglish = 0,
        inlocSystem = 1
    }

    public class DataSeries
    {
        private readonly List<double> values = new List<double>();

        internal DataSeries(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string RegressionKey { get; set; }
        public int NumObservations { get { return values.Count; } }
        public void AddObservation(double value) { values.Add(value); }
        internal double[] Values { get { return values.ToArray(); } }
    }

    public class DataCollection
    {
        internal readonly List<DataSeries> Series = new List<DataSeries>();

        public DataSeries AddSeries(string name, int capacity)
        {
            DataSeries s = new DataSeries(name);
            Series.Add(s);
            return s;
        }

        internal double[] Get(string key)
        {
            foreach (DataSeries s in Series)
            {
                if (s.RegressionKey == key)
                {
                    return s.Values;
                }
            }
            return null;
        }
    }

    public class RegressionParameter
    {
        private readonly double standardError;
        private readonly int degreesOfFreedom;

        internal RegressionParameter(string name, double value, double standardError, int degreesOfFreedom)
        {
            Name = name;
            Value = value;
            this.standardError = standardError;
            this.degreesOfFreedom = degreesOfFreedom;
        }

        public string Name { get; private set; }
        public double Value { get; private set; }

        /// <summary>Half width of the confidence interval (confidence in percent or as a fraction).</summary>
        public double CalculateCIDelta(double confidence)
        {
            double p = confidence > 1.0 ? confidence / 100.0 : confidence;
            return StudentT(1.0 - (1.0 - p) / 2.0, Math.Max(degreesOfFreedom, 1)) * standardError;
        }

        private static double StudentT(double p, int dof)
        {
            // Inverse of the t distribution by bisection on its CDF (regularized incomplete beta).
            double lo = 0.0, hi = 1000.0;
            for (int i = 0; i < 200; i++)
            {
                double mid = 0.5 * (lo + hi);
                double cdf = 1.0 - 0.5 * IncompleteBeta(dof / 2.0, 0.5, dof / (dof + mid * mid));
                if (cdf < p) lo = mid; else hi = mid;
            }
            return 0.5 * (lo + hi);
        }

        private static double IncompleteBeta(double a, double b, double x)
        {
            if (x <= 0.0) return 0.0;
            if (x >= 1.0) return 1.0;
            double bt = Math.Exp(LogGamma(a + b) - LogGamma(a) - LogGamma(b) + a * Math.Log(x) + b * Math.Log(1.0 - x));
            if (x < (a + 1.0) / (a + b + 2.0)) return bt * BetaFraction(a, b, x) / a;
            return 1.0 - bt * BetaFraction(b, a, 1.0 - x) / b;
        }

        private static double BetaFraction(double a, double b, double x)
        {
            double qab = a + b, qap = a + 1.0, qam = a - 1.0, c = 1.0, d = 1.0 - qab * x / qap;
            if (Math.Abs(d) < 1e-300) d = 1e-300;
            d = 1.0 / d;
            double h = d;
            for (int m = 1; m <= 300; m++)
            {
                int m2 = 2 * m;
                double aa = m * (b - m) * x / ((qam + m2) * (a + m2));
                d = 1.0 + aa * d; if (Math.Abs(d) < 1e-300) d = 1e-300;
                c = 1.0 + aa / c; if (Math.Abs(c) < 1e-300) c = 1e-300;
                d = 1.0 / d; h *= d * c;
                aa = -(a + m) * (qab + m) * x / ((a + m2) * (qap + m2));
                d = 1.0 + aa * d; if (Math.Abs(d) < 1e-300) d = 1e-300;
                c = 1.0 + aa / c; if (Math.Abs(c) < 1e-300) c = 1e-300;
                d = 1.0 / d;
                double del = d * c;
                h *= del;
                if (Math.Abs(del - 1.0) < 3e-12) break;
            }
            return h;
        }

        private static double LogGamma(double x)
        {
            double[] cof = { 76.18009172947146, -86.50532032941677, 24.01409824083091, -1.231739572450155, 0.1208650973866179e-2, -0.5395239384953e-5 };
            double y = x, tmp = x + 5.5;
            tmp -= (x + 0.5) * Math.Log(tmp);
            double ser = 1.000000000190015;
            for (int j = 0; j < 6; j++) ser += cof[j] / ++y;
            return -tmp + Math.Log(2.5066282746310005 * ser / x);
        }
    }

    public class RegressionParameters : IEnumerable
    {
        private readonly List<RegressionParameter> items = new List<RegressionParameter>();

        internal void Add(RegressionParameter p) { items.Add(p); }

        public int Count { get { return items.Count; } }

        public RegressionParameter this[string name]
        {
            get
            {
                foreach (RegressionParameter p in items)
                {
                    if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return p;
                    }
                }
                throw new ArgumentException("No regression parameter " + name);
            }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ResultTable
    {
        private readonly double[] values;

        internal ResultTable(double[] values) { this.values = values; }

        public double[] ExportToArray() { return (double[])values.Clone(); }
    }

    public class ResultTables
    {
        private readonly Dictionary<string, ResultTable> tables = new Dictionary<string, ResultTable>(StringComparer.OrdinalIgnoreCase);

        internal void Set(string name, double[] values) { tables[name] = new ResultTable(values); }

        public ResultTable this[string name] { get { return tables[name]; } }
    }

    public class NonlinearRegression
    {
        private enum Model { None, Linear, LinearOrigin, Quadratic, QuadraticOrigin, Power, FirstOrderLog, SecondOrderLog }

        private Model model = Model.None;
        private double offset;
        private double[] fitted;

        public NonlinearRegression()
        {
            RegressionParameters = new RegressionParameters();
            ResultTables = new ResultTables();
            LastSolveError = string.Empty;
        }

        public bool IsSolved { get; private set; }
        public string LastSolveError { get; private set; }
        public double R2 { get; private set; }
        public double StandardError { get; private set; }
        public RegressionParameters RegressionParameters { get; private set; }
        public ResultTables ResultTables { get; private set; }

        public void DefineInternalModel(int modelId)
        {
            offset = 0.0;
            switch (modelId)
            {
                case 1: model = Model.Linear; break;
                case 2: model = Model.Quadratic; break;
                case 11: model = Model.FirstOrderLog; break;
                case 34: model = Model.Power; break;
                default: throw new ArgumentException("Unknown internal model " + modelId.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void DefineUserModel(string expression, InputLocaleEnum locale, string description)
        {
            string e = expression.Replace(" ", string.Empty);
            offset = 0.0;
            if (e == "exp(a)*x^(b+c*log(x))") { model = Model.SecondOrderLog; return; }
            string rest;
            if (e.StartsWith("a*x^2+b*x", StringComparison.Ordinal)) { model = Model.QuadraticOrigin; rest = e.Substring(9); }
            else if (e.StartsWith("a*x^b", StringComparison.Ordinal)) { model = Model.Power; rest = e.Substring(5); }
            else if (e.StartsWith("a*x", StringComparison.Ordinal)) { model = Model.LinearOrigin; rest = e.Substring(3); }
            else throw new ArgumentException("Unsupported model " + expression);
            if (rest.Length > 0)
            {
                if (rest[0] != '+') throw new ArgumentException("Unsupported model " + expression);
                CultureInfo culture = locale == InputLocaleEnum.inlocEnglish ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
                offset = double.Parse(rest.Substring(1), NumberStyles.Float, culture);
            }
        }

        private string[] ParameterNames
        {
            get
            {
                switch (model)
                {
                    case Model.LinearOrigin: return new[] { "a" };
                    case Model.Quadratic:
                    case Model.SecondOrderLog: return new[] { "a", "b", "c" };
                    default: return new[] { "a", "b" };
                }
            }
        }

        private double Evaluate(double x, double[] a, double[] dyda)
        {
            double lx;
            switch (model)
            {
                case Model.Linear:
                    dyda[0] = x; dyda[1] = 1.0;
                    return a[0] * x + a[1];
                case Model.LinearOrigin:
                    dyda[0] = x;
                    return a[0] * x + offset;
                case Model.Quadratic:
                    dyda[0] = x * x; dyda[1] = x; dyda[2] = 1.0;
                    return a[0] * x * x + a[1] * x + a[2];
                case Model.QuadraticOrigin:
                    dyda[0] = x * x; dyda[1] = x;
                    return a[0] * x * x + a[1] * x + offset;
                case Model.Power:
                    double p = x > 0.0 ? Math.Pow(x, a[1]) : 0.0;
                    dyda[0] = p; dyda[1] = x > 0.0 ? a[0] * p * Math.Log(x) : 0.0;
                    return a[0] * p + offset;
                case Model.FirstOrderLog:
                    lx = x > 0.0 ? Math.Log(x) : 0.0;
                    dyda[0] = 1.0; dyda[1] = lx;
                    return a[0] + a[1] * lx;
                case Model.SecondOrderLog:
                    lx = x > 0.0 ? Math.Log(x) : 0.0;
                    double y = Math.Exp(a[0] + lx * (a[1] + a[2] * lx));
                    dyda[0] = y; dyda[1] = y * lx; dyda[2] = y * lx * lx;
                    return y;
                default:
                    throw new InvalidOperationException("No model defined");
            }
        }

        /// <summary>
        /// Fits the model to the "X"/"Y" series (weighted by the "SD" series when present). A point
        /// whose SD is 0 is taken as exact and given a very small variance.
        /// </summary>
        public void FitCollection(DataCollection data)
        {
            IsSolved = false;
            RegressionParameters = new RegressionParameters();
            double[] x = data.Get("X");
            double[] y = data.Get("Y");
            double[] sd = data.Get("SD");
            int n = Math.Min(x.Length, y.Length);
            Array.Resize(ref x, n);
            Array.Resize(ref y, n);
            double[] sig2 = null;
            if (sd != null)
            {
                sig2 = new double[n];
                for (int i = 0; i < n; i++)
                {
                    sig2[i] = sd[i] > 0.0 ? sd[i] * sd[i] : 1e-12;
                }
            }
            string[] names = ParameterNames;
            double[] a = InitialGuess(x, y, names.Length);
            try
            {
                LevenbergMarquardt lm = new LevenbergMarquardt(x, y, sig2, a, Evaluate, 1e-10);
                lm.Fit();
                a = lm.FitParams;
                double[][] covar = lm.Covariance;
                fitted = a;
                double[] residuals = new double[n];
                double[] dyda = new double[names.Length];
                double mean = 0.0, ssRes = 0.0, ssTot = 0.0;
                for (int i = 0; i < n; i++) mean += y[i];
                mean /= Math.Max(n, 1);
                for (int i = 0; i < n; i++)
                {
                    residuals[i] = y[i] - Evaluate(x[i], a, dyda);
                    ssRes += residuals[i] * residuals[i];
                    ssTot += (y[i] - mean) * (y[i] - mean);
                }
                int dof = n - names.Length;
                R2 = ssTot > 0.0 ? 1.0 - ssRes / ssTot : 1.0;
                StandardError = dof > 0 ? Math.Sqrt(ssRes / dof) : 0.0;
                double scale = (sig2 == null && dof > 0) ? ssRes / dof : 1.0;
                for (int k = 0; k < names.Length; k++)
                {
                    RegressionParameters.Add(new RegressionParameter(names[k], a[k], Math.Sqrt(Math.Abs(covar[k][k] * scale)), dof));
                }
                ResultTables.Set("Residuals", residuals);
                IsSolved = !Array.Exists(a, v => double.IsNaN(v) || double.IsInfinity(v));
                LastSolveError = IsSolved ? string.Empty : "Non-finite parameters";
            }
            catch (Exception ex)
            {
                LastSolveError = ex.Message;
            }
        }

        private double[] InitialGuess(double[] x, double[] y, int count)
        {
            double[] a = new double[count];
            // Start from a log-log (power) or semi-log straight line through the positive points.
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            int m = 0;
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] <= 0.0) continue;
                double u = Math.Log(x[i]);
                double v = (model == Model.FirstOrderLog || model == Model.Linear || model == Model.LinearOrigin || model == Model.Quadratic || model == Model.QuadraticOrigin)
                    ? y[i] : Math.Log(Math.Max(y[i] - offset, 1e-300));
                sx += u; sy += v; sxx += u * u; sxy += u * v; m++;
            }
            double slope = (m > 1 && (m * sxx - sx * sx) != 0.0) ? (m * sxy - sx * sy) / (m * sxx - sx * sx) : 1.0;
            double icpt = m > 0 ? (sy - slope * sx) / m : 0.0;
            switch (model)
            {
                case Model.Power: a[0] = Math.Exp(icpt); a[1] = slope; break;
                case Model.FirstOrderLog: a[0] = icpt; a[1] = slope; break;
                case Model.SecondOrderLog: a[0] = icpt; a[1] = slope; a[2] = 0.0; break;
                default: for (int k = 0; k < count; k++) a[k] = 1.0; break;
            }
            return a;
        }

        public double PredictValue(double x)
        {
            double[] dyda = new double[ParameterNames.Length];
            return Evaluate(x, fitted, dyda);
        }
    }
}
