namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Defines a real to real function. Provides facility for querying the
	/// function for a value at the point as well as checking whether it's a
	/// constant funciton.
	/// </summary>
	public interface IFunction
    {
		/// <summary>
		/// Real-valued function of one real variable.
		/// </summary>
		double Y(double x);
        /// <summary>
        /// Constancy as reported by the implementer; GeneralizedPolynomial always reports true.
        /// </summary>
        bool IsConstant { get; }
    }
}
