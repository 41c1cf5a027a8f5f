/*
 * Restricts FunctionPolynomial to at most two coefficients, a constant and a slope, and reports
 * whether the slope is positive.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Linear variation of Y for X. 
    /// </summary>
    public class FunctionLinear : FunctionPolynomial
    {
      
        #region Ctors

        public FunctionLinear(IList<double> coefficients)
            : base(coefficients)
        {
            // More than two coefficients would make the function nonlinear, so construction fails.
            // A single constant coefficient is accepted.
            if (coefficients.Count > 2)
            {
                throw new Exception();
            }
        }

        #endregion Ctors

                
        public bool IsStrictlyAsceding
        {
            get
            {
                var coef = this.Coefficients;
                // A single coefficient is a constant and never ascends. With [2, 0.5] the slope
                // 0.5 > 0 gives true.
                if (coef.Length == 1) { return false; }

                return (coef[1] > 0d);
            }
        }
             
    }
}
