/*
 * Holds the input data and results shared by peak-shape fits, plus in-place helpers that prepare
 * and restore a double working copy of the y values. NormalizeYArray divides by the maximum and
 * RemoveBaseline subtracts the linear baseline. Afterwards RestoreNormalization and
 * RestoreBaseline undo these on both the working array and the fitted profile _yFit, so they must
 * run in the reverse of the preparation order. RestoreNormalization also rescales _height, which
 * is therefore in normalized units until then. ClearResults resets only the outputs.
 */
#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakShapeFit
{
	/// <summary>
    /// The PeakShapeFitBase class contains the base methods necessary for
    /// data pre-processing operations that are performed before data can be
    /// fit with a particular PeakShape. This functionality is common to
    /// a number of PeakShape fitting techniques.
    /// </summary>
    public abstract class PeakShapeFitBase
    {
        protected double[] _xArray;
        /// <summary>
        /// Stored as float; the helpers work on a double array passed in, not on this field.
        /// </summary>
        protected float[]  _yArray;
        /// <summary>
        /// May be null: the two-argument constructor passes null.
        /// </summary>
        protected double[] _inverseWeightArray;
        protected double   _yNorm;
        protected double   _baselineSlope;
        protected double   _baselineY0;

        // The following are output parameters
        protected double   _normChi2;
        protected double[] _yFit;
        protected double   _xCenter;
        protected double   _height;
        protected PeakShapeFitStatus _status;

        /// <summary>
        /// A zero slope and intercept make RemoveBaseline and RestoreBaseline leave the values
        /// unchanged.
        /// </summary>
        public PeakShapeFitBase(double[] xArray, float[] yArray)
            : this(xArray, yArray, null, 0.0f, 0.0f) {}

        public PeakShapeFitBase(double[] xArray, float[] yArray, double[] inverseWeightArray)
            : this(xArray, yArray, inverseWeightArray, 0.0f, 0.0f) {}

        public PeakShapeFitBase(double[] xArray, float[] yArray, double[] inverseWeightArray, double baselineSlope, double baselineY0)
        {
            _xArray = xArray;
            _yArray = yArray;
            _inverseWeightArray = inverseWeightArray;
            _baselineSlope = baselineSlope;
            _baselineY0 = baselineY0;
            _status = PeakShapeFitStatus.Unknown;
        }

        public double NormalizedChiSquare { get { return _normChi2; } }
        public double XCenter { get { return _xCenter; } }
        public double Height { get { return _height; } }
        public double[] FitProfile { get { return _yFit; } }
        public PeakShapeFitStatus Status { get { return _status; } }

        #region protected methods

        /// <summary>
        /// [2, 4, 1] gives _yNorm = 4 and becomes [0.5, 1, 0.25]. The maximum starts at 0, so if no
        /// value is positive _yNorm stays 0 and the division gives infinities or NaN.
        /// </summary>
        protected double NormalizeYArray(double[] yy)
        {
            _yNorm = 0.0;
            int n_points = yy.Length;
            for (int i=0; i<n_points; i++)
                _yNorm = Math.Max(_yNorm, yy[i]);

            for (int i=0; i<n_points; i++)
                yy[i] /= _yNorm;

            return _yNorm;
        }

        /// <summary>
        /// Points are matched to _xArray by index, so yy must not be longer than _xArray. With
        /// slope 2, intercept 1 and x = 3, the value 7 is subtracted.
        /// </summary>
        protected void RemoveBaseline(double[] yy)
        {
            int n_points = yy.Length;
            for (int i=0; i<n_points; i++)
                yy[i] -= (_baselineSlope * _xArray[i] + _baselineY0);
        }

        protected void RestoreBaseline(double[] yy)
        {
            // When a fit profile exists it gets the same baseline added back, and it must have at
            // least yy.Length entries.
            if (_yFit != null)
            {
                int n_points = yy.Length;
                for (int i=0; i<n_points; i++)
                {
                    double yTemp = _baselineSlope * _xArray[i] + _baselineY0;
                    yy[i] += yTemp;
                    _yFit[i] += yTemp;
                }
            }
            else
            {
                int n_points = yy.Length;
                for (int i=0; i<n_points; i++)
                {
                    double yTemp = _baselineSlope * _xArray[i] + _baselineY0;
                    yy[i] += yTemp;
                }
            }
        }

        protected void RestoreNormalization(double[] yy)
        {
            if (_yFit != null)
            {
                int n_points = yy.Length;
                for (int i=0; i<n_points; i++)
                {
                    // Uses _yNorm from the last NormalizeYArray call.
                    yy[i] *= _yNorm;
                    _yFit[i] *= _yNorm;
                }
            }
            else
            {
                int n_points = yy.Length;
                for (int i=0; i<n_points; i++)
                {
                    yy[i] *= _yNorm;
                }
            }

            // _height is scaled on every call, so calling this twice scales it twice.
            _height *= _yNorm;
        }

        /// <summary>
        /// _yNorm and the baseline settings are kept; only fit outputs and status are reset.
        /// </summary>
        protected void ClearResults()
        {
            _xCenter = _height = _normChi2 = 0.0;
            _yFit = null;
            _status = PeakShapeFitStatus.Unknown;
        }

        #endregion
    }
}
