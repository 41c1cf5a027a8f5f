using System.Linq;
using MathNet.Numerics.Interpolation;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math
{
	/// <summary>
	/// Cubic spline through a set of points, evaluated at other x values.
	/// A NaN end slope gives a natural end (second derivative zero), any other value a clamped end.
	/// </summary>
	public class CubicSpline
	{
		public double[] FitAndEval(double[] x, double[] y, double[] xs, double startSlope, double endSlope, bool debug)
		{
			var spline = MathNet.Numerics.Interpolation.CubicSpline.InterpolateBoundaries(
				x, y,
				double.IsNaN(startSlope) ? SplineBoundaryCondition.SecondDerivative : SplineBoundaryCondition.FirstDerivative,
				double.IsNaN(startSlope) ? 0.0 : startSlope,
				double.IsNaN(endSlope) ? SplineBoundaryCondition.SecondDerivative : SplineBoundaryCondition.FirstDerivative,
				double.IsNaN(endSlope) ? 0.0 : endSlope);
			return xs.Select(spline.Interpolate).ToArray();
		}
	}
}
