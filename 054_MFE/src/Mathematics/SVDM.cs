/*
 * Trains a multiclass linear SVM classifier and then shrinks its feature set. The constructor
 * flattens the per-class vector arrays into training vectors tagged with their class index. Train
 * first fits a ClassifierM on all features. It then scores each feature by how well its weighted
 * contribution separates a class from the rest, keeps the better-scoring features, rescales the
 * trimmed vectors and trains again. m_vFeatureMap records which original feature each kept column
 * came from, and CalculateSensitivity uses it to place the final hyperplane weights back at the
 * original feature positions. SVMInnerProductKernel supplies kernel values from a cached Gram
 * matrix scaled so its mean diagonal is 1.
 */
using System.Collections.Generic;
using System;

namespace Mathematics
{
    internal class SVMInnerProductKernel : ISVMKernelProvider
    {
        MatrixSymmetric m_matrix;
        Vector[] m_vectors;
        double m_normalizationFactor;
        public SVMInnerProductKernel() { }
        /// <summary>
        /// Skips the rebuild only when called again with the same array reference; a different
        /// array, even one with equal contents, is rebuilt.
        /// </summary>
        public void Initialize(Vector[] aVectors)
        {
            // The Gram matrix is built once per vector array; a call with a different array
            // rebuilds it.
            if(m_matrix != null && m_vectors == aVectors)
            {
                return;
            }
            m_vectors = aVectors;
            int N = aVectors.Length;
            m_matrix = new MatrixSymmetric(N);
            for (int i = 0; i < N; i++)
            {
                for (int j = 0; j <= i; j++)
                {
                    m_matrix[i, j] = aVectors[i] * aVectors[j];
                }
            }
            double mp = 0;
            for (int i = 0; i < N; i++)
            {
                mp += m_matrix[i, i];
            }
            // Scales every entry by 1 over the mean diagonal. Example: diagonal entries 4 and 16
            // have mean 10, so the factor is 1/sqrt(10). Entries are multiplied by 1/10, and the
            // diagonal becomes 0.4 and 1.6 with mean 1.
            m_normalizationFactor = 1.0 / Math.Sqrt(mp / N);
            double mc = m_normalizationFactor * m_normalizationFactor;
            m_matrix = (MatrixSymmetric)(mc * m_matrix);
        }
        public double NormalizationFactor { get { return m_normalizationFactor; } }
        public double K(int i, int j)
        {
            return m_matrix[i, j];
        }
    }
    public class SvmOverFeatured
    {
        ClassifierM.TrainingVector[] m_aTrainingVectors0;
        int[] m_vFeatureMap; //index map of the current feature to the original one

        ClassifierM m_classifier;
        int m_classCount;
        /// <summary>
        /// Sized by class count times the original feature count; features dropped during training
        /// keep 0.
        /// </summary>
        float[,] m_aNormalizedSensitivity;
        Vector[] m_wVectors;
        /// <summary>
        /// Initialize the problem but not train. 
        /// </summary>
        /// <param name="trainingData"></param>
        public SvmOverFeatured(Vector[][] trainingData)
        {
            // Each class index is its position in trainingData. At least one vector overall is
            // needed, since the first vector fixes the feature count.
            m_classCount = trainingData.Length;
            int N = 0;
            foreach (Vector[] d in trainingData)
            {
                N += d.Length;
            }
            m_aTrainingVectors0 = new ClassifierM.TrainingVector[N];
            int m = 0;
            for (uint u = 0; u < m_classCount; ++u)
            {
                foreach (Vector d in trainingData[u])
                {
                    m_aTrainingVectors0[m++] = new ClassifierM.TrainingVector(d, u);
                }
            }
            // This clears only the local parameter.
            trainingData = null; 
            m_aNormalizedSensitivity = new float[m_classCount,
                m_aTrainingVectors0[0].m_vector.Size];
            m_wVectors = new Vector[m_classCount];
        }
        /// <summary>
        /// problem has been initialized
        /// </summary>
        public bool Train(float fFittingDegree)
        {
            // Both cycles multiply fFittingDegree by 1 from aGs, so they use the same setting.
            // Cycle 0 trains on all features, and cycle 1 trains on the reduced set chosen from
            // cycle 0's hyperplanes. A false result from ClassifierM.Train returns at once, so
            // CalculateSensitivity is not run.
            double[] aGs = new double[5] { 1, 1, 1, 1, 1 };
            SvmSmo machine = new SvmSmo(new SVMInnerProductKernel(), 0.002);
            ClassifierM.TrainingVector[] aVectors = m_aTrainingVectors0;
            int K = m_aTrainingVectors0[0].m_vector.Size;
            m_vFeatureMap = new int[K];
            for (int i = 0; i < K; i++)
            {
                m_vFeatureMap[i] = i;
            }
            for (int iCycle = 0; iCycle < 2; iCycle++)
            {
                if (iCycle > 0)
                {
                    // Must run before m_classifier is replaced, because the survivors come from
                    // the previous cycle's hyperplanes. The feature map is trimmed with the same
                    // mask so it stays aligned with the vector columns.
                    bool[] vSurvivers = ReduceFeatureUsingHyperplane(aVectors);
                    int iNumNewFeature = CalNumNewFeatures(vSurvivers);
                    m_vFeatureMap = TrimFeatureMap(m_vFeatureMap, vSurvivers, iNumNewFeature);
                    aVectors = TrimFeature(aVectors, vSurvivers, iNumNewFeature);
                }

                //train
                List<double> vGs = new List<double>(1);
                vGs.Add(fFittingDegree * aGs[iCycle]);
                // Each cycle builds a new classifier on the same SvmSmo machine.
                m_classifier = new ClassifierM(machine, aVectors, (uint)m_classCount);
                bool bCV = m_classifier.Train(vGs);
                if (!bCV)
                {
                    return false;
                }
            }
            CalculateSensitivity();
            return true;
        }
        public int Test(Vector v, out float fScore)
        {
            return m_classifier.Test(v, out fScore);
        }
        public float GetTrainScore(int vectorIndex, int targetClassIndex)
        {
            return m_classifier.GetTrainScore(vectorIndex, (uint)targetClassIndex);
        }
        // features uses for classification to targetClassIndex class
        public float Sensitivity(int targetClassIndex, int dimentionIndex)
        {
            return m_aNormalizedSensitivity[targetClassIndex, dimentionIndex];
        }
        public Vector GetWVector(int targetClassIndex)
        {
            return m_wVectors[targetClassIndex];
        }
        #region private
        /// <summary>
        /// reduce features
        /// </summary>
        /// <param name="aVectors"></param>
        /// <returns>survivers</returns>
        private bool[] ReduceFeatureUsingHyperplane(ClassifierM.TrainingVector[] aVectors)
        {
            // With two classes only class 0's hyperplane is scored; with more classes, a feature
            // survives if any class keeps it.
            bool[] vSurvivers = CalculateSurviver(0, aVectors);
            if (m_classCount > 2)
            {
                int N = vSurvivers.Length;
                for (uint u = 1; u < m_classCount; ++u)
                {
                    bool[] vSurvivers1 = CalculateSurviver(u, aVectors);
                    for (int i = 0; i < N; i++)
                    {
                        vSurvivers[i] |= vSurvivers1[i];
                    }
                }
            }
            return vSurvivers;
        }
        /// <summary>
        /// For each feature i, takes x_i*w_i under the target class's hyperplane and compares its
        /// mean over the target class with its mean over all other vectors in t-test style. Only
        /// roughly the best-scoring fraction of features is kept.
        /// </summary>
        private bool[] CalculateSurviver(uint uTargetClass, ClassifierM.TrainingVector[] aVectors)
        {
            SVM.Hyperplane hyp = (SVM.Hyperplane)m_classifier.GetDiscrimativeRule(uTargetClass);
            int N = hyp.w.Size;
            int N0 = aVectors.Length;

            //project onto the discriminative plane
            double[][] aProjections = new double[2][];
            // Segment 0 averages over vectors of other classes, and segment 1 over the target
            // class.
            for (int iSeg = 0; iSeg < 2; iSeg++)
            {
                aProjections[iSeg] = new double[N];
                for (int i = 0; i < N; i++)
                {
                    aProjections[iSeg][i] = 0;
                }
                int Nt = 0;
                foreach (ClassifierM.TrainingVector tv in aVectors)
                {
                    if (tv.m_uClassID != uTargetClass && iSeg == 1)
                    {
                        continue;
                    }
                    if (tv.m_uClassID == uTargetClass && iSeg == 0)
                    {
                        continue;
                    }
                    Nt++;
                    for (int i = 0; i < N; i++)
                    {
                        aProjections[iSeg][i] += tv.m_vector[i] * hyp.w[i];
                    }
                }
                for (int i = 0; i < N; i++)
                {
                    aProjections[iSeg][i] /= Nt;
                }
            }
            // calculate mean and variant
            double[] vVariance = new double[N];
            for (int i = 0; i < N; i++)
            {
                vVariance[i] = 0;
            }
            // Squared deviations are taken from each vector's own segment mean and pooled over
            // both segments.
            for (int iSeg = 0; iSeg < 2; iSeg++)
            {
                foreach (ClassifierM.TrainingVector tv in aVectors)
                {
                    if (tv.m_uClassID != uTargetClass && iSeg == 1)
                    {
                        continue;
                    }
                    if (tv.m_uClassID == uTargetClass && iSeg == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < N; i++)
                    {
                        double d = aProjections[iSeg][i] - tv.m_vector[i] * hyp.w[i];
                        vVariance[i] += d * d;
                    }
                }
            }

            double[] vTScores = new double[N];
            double[] lmt = new double[N];
            double MAXVAL = 0;
            for (int i = 0; i < N; i++)
            {
                double d = Math.Abs(aProjections[0][i] - aProjections[1][i]);
                lmt[i] = d;
                // The score is the mean difference over the pooled spread, using N0-1 in the
                // denominator. Zero variance, or a value past float range, pins the score at
                // float.MaxValue.
                vTScores[i] = d / Math.Sqrt(vVariance[i] / (N0 - 1));
                if (vVariance[i] == 0 || vTScores[i] > float.MaxValue)
                {
                    vTScores[i] = float.MaxValue;
                }
                if (MAXVAL < d)
                {
                    MAXVAL = d;
                }
            }
            // Features whose mean difference is under 0.5% of the largest are scored 0 and are not
            // counted in N1.
            double v0 = MAXVAL * 0.005;
            int N1 = 0;
            for (int i = 0; i < N; i++)
            {
                if (lmt[i] < v0)
                {
                    vTScores[i] = 0;
                    continue;
                }
                N1++;
            }
            double[] vv = new double[N];
            vTScores.CopyTo(vv, 0);
            Array.Sort<double>(vv);
            // Fraction of the N1 non-negligible features to keep: 0.84 minus 0.004 per training
            // vector, floored at 0.7. Example: 10 vectors give 0.80, and 35 or more give 0.70.
            float wazzap = N0 * -0.004f + 0.84f;
            if (wazzap < 0.7f)
            {
                wazzap = 0.7f;
            }
            // Example: scores sorted as [0, 0, 1, 3, 7] with N1 = 3 and fraction 0.8 give kj = 2
            // and idx = 3. Since vv[3] = 3 differs from vv[2] = 1, the threshold is 3 - 0.5*(3-1)
            // = 2, and the features scoring 3 and 7 survive.
            int kj = (int)(N1 * wazzap + 0.5f);
            // Moving idx down past equal values lets every feature tied with the cut value
            // survive. The threshold is then set halfway down to the next lower score.
            int idx = N - kj;
            while (idx > 0 && vv[idx] == vv[idx - 1]) idx--;
            v0 = vv[idx];
            if (idx > 0)
            {
                v0 -= 0.5 * (v0 - vv[idx - 1]);
            }

            bool[] vSurvivers = new bool[N];
            for (int i = 0; i < N; i++)
            {
                vSurvivers[i] = (vTScores[i] >= v0);
            }
            return vSurvivers;
        }

        /// <summary>
        /// Counts the true entries, which gives the new feature count.
        /// </summary>
        private static int CalNumNewFeatures(bool[] aSurvivers)
        {
            int A = 0;
            foreach (bool b in aSurvivers)
            {
                if (b)
                {
                    A++;
                }
            }
            return A;
        }
        /// <summary>
        /// When every feature survives, the old map itself is returned. Otherwise each kept column
        /// takes the original index its old column pointed to, in order.
        /// </summary>
        private static int[] TrimFeatureMap(int[] aOldIndices, bool[] aSurvivers, int iNumNewFeature)
        {
            int[] aNewIndices = new int[iNumNewFeature];
            int N = aSurvivers.Length;
            if (iNumNewFeature == N)
            {
                return aOldIndices;
            }
            int A = 0;
            for (int i = 0; i < N; i++)
            {
                if (aSurvivers[i])
                {
                    aNewIndices[A++] = aOldIndices[i];
                }
            }
            return aNewIndices;
        }
        /// <summary>
        /// Copies the surviving columns into new vectors and scales them by sqrt(total squared sum
        /// / kept squared sum) taken over all vectors, so the overall energy is preserved. Example:
        /// a total of 100 and a kept sum of 25 give a factor of 2, bringing the kept sum back to
        /// 100. When nothing is dropped, the input array is returned as is.
        /// </summary>
        private static ClassifierM.TrainingVector[] TrimFeature(ClassifierM.TrainingVector[] aTrainingVectors, bool[] aSurvivers, int iNumNewFeature)
        {
            int N = aSurvivers.Length;
            if (iNumNewFeature == N)
            {
                return aTrainingVectors;
            }
            int N0 = aTrainingVectors.Length;
            ClassifierM.TrainingVector[] t = new ClassifierM.TrainingVector[N0];
            Vector[] v = new Vector[N0];
            double mp = 0;
            double mc = 0;
            for (int i = 0; i < N0; i++)
            {
                v[i] = new Vector(iNumNewFeature);
                int m = 0;
                for (int j = 0; j < N; j++)
                {
                    double d = aTrainingVectors[i].m_vector[j];
                    mp += d * d;
                    if (aSurvivers[j])
                    {
                        v[i][m++] = d;
                        mc += d * d;
                    }
                }
            }
            double msCorrecter = Math.Sqrt(mp / mc);
            for (int i = 0; i < N0; i++)
            {
                t[i] = new ClassifierM.TrainingVector(msCorrecter * v[i], aTrainingVectors[i].m_uClassID);
            }
            return t;
        }
        /// <summary>
        /// For each class, divides the final hyperplane weights by their largest magnitude, so
        /// sensitivities fall in [-1, 1]. Both the raw and the normalized weights are scattered to
        /// their original positions through m_vFeatureMap, and features removed during training
        /// stay 0.
        /// </summary>
        private void CalculateSensitivity()
        {
			int N = m_aNormalizedSensitivity.GetLength(1);
			int M = m_vFeatureMap.Length;
            for (uint uClass = 0; uClass < m_classCount; ++uClass)
            {
                Vector w = ((SVM.Hyperplane)m_classifier.GetDiscrimativeRule(uClass)).w;
                float mx = 0;
                for (int i = 0; i < M; i++)
                {
                    float f = (float)w[i];
                    if (f < 0)
                    {
                        f = -f;
                    }
                    mx = mx >= f ? mx : f;
                }
                for (int i = 0; i < N; i++)
                {
                    m_aNormalizedSensitivity[uClass, i] = 0;
                }
                m_wVectors[uClass] = new Vector(N);
                for (int i = 0; i < M; i++)
                {
                    int j = m_vFeatureMap[i];
                    m_wVectors[uClass][j] = w[i];
                    m_aNormalizedSensitivity[uClass, j] = (float)w[i] / mx;
                }
            }
        }
        #endregion
    }
}
