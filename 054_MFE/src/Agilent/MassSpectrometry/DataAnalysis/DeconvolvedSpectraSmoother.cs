/*
 * Smooths a deconvolved intensity profile with a smoothing width that varies along the mass axis,
 * by scaling the strengths against their first entry and handing them, with a mass-dependent
 * length function, to SmootherMSProfile.
 */
using CommonAlgorithms;
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DeconvolvedSpectraSmoother
    {
        public static float[] Smooth(double[] masses, float[] intensities, float[] smoothingStrengths)
        {
            // Dividing by the first entry changes the caller's array in place; afterwards that
            // entry is 1, so the length function below gets strength 1.
            float maxStrength = smoothingStrengths[0];
            int len = smoothingStrengths.Length;
            for (int i = 0; i < len; i++)
            {
                smoothingStrengths[i] /= maxStrength;
            }
            SmootherMSProfile smoother = new SmootherMSProfile(new SmothingLength(masses, smoothingStrengths[0]), smoothingStrengths);
            return smoother.Smooth(intensities);
        }

        #region internal class SmothingLength

        private class SmothingLength : IFunction
        {
            double[] m_mass;
            float m_smoothingStrength;

            public SmothingLength(double[] masses, float smoothingStrength)
            {
                m_mass = masses;
                m_smoothingStrength = smoothingStrength;
            }

            double IFunction.Y(double dIndex)
            {
                // Rounds the fractional point index to the nearest point; it must fall inside the
                // mass array, which needs at least two entries.
                int loc = (int)(0.5 + dIndex);
                double mass = m_mass[loc];
                double r = 2 * Math.Sqrt(mass / 1000);
                double binWidth = double.NaN;
                int maxLoc = m_mass.Length - 1;
                if (loc <= 0) binWidth = m_mass[1] - m_mass[0];
                else if (loc >= maxLoc) binWidth = m_mass[maxLoc] - m_mass[maxLoc - 1];
                else
                {
                    binWidth = 0.5 * (m_mass[loc + 1] - m_mass[loc - 1]);
                }

                // The width in points grows with the square root of mass and shrinks with the
                // local spacing: mass 1000 with spacing 0.01 gives 1 * 2 / 0.01 = 200 points.
                return m_smoothingStrength * r / binWidth;
            }

        	public bool IsConstant {
	        	get {
	        		return false;
		        }
	        }
        }
        #endregion internal class SmothingLength
    }
}
