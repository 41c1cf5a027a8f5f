using Agilent.MassSpectrometry.DataAnalysis;
using System;
using System.Collections.Generic;

namespace Mathematics
{
    /// <summary>
    /// Trains a multi-class SVM twice: the first pass fits every feature, the second drops weak
    /// features using the first pass's hyperplanes and retrains on the rest. Sensitivities and w
    /// vectors are always reported in the original feature space.
    /// </summary>
    public class SvmOverFeatured
    {
        /// <summary>
        /// training vector array.
        /// this member won't be trimed.
        /// </summary>
        private ClassifierM.TrainingVector[] m_aTrainingVectors0;

        /// <summary>
        /// feature map array that relate
        /// 0-based feature indices to the 
        /// 0-based indices in the original
        /// data (in m_aTrainingVectors0).
        /// </summary>
        private int[] m_vFeatureMap;

        private ClassifierM m_classifier;

        private int m_classCount;

        /// <summary>
        /// Indexed [class, original feature]. Features dropped during training keep 0.
        /// </summary>
        private float[,] m_aNormalizedSensitivity;

        private Vector[] m_wVectors;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="trainingData">
        /// An two-dimention arry of vectors that represent input sample data for training.
        /// The first dimension represent classes, the second dimention represent samples belong to that class.
        /// In other words. trainingData[i, :] is an array of vectors that represent samples belog to class i,
        /// where i is zero-based index.
        /// </param>
        public SvmOverFeatured(Vector[][] trainingData)
        {
            // Every class needs at least one sample and class 0 must exist, because the feature
            // count is read from the first training vector.
            m_classCount = trainingData.Length;
            int total = 0;
            foreach (var data in trainingData)
            {
                total += data.Length;
            }
            m_aTrainingVectors0 = new ClassifierM.TrainingVector[total];
            int index = 0;
            // Samples are stored class by class, so a sample's position here is its class offset
            // plus its index within trainingData[i].
            for (uint i = 0; i < m_classCount; ++i)
            {
                foreach (Vector v in trainingData[i])
                {
                    m_aTrainingVectors0[index++] = new ClassifierM.TrainingVector(v, i);
                }
            }
            trainingData = null;
            m_aNormalizedSensitivity = new float[m_classCount, m_aTrainingVectors0[0].m_vector.Size];
            m_wVectors = new Vector[m_classCount];
        }

        #region External methods

        /// <summary>
        /// Returns false if either training pass fails to converge. Sensitivities are computed only
        /// after both passes succeed.
        /// </summary>
        public bool Train(float fFittingDegree)
        {
            // Only the first two weights are read, because the loop runs two passes. Every weight
            // is 1, so both passes use the same fitting degree.
            double[] aWeights = new double[5] { 1.0, 1.0, 1.0, 1.0, 1.0 };
            SvmSmo svm = new SvmSmo(new SVMInnerProductKernel(), 0.002);
            var aTrainingVectors = m_aTrainingVectors0;
            int iDimension = m_aTrainingVectors0[0].m_vector.Size;
            m_vFeatureMap = new int[iDimension];
            for (int i = 0; i < iDimension; ++i)
            {
                m_vFeatureMap[i] = i;
            }
            // Pass 0 trains on all features. Pass 1 trims using the hyperplanes from pass 0 and
            // then retrains, replacing m_classifier.
            for (int i = 0; i < 2; i++)
            {
                if (i > 0)
                {
                    // This must run before m_classifier is replaced, because it reads the
                    // hyperplanes of the classifier just trained.
                    bool[] aSurvivers = ReduceFeatureUsingHyperplane(aTrainingVectors);
                    int iNumNewFeatures = CalNumNewFeatures(aSurvivers);

                    // add elements of m_vFeatureMap to indicate the feature in
                    // the original vectors.
                    m_vFeatureMap = TrimFeatureMap(m_vFeatureMap, aSurvivers, iNumNewFeatures);
                    aTrainingVectors = TrimFeature(aTrainingVectors, aSurvivers, iNumNewFeatures);
                }

                List<double> aFloatParas = new List<double>(1);
                aFloatParas.Add(fFittingDegree * aWeights[i]);
                // The same SvmSmo instance is reused; the classifier is handed fresh vectors and a
                // new parameter list each pass.
                m_classifier = new ClassifierM(svm, aTrainingVectors, (uint)m_classCount);
                if (!m_classifier.Train(aFloatParas))
                {
                    return false;
                }
            }
            CalculateSensitivity();

            return true;
        }

        /// <summary>
        /// Only valid after Train has succeeded. After a trim, the classifier expects vectors in
        /// the reduced feature space.
        /// </summary>
        public Int32 Test(Vector v, out float fScore)
        {
            return m_classifier.Test(v, out fScore);
        }

        public float GetTrainScore(Int32 vectorIndex, Int32 targetClassIndex)
        {
            return m_classifier.GetTrainScore(vectorIndex, (uint)targetClassIndex);
        }

        public float Sensitivity(Int32 targetClassIndex, Int32 dimentionIndex)
        {
            return m_aNormalizedSensitivity[targetClassIndex, dimentionIndex];
        }

        public Vector GetWVector(Int32 targetClassIndex)
        {
            return m_wVectors[targetClassIndex];
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reduce feature based on hyperplane rule.
        /// </summary>
        /// <param name="aVectors">
        /// Training vectors.
        /// </param>
        /// <returns>
        /// An array of boolean indicating the features survived.
        /// The index of the element value to true represent the 
        /// corresponding index of the features that survives.
        /// </returns>
        private bool[] ReduceFeatureUsingHyperplane(ClassifierM.TrainingVector[] aVectors)
        {
            // A feature survives if any class's one-vs-rest hyperplane keeps it. With two classes,
            // class 0's rule alone decides.
            bool[] aSurvivers = CalculateSurviver(0, aVectors);
            if (m_classCount > 2)
            {
                int iDimension = aSurvivers.Length;
                for (int i = 1; i < m_classCount; ++i)
                {
                    bool[] aSurvivers2 = CalculateSurviver((uint)i, aVectors);
                    for (int j = 0; j < iDimension; ++j)
                        aSurvivers[j] = aSurvivers[j] || aSurvivers2[j];
                }
            }

            return aSurvivers;
        }

        /// <summary>
        /// Ranks each feature by the separation between the target class and all other classes
        /// along its weighted value w[j]*x[j], measured in pooled standard deviations.
        /// </summary>
        private bool[] CalculateSurviver(uint uTargetClass, ClassifierM.TrainingVector[] aVectors)
        {
            SVM.Hyperplane hyperplane = (SVM.Hyperplane)m_classifier.GetDiscrimativeRule(uTargetClass);
            Int32 iDimension = hyperplane.w.Size;
            Int32 iNumVectors = aVectors.Length;
            double[][] aCenters = new double[2][];
            for (int i = 0; i < 2; ++i)
            {
                aCenters[i] = new double[iDimension];
                for (int j = 0; j < iDimension; ++j)
                    aCenters[i][j] = 0.0;
                int iNumElements = 0;
                foreach (ClassifierM.TrainingVector tv in aVectors)
                {
                    // Index 0 collects the other classes and index 1 the target class. The two
                    // skip conditions must stay mirror images of each other.
                    if ((tv.m_uClassID == uTargetClass && i == 1) || (tv.m_uClassID != uTargetClass && i == 0))
                        continue;

                    iNumElements += 1;
                    for (int j = 0; j < iDimension; ++j)
                        aCenters[i][j] += tv.m_vector[j] * hyperplane.w[j];
                }
                // If a side has no samples, iNumElements is 0 and this division yields NaN.
                for (int j = 0; j < iDimension; ++j)
                    aCenters[i][j] /= iNumElements;
            }

            double[] aVariances = new double[iDimension];
            for (int j = 0; j < iDimension; ++j)
                aVariances[j] = 0.0;
            for (int i = 0; i < 2; ++i)
            {
                foreach (ClassifierM.TrainingVector tv in aVectors)
                {
                    if ((tv.m_uClassID == uTargetClass && i == 1) || (tv.m_uClassID != uTargetClass && i == 0))
                        continue;

                    for (int j = 0; j < iDimension; ++j)
                    {
                        double dev = aCenters[i][j] - tv.m_vector[j] * hyperplane.w[j];
                        aVariances[j] += dev * dev;
                    }
                }
            }

            double[] d = new double[iDimension];
            double[] dRaw = new double[iDimension];
            double max = 0.0;
            for (int j = 0; j < iDimension; ++j)
            {
                double dev = Math.Abs(aCenters[0][j] - aCenters[1][j]);
                dRaw[j] = dev;
                // The pooled variance divides by n-1 over all vectors, so at least two training
                // vectors are needed.
                d[j] = dev / Math.Sqrt(aVariances[j] / (iNumVectors - 1));
                // A feature with zero spread gets the largest score, so a perfectly constant
                // separation always ranks at the top.
                if (aVariances[j] == 0.0 || d[j] > float.MaxValue)
                    d[j] = float.MaxValue;
                if (max < dev)
                    max = dev;
            }
            // Features whose raw center gap is under 0.5% of the largest gap are zeroed and left
            // out of the keep count.
            double margin = 0.005 * max;
            Int32 iCount = 0;
            for (int j = 0; j < iDimension; ++j)
            {
                if (dRaw[j] < margin)
                    d[j] = 0.0;
                else
                    iCount += 1;
            }
            double[] sortedD = new double[iDimension];
            d.CopyTo(sortedD, 0);
            Array.Sort(sortedD);
            // The keep ratio falls as the sample count grows and is floored at 0.7. For example,
            // 10 vectors give 0.8 and 50 vectors give 0.7.
            float fKeepRatio = iNumVectors * (-0.004F) + (0.84F);
            if (fKeepRatio < 0.7F)
            {
                fKeepRatio = 0.7F;
            }
            // Rounded to the nearest whole number. For example, 20 counted features times 0.8
            // gives 16 kept.
            Int32 iNewDimension = (int)(iCount * fKeepRatio + 0.5f);
            Int32 j0 = iDimension - iNewDimension;
            // Move the cut down past ties so that features with equal scores are all kept or all
            // dropped. This can keep more features than iNewDimension.
            for (; j0 > 0 && sortedD[j0] == sortedD[j0 - 1]; --j0) ;
            iNewDimension = iDimension - j0;

            // set the threshold

            margin = sortedD[j0];
            if (j0 > 0)
            {
                // The threshold is set midway between the last dropped score and the first kept
                // score, so the >= test below reproduces the cut.
                margin -= 0.5 * (margin - sortedD[j0 - 1]);
            }

            bool[] aSurvivers = new bool[iDimension];
            for (int j = 0; j < iDimension; ++j)
            {
                aSurvivers[j] = (d[j] >= margin ? true : false);
            }

            return aSurvivers;
        }

        /// <summary>
        /// calculate how many features to be survived.
        /// </summary>
        private static int CalNumNewFeatures(bool[] aSurvivers)
        {
            // calculate how many features to be survived.
            int iNumNewFeatures = 0;
            foreach (bool b in aSurvivers)
            {
                if (b)
                {
                    iNumNewFeatures += 1;
                }
            }
            return iNumNewFeatures;
        }

        /// <summary>
        /// Trim the feature map by 
        /// same steering, the features marked as
        /// "survive" will be copied.
        /// </summary>
        /// <param name="aOldIndices">
        /// Old indices.
        /// </param>
        /// <param name="aSurvivers">
        /// A bool array indicate whether a feature need to be survived.
        /// </param>
        /// <param name="iNumNewFeature">
        /// Number of new features.
        /// </param>
        /// <returns>
        /// An array of new feature indices.
        /// </returns>
        static int[] TrimFeatureMap(int[] aOldIndices, bool[] aSurvivers, int iNumNewFeature)
        {
            // the data structure (int[]) for
            // the new feature index.
            int[] aNewIndices = new int[iNumNewFeature];

            // the length of the bool[] array that indicate
            // the features that need to be survived.
            int iDimension = aSurvivers.Length;

            // If nothing is dropped, the old map is returned as-is rather than copied.
            if (iNumNewFeature == iDimension)
                // when the number of new features equals to the 
                // length of the feature map. there is no trimming
                // operation done. the feature map will be reused.
                return aOldIndices;

            int iIndex = 0;
            for (int i = 0; i < iDimension; ++i)
            {
                if (aSurvivers[i])
                    aNewIndices[iIndex++] = aOldIndices[i];
            }

            return aNewIndices;
        }

        /// <summary>
        /// Trim the elements in a vector accordingly to
        /// the bool array of surviver.
        /// </summary>
        /// <param name="aTrainingVectors">
        /// An array of training vectors to be trimed.
        /// </param>
        /// <param name="aSurvivers">
        /// A bool array indicate whether a element is survived.
        /// </param>
        /// <param name="iNumNewFeature">
        /// Number of elements to be survived.
        /// </param>
        /// <returns>
        /// The trimed training vector.
        /// </returns>
        /// <remarks>
        /// The trimed vector will be rescaled (multilplied) by a factor 
        /// t that t = norm(input vector)/norm(trimmed vector). By this 
        /// way, the value of each feature will not change too much after
        /// the trimming operation.
        /// </remarks>
        private static ClassifierM.TrainingVector[] TrimFeature(ClassifierM.TrainingVector[] aTrainingVectors, bool[] aSurvivers, int iNumNewFeature)
        {
            // If nothing is dropped, the same array instance is returned.
            int iDimension = aSurvivers.Length;
            if (iNumNewFeature == iDimension)
                return aTrainingVectors;

            int iNumVectors = aTrainingVectors.Length;
            ClassifierM.TrainingVector[] aSlimTrainingVectors = new ClassifierM.TrainingVector[iNumVectors];
            Vector[] aNewVectors = new Vector[iNumVectors];

            // trimming the feature vectors. the new vectors are
            // rescaled by the ratio of the norms before and after trimming,
            // so the further computation will not be influenced by the trimming
            // operation that much.
            double norm0 = 0, norm1 = 0;
            for (int i = 0; i < iNumVectors; ++i)
            {
                aNewVectors[i] = new Vector(iNumNewFeature);
                int j = 0;
                for (int k = 0; k < iDimension; ++k)
                {
                    double element = aTrainingVectors[i].m_vector[k];
                    norm0 += element * element;
                    if (aSurvivers[k])
                    {
                        aNewVectors[i][j++] = element;
                        norm1 += element * element;
                    }
                }
            }
            var multFactor = Math.Sqrt(norm0 / norm1);
            for (int i = 0; i < iNumVectors; ++i)
            {
                aSlimTrainingVectors[i] = new ClassifierM.TrainingVector(multFactor * aNewVectors[i], aTrainingVectors[i].m_uClassID);
            }

            return aSlimTrainingVectors;
        }

        /// <summary>
        /// Runs after the final pass. Sensitivity is w[j] / max|w| (signed, within ±1), written
        /// back to original feature indices through m_vFeatureMap.
        /// </summary>
        private void CalculateSensitivity()
        {
            int numFeatures = m_aNormalizedSensitivity.GetLength(1);
            uint numTrimedFeatures = (uint)m_vFeatureMap.Length;
            for (uint iClass = 0; iClass < m_classCount; ++iClass)
            {
                float fMaxW = 0;

                SVM.Hyperplane hyperplane = (SVM.Hyperplane)m_classifier.GetDiscrimativeRule(iClass);
                Vector wv = hyperplane.w;
                for (int j = 0; j < numTrimedFeatures; ++j)
                {
                    float fw = (float)wv[j];
                    if (fw < 0)
                        fw = -fw;
                    fMaxW = fMaxW < fw ? fw : fMaxW;
                }

                for (int j = 0; j < numFeatures; ++j)
                {
                    m_aNormalizedSensitivity[iClass, j] = 0.0f;
                }
                m_wVectors[iClass] = new Vector(numFeatures);
                for (int j = 0; j < numTrimedFeatures; ++j)
                {
                    // get the original feature index.
                    int iFeatureIndex0 = m_vFeatureMap[j];
                    m_wVectors[iClass][iFeatureIndex0] = wv[j];
                    m_aNormalizedSensitivity[iClass, iFeatureIndex0] = ((float)(wv[j]) / fMaxW);
                }
            }
        }

        #endregion
    }
}
