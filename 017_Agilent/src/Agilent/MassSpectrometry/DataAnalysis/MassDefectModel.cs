/*
 * Decides whether a mass is plausible by measuring its fractional part from a target that depends
 * on the mass, then checking it against separate upper and lower tolerances that also depend on
 * the mass. The constructor builds the target and both tolerances as polynomial functions from
 * intercept and slope pairs, and AllowsMass evaluates them at the given mass. The static factories
 * fix the target at zero and add the caller's mass-accuracy terms to preset tolerance
 * coefficients.
 */
using System;



namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MassDefectModel
    {
        private IFunction m_toleranceForPositiveDeviation;
        private IFunction m_toleranceForNegativeDeviation;
        private IFunction m_targetMassDefect;

        /// <summary>
        /// The boron-hydrogen branch has a smaller positive intercept but a steeper positive slope,
        /// while the negative tolerance is identical in both branches.
        /// </summary>
        public static MassDefectModel CreatePermissiveModel(bool coverBoronHydrogenCompounds, double massAccuracyIntercept, double massAccuracySlope)
        {
            if (coverBoronHydrogenCompounds)
                return new MassDefectModel(0.0, 0.0,
                    0.039 + massAccuracyIntercept, 0.0019970 + massAccuracySlope,
                    0.0 + massAccuracyIntercept, 0.001134 + massAccuracySlope);
            else
                return new MassDefectModel(0.0, 0.0,
                    0.0569 + massAccuracyIntercept, 0.00153 + massAccuracySlope,
                    0.000 + massAccuracyIntercept, 0.001134 + massAccuracySlope);
        }

        /// <summary>
        /// Both branches share the positive tolerance and the negative intercept, and only the
        /// negative slope differs: 0.00063 when A2isLow is true, 0.00085 otherwise.
        /// </summary>
        public static MassDefectModel CreateCommonOrganicModel(bool A2isLow, double massAccuracyIntercept, double massAccuracySlope)
        {
            if (A2isLow)
                return new MassDefectModel(0.0, 0.0,
                    0.016 + massAccuracyIntercept, 0.00112 + massAccuracySlope,
                    0.016 + massAccuracyIntercept, 0.00063 + massAccuracySlope);
            else
                return new MassDefectModel(0.0, 0.0,
                    0.016 + massAccuracyIntercept, 0.00112 + massAccuracySlope,
                    0.016 + massAccuracyIntercept, 0.00085 + massAccuracySlope);
        }

        public MassDefectModel(double targetDefectIntercept, double targetDefectSlope,
            double toleranceInterceptForPositiveDeviation, double toleranceSlopeForPositiveDeviation,
            double toleranceInterceptForNegativeDeviation, double toleranceSlopeForNegativeDeviation)
        {
            m_targetMassDefect = new FunctionPolynomial(new double[] { targetDefectIntercept, targetDefectSlope });
            m_toleranceForPositiveDeviation = new FunctionPolynomial(
                new double[] { toleranceInterceptForPositiveDeviation, toleranceSlopeForPositiveDeviation });
            m_toleranceForNegativeDeviation = new FunctionPolynomial(
                new double[] { toleranceInterceptForNegativeDeviation, toleranceSlopeForNegativeDeviation });
        }

        /// <summary>
        /// Accepts the mass when its defect lies within the positive tolerance above the target or
        /// within the negative tolerance below it, and reports the signed distance to the nearer
        /// side.
        /// </summary>
        public bool AllowsMass(double mass, out double defectDeviationFromTarget)
        {
            // NaN and non-positive masses are accepted with zero deviation rather than rejected.
            if (Double.IsNaN(mass) || mass <= 0)
            {
                defectDeviationFromTarget = 0.0;
                return true;
            }
            double targetDefect = m_targetMassDefect.Y(mass);
            // This is the fractional part of the mass minus the target, so it always lies in
            // [0,1); for example, a mass of 300.12 with a target of 0 gives 0.12, making
            // defectInverse 0.88.
            double defect = mass - targetDefect - Math.Floor(mass - targetDefect);
            double defectInverse = 1.0 - defect;
            double tolerancePositive = m_toleranceForPositiveDeviation.Y(mass);
            double toleranceNegative = m_toleranceForNegativeDeviation.Y(mass);
            // A negative tolerance here comes from coefficients that evaluate below zero at this
            // mass, such as a negative accuracy intercept.
            if (tolerancePositive < 0.0 || toleranceNegative < 0)
                throw new Exception("tolerance cannot have negative value");

            double positiveDeviation = defect - tolerancePositive;
            double negativeDeviation = defectInverse - toleranceNegative;
            // This picks the side with the smaller excess over its tolerance, and ties go to the
            // positive side; with both tolerances at 0.2, -0.08 beats 0.68, so the deviation is
            // +0.12.
            if (positiveDeviation <= negativeDeviation)
                defectDeviationFromTarget = defect;
            else
                defectDeviationFromTarget = -defectInverse;
            return defect <= tolerancePositive || defectInverse <= toleranceNegative;
        }
    }
}
