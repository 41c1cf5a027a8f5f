using Agilent.MassSpectrometry.DataAnalysis;
using System;
using System.Collections.Generic;

namespace Mathematics
{
    using System;

    /// <summary>
    /// Sequential minimal optimization restricted to the linear inner-product kernel. It keeps an
    /// explicit w vector and cached errors for vectors that are not at a bound.
    /// </summary>
    internal class SvmSmo : SVM
    {
        #region External methods

        internal SvmSmo(ISVMKernelProvider kp, double dPrecision) :
            base(kp)
        {
            m_dPrecision = dPrecision;
        }

        override public void Initialize(int iDimension, int iNumVectors)
        {
            base.Initialize(iDimension, iNumVectors);

            m_aAlpha = new double[iNumVectors];
            m_aError = new double[iNumVectors];
        }

        override public Classifier2 Clone()
        {
            return new SvmSmo(m_kernel, m_dPrecision);
        }

        override public bool Train(System.Collections.Generic.List<double> lstUserParameter)
        {
            // C scales with the fitting degree and inversely with the sample count. For example, a
            // fitting degree of 1 with 200 vectors gives C = 0.5.
            m_dC = 100.0 * lstUserParameter[0] / m_iNumVectors;

            // Must setup the kernel and the hyperplane
            //
            PreMaximizationInitialize();

            bool bReturn = true;

            int iSingleExampleExaminations = 0;

            // The main loop - goes through all the examples repeatedly
            // until no changes need to be made to alpha
            //
            while (true)
            {
                int iChanges = 0;

                for (int i = 0; i < m_iNumVectors; ++i)
                {
                    iChanges += TryThisAsFirst(i);
                }
                if (0 == iChanges)
                {
                    break;
                }

                // Fails after more than max(5·n, 1000) outer iterations. Training scores are then
                // left unset.
                if (iSingleExampleExaminations > (5.0 * m_iNumVectors) &&
                    iSingleExampleExaminations > 1000)
                {
                    bReturn = false;
                    break;
                }

                // Now loop around the ones on the edge (they are likely suspects)
                //
                int iLoops = 0;

                do
                {
                    iChanges = 0;

                    // If i1 has been changed, try to fix i2 for it
                    // because any change made hasn't been processed yet for either fix
                    //
                    for (int i = 0; i < m_iNumVectors; ++i)
                    {
                        if (false == VectorAtBound(i))
                        {
                            iChanges += TryThisAsFirst(i);
                        }
                    }
                    iLoops++;
                } while (0 != iChanges);

                iSingleExampleExaminations++;
            }

            if (bReturn)
            {
                // Set so all examples give output over 0 for positive, under 0 for negative
                //
                for (int i = 0; i < m_iNumVectors; ++i)
                    m_aTrainingScores[i] = m_aVectorClassID[i] + (float)E(i);
            }

            return bReturn;
        }

        #endregion

        #region Data and methods only used in evaluation for this class

        protected override double NormalizationFactor
        {
            get
            {
                return m_normalizationFactor;
            }
        }

        protected virtual double CalculateE(int iIndex)
        {
            CheckKernel();

            Vector v = m_normalizationFactor * m_aTrainingVectors[iIndex];
            // E = w·(scaled x) - b - y, computed with the same normalization factor that UpdateW
            // uses.
            double d = (-m_hyperplane.b) - m_aVectorClassID[iIndex];

            for (int i = 0; i < m_iDimension; ++i)
                d += m_hyperplane.w[i] * v[i];

            return d;
        }

        protected virtual void UpdateW(int i1, int i2, double dYDA2)
        {
            CheckKernel();

            for (int i = 0; i < m_iDimension; ++i)
            {
                m_hyperplane.w[i] += m_normalizationFactor * dYDA2 * (m_aTrainingVectors[i2][i] - m_aTrainingVectors[i1][i]);
            }
        }

        /// <summary>
        /// Assert kernel type.
        /// </summary>
        private void CheckKernel()
        {
            // Exact type equality is required, so a subclass of the inner-product kernel is
            // rejected.
            System.Type ski = System.Type.GetType("Mathematics.SVMInnerProductKernel");
            if (ski != m_kernel.GetType())
                throw new System.Exception("SMO.CalculateE: using wrong kernel provider");
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns 1 if an alpha pair was changed. Candidates are tried in this order: the best
        /// cached-error partner, then non-bound vectors, then bound vectors, each scan starting at
        /// a random offset.
        /// </summary>
        private int TryThisAsFirst(int iIndex)
        {
            // Decide if these fails the kkt conditions
            //
            double dY1 = m_aVectorClassID[iIndex];
            double dA1 = m_aAlpha[iIndex];
            double dE1 = E(iIndex);
            double dR1 = dE1 * dY1;

            // KKT checks within m_dPrecision: at C need y·E <= 0, at 0 need y·E >= 0, and in
            // between need y·E ≈ 0.
            if (dA1 == m_dC)
            {
                if (dR1 < m_dPrecision)
                {
                    return 0;
                }
            }
            else if (dA1 == 0.0)
            {
                if (dR1 > -m_dPrecision)
                {
                    return 0;
                }
            }
            else
            {
                if (dR1 > -m_dPrecision && dR1 < m_dPrecision)
                {
                    return 0;
                }
            }

            // Find the i2 which caused the biggest step and run it with iIndex as first, if this step is progress
            //
            double dE2_reserve;

            int i2_reserve = FoundBestPair(iIndex, dE1, out dE2_reserve);
            if (i2_reserve >= 0 &&
                true == Progress(iIndex, dE1, i2_reserve, dE2_reserve))
            {
                return 1;
            }

            // Loop through the not bounded vectors
            // by using a counter and walking the lists in some order, first the
            // not bounded vectors starting at a random location, then the bounded ones starting at the same location
            //
            int iRandom = m_random.Next(m_iNumVectors);

            for (int j = iRandom; j < m_iNumVectors; ++j)
            {
                if (j != iIndex &&
                    false == VectorAtBound(j) &&
                    true == Progress(iIndex, dE1, j, E(j)))
                {
                    return 1;
                }
            }
            for (int j = 0; j < iRandom; ++j)
            {
                if (j != iIndex &&
                    false == VectorAtBound(j) &&
                    true == Progress(iIndex, dE1, j, E(j)))
                {
                    return 1;
                }
            }

            // Loop through the bounded vectors
            //
            for (int j = iRandom; j < m_iNumVectors; ++j)
            {
                if (j != iIndex &&
                    true == VectorAtBound(j) &&
                    true == Progress(iIndex, dE1, j, E(j)))
                {
                    return 1;
                }
            }
            for (int j = 0; j < iRandom; ++j)
            {
                if (j != iIndex &&
                    true == VectorAtBound(j) &&
                    true == Progress(iIndex, dE1, j, E(j)))
                {
                    return 1;
                }
            }

            return 0;
        }

        private bool Progress(int i1, double dE1, int i2, double dE2)
        {
            double dA1_old = m_aAlpha[i1];
            double dA2_old = m_aAlpha[i2];

            double y1 = (double)m_aVectorClassID[i1];
            double y2 = (double)m_aVectorClassID[i2];
            double dLow, dHigh;

            // Compute [Low, High]
            //
            double product = y1 * y2;
            if (product < 0.0)
            {
                dLow = dA2_old - dA1_old;
                dHigh = m_dC + dLow;
            }
            else
            {
                dHigh = dA2_old + dA1_old;
                dLow = dHigh - m_dC;
            }
            // The feasible segment for the new alpha2 is clipped to [0, C]. If it is empty or a
            // single point, no step is possible.
            dLow = (dLow >= 0) ? dLow : 0;
            dHigh = (dHigh <= m_dC) ? dHigh : m_dC;

            if (dLow == dHigh)
            {
                return false;
            }

            // Compute the second derivative eta and new, clipped alpha 2
            //
            double dNewA2;

            // eta is the negative second derivative along the pair. It is below 0 for distinct
            // vectors and 0 for identical ones.
            double eta = 2.0 * m_kernel.K(i1, i2)
                       - m_kernel.K(i1, i1)
                       - m_kernel.K(i2, i2);
            double a = dA2_old * eta - y2 * (dE1 - dE2);

            if (eta < 0.0)
            {
                // Here we will find the maximum on the edge of the allowable range
                //
                dNewA2 = a / eta;

                if (dNewA2 < dLow)
                {
                    dNewA2 = dLow;
                }
                else if (dNewA2 > dHigh)
                {
                    dNewA2 = dHigh;
                }
            }
            else
            {
                // Here we evaluate the slope on the edge of the allowable range to find the maximum
                //
                double half_eta = 0.5 * eta;
                // With no curvature, alpha2 goes to whichever end of the segment gives the better
                // objective. A near tie is rejected.
                double Hobj = (-a + half_eta * dLow) * dLow;
                double Lobj = (-a + half_eta * dHigh) * dHigh;

                if (Hobj > Lobj + m_dPrecision)
                {
                    dNewA2 = dLow;
                }
                else if (Lobj > Hobj + m_dPrecision)
                {
                    dNewA2 = dHigh;
                }
                else
                {
                    return false;
                }
            }

            // Compute the difference between new and old alpha values
            //
            double da2 = dNewA2 - dA2_old;

            // If not going anywhere, give up this combination of vectors
            //
            if (Math.Abs(da2) < m_dPrecision * (dA2_old + dNewA2 + m_dPrecision))
            {
                return false;
            }

            // If these vectors are not svs, don't bother; return 0
            //
            if (dA2_old < m_dPrecision &&
                dNewA2 < m_dPrecision)
            {
                return false;
            }

            // Here an additional step of algorithm discusssed in
            //
            // Keerthi, et all, "Improvements to Platt's Smo Algorithm for SVM Classifier Design"
            // 1999?...
            //
            // to the new alpha 1 is made in attempt to make the pair's KKT conditions to be satisfied.
            // The difference of the alphas is computed and if it is significant then the new alpha
            // KKT conditions difference is computed. If in the KKT condition corresponding to
            // the unclipped value of alpha the downward change is eliminated or significantly reduced
            // while the same change in the KKT condition corresponding to the clipped value of alpha is significantly reduced
            // then a new alpha is derived which should improve the match to KKT.
            //
            double dNewA1 = dA1_old - y1 * y2 * da2;

            // alpha1 is snapped to 0 or C when within precision of a bound, so that
            // VectorAtBound's exact comparisons treat it as bound.
            if (dNewA1 < m_dPrecision *
                (dA1_old + dNewA1 + m_dPrecision))
            {
                dNewA1 = 0.0;
            }
            else if (dNewA1 > m_dC - m_dPrecision *
                                     (dA1_old + dNewA1 + m_dPrecision))
            {
                dNewA1 = m_dC;
            }

            // Now update the hyperplane values (b and w depending)
            //
            double da2y2 = da2 * y2;
            double db;

            // b is taken from whichever alpha ends up strictly inside (0, C). If neither does, the
            // two estimates are averaged.
            if (dNewA1 > 0.0 &&
                dNewA1 < m_dC)
            {
                db = dE1 - da2y2
                      * (m_kernel.K(i1, i1)
                      - m_kernel.K(i1, i2));
            }
            else if (dNewA2 > 0.0 &&
                     dNewA2 < m_dC)
            {
                db = dE2 - da2y2
                      * (m_kernel.K(i1, i2)
                      - m_kernel.K(i2, i2));
            }
            else
            {
                db = 0.5 * (dE1 + dE2 - da2y2
                     * (m_kernel.K(i1, i1)
                      - m_kernel.K(i2, i2)));
            }

            m_hyperplane.b += db;

            if (dNewA1 > 0.0 &&
                dNewA1 < m_dC)
            {
                // A free alpha satisfies its KKT condition exactly, so its cached error becomes 0.
                m_aError[i1] = 0.0;
            }
            if (dNewA2 > 0.0 &&
                dNewA2 < m_dC)
            {
                m_aError[i2] = 0.0;
            }

            // Only non-bound errors are cached. Bound vectors get their error recomputed through
            // E().
            for (int j = 0; j < m_iNumVectors; ++j)
                if (j != i1 &&
                    j != i2 &&
                    false == VectorAtBound(j))
                {
                    m_aError[j] += -da2y2 * (m_kernel.K(i1, j) - m_kernel.K(i2, j)) - db;
                }

            // Update the w vector
            //
            UpdateW(i1, i2, da2y2);

            // Update alphas
            //
            m_aAlpha[i1] = dNewA1;
            m_aAlpha[i2] = dNewA2;
            return true;
        }

        private int FoundBestPair(int i1, double dE1, out double dE2)
        {
            int i2 = -1;
            // Picks the non-bound vector with the most opposite error, maximizing |E1 - E2|. It
            // returns -1 if none beats E1.
            dE2 = dE1;

            if (dE1 > 0.0)
            {
                for (int i = 0; i < m_iNumVectors; ++i)
                {
                    if (false == VectorAtBound(i))
                    {
                        if (dE2 > m_aError[i])
                        {
                            i2 = i;
                            dE2 = m_aError[i];
                        }
                    }
                }
            }
            else // dE1 <= 0.0
            {
                for (int i = 0; i < m_iNumVectors; ++i)
                {
                    if (false == VectorAtBound(i))
                    {
                        if (dE2 < m_aError[i])
                        {
                            i2 = i;
                            dE2 = m_aError[i];
                        }
                    }
                }
            }

            return i2;
        }

        private double E(int iIndex)
        {
            if (VectorAtBound(iIndex))
                return CalculateE(iIndex);
            else
                return m_aError[iIndex];
        }

        private bool VectorAtBound(int i)
        {
            // Exact equality is relied on because Progress snaps alphas to exactly 0 or C.
            return m_aAlpha[i] == 0.0 || m_aAlpha[i] == m_dC;
        }

        private void PreMaximizationInitialize()
        {
            // Compute the values needed by the kernel and hyperplanes in an algorithm specific implementation
            //
            m_kernel.Initialize(m_aTrainingVectors);
            m_normalizationFactor = m_kernel.NormalizationFactor;

            m_hyperplane.Initialize();

            m_random = new Random(0);

            for (int i = 0, iSize = m_aAlpha.Length; i < iSize; ++i)
            {
                m_aAlpha[i] = 0.0;
                m_aError[i] = 0.0;
            }
        }
        #endregion

        #region Data

        private double[] m_aAlpha;              // Where are we at in local maximum
        private double[] m_aError;              // E for this alpha... precomputed...normally this would be a calculation
        private Random m_random;
        private double m_dC;
        private double m_dPrecision;
        private double m_normalizationFactor;   // when calculating the E for this support vector, we use multiplication
                                                // instead of division because division is slower. To accommodate,
                                                // the normalization factor is slightly different:
                                                // if the 1.0 / norm(Xi) is used then multiplication factor can be used - this is the normalization factor.
                                                // The kernel actually multiplies all members of the support vector
                                                // by this factor and makes them normalized vectors


        #endregion
    }
}
