/*
 * Builds a multi-class classifier from a binary Classifier2 by one-versus-rest training. The
 * constructor clones one engine per class. TrainOneClass labels that class's vectors +1 and all
 * others -1, trains the engine and copies its per-vector scores into a vectors-by-classes table.
 * Classify turns a row of scores into a class index, or -1 when no class wins clearly, and serves
 * both training results and Test. With exactly two classes only engine 0 is trained, and class 1's
 * scores are its negation.
 */
using System.Collections.Generic;

namespace Mathematics
{
    public class ClassifierM
    {
        /// <summary>
        /// Pairs a feature vector with its class ID; the ID must be below the class count because
        /// it indexes per-class arrays.
        /// </summary>
        public class TrainingVector
        {
            public Vector m_vector;
            public uint m_uClassID;

            public TrainingVector(Vector v, uint uClassID)
            {
                m_vector = v;
                m_uClassID = uClassID;
            }
        }

        private readonly Classifier2[] m_engines;
        private readonly TrainingVector[] m_aTrainingVectors;
        private readonly float[,] m_aScors;
        private readonly int m_iNumVectors;
        private readonly int m_iFeatureDimension;
        private readonly uint m_byNumClasses;
        private bool m_bIntegrityChecked;

        /// <summary>
        /// The array must hold at least one vector, since its first element sets the feature
        /// dimension. Each clone is initialized for all vectors, so Initialize throws if fewer than
        /// two are given.
        /// </summary>
        public ClassifierM(Classifier2 engines, TrainingVector[] aTrainningVectors, uint uNumClasses)
        {
            m_aTrainingVectors = aTrainningVectors;
            m_byNumClasses = uNumClasses;
            int iNumVectors = aTrainningVectors.Length;
            m_iNumVectors = iNumVectors;
            int iFeatureDimension = aTrainningVectors[0].m_vector.Size;
            m_iFeatureDimension = iFeatureDimension;

            m_engines = new Classifier2[m_byNumClasses];
            for (uint i = 0; i < m_byNumClasses; i++)
            {
                m_engines[i] = engines.Clone();
                m_engines[i].Initialize(iFeatureDimension, iNumVectors);
            }

            // Rows are vectors and columns are classes; each entry stays 0 until that class's
            // engine is trained.
            m_aScors = new float[m_iNumVectors, m_byNumClasses];
        }

        public bool Train(List<double> lstUserParameters)
        {
            if (!CheckIntegrity()) return false;

            if (!TrainOneClass(0, lstUserParameters)) return false;

            // Two classes share one boundary, so class 1 reuses engine 0 with its scores negated;
            // engine 1 is cloned but never trained.
            if (m_byNumClasses == 2)
            {
                for (int iVector = 0; iVector < m_iNumVectors; iVector++) m_aScors[iVector, 1] = -m_aScors[iVector, 0];
            }
            else
            {
                for (uint uTargetClass = 1; uTargetClass < m_byNumClasses; uTargetClass++)
                {
                    if (!TrainOneClass(uTargetClass, lstUserParameters)) return false;
                }
            }

            return true;
        }

        public float GetTrainScore(int iVector, uint uTargetClass)
        {
            return m_aScors[iVector, uTargetClass];
        }

        public object GetDiscrimativeRule(uint uTargetClass)
        {
            // Follows the two-class shortcut in Train: class 1's rule is engine 0's rule reversed.
            if (m_byNumClasses == 2 && uTargetClass == 1)
                return m_engines[0].DiscrimativeRule.Reversed;
            return m_engines[uTargetClass].DiscrimativeRule;
        }

        public int TrainingResult(int iTrace, out float fScore)
        {
            float[] aScores = new float[m_byNumClasses];
            for (uint uScore = 0; uScore < m_byNumClasses; uScore++)
            {
                aScores[uScore] = m_aScors[iTrace, uScore];
            }
            return Classify(aScores, out fScore);
        }

        public float TrainAccuracy
        {
            get
            {
                int iNumVectors = m_aScors.GetLength(0);
                int iMatchCount = 0;

                for (int iVector = 0; iVector < iNumVectors; iVector++)
                {
                    float fScore;
                    // m_uClassID and the int result are both widened to long before comparison, so
                    // a rejected vector (-1) always counts as a miss.
                    if (m_aTrainingVectors[iVector].m_uClassID == TrainingResult(iVector, out fScore)) iMatchCount++;
                }

                return iMatchCount / (float)iNumVectors;
            }
        }

        /// <summary>
        /// Scores one engine on its own: members need a positive score and non-members a negative
        /// one. A score of exactly 0 counts as wrong in both cases.
        /// </summary>
        public float GetTrainAccuracy(uint uTargetClass)
        {
            int iNumVectors = m_aScors.GetLength(0);
            int iMatchCount = 0;

            for (int iVector = 0; iVector < iNumVectors; iVector++)
            {
                uint uClassID = m_aTrainingVectors[iVector].m_uClassID;
                float fScore = m_aScors[iVector, uTargetClass];
                if (uClassID == uTargetClass && fScore > 0)
                {
                    iMatchCount++;
                    continue;
                }
                if (uClassID != uTargetClass && fScore < 0) iMatchCount++;
            }

            return iMatchCount / (float)iNumVectors;
        }

        public int Test(Vector v, out float fScore)
        {
            // For two classes only engine 0 is queried, matching Train; Classify then reads only
            // aScores[0].
            uint uAllocationCount = (m_byNumClasses == 2) ? 1 : m_byNumClasses;
            float[] aScores = new float[uAllocationCount];
            for (uint uScore = 0; uScore < uAllocationCount; uScore++)
            {
                aScores[uScore] = m_engines[uScore].Test(v);
            }

            return Classify(aScores, out fScore);
        }

        private int Classify(float[] aScores, out float fScore)
        {
            // With two classes, a score of 0 or above picks class 0. A negative score picks class
            // 1 and is negated, so fScore is never negative.
            if (m_byNumClasses == 2)
            {
                int result = 0;

                fScore = aScores[0];
                if (aScores[0] < 0)
                {
                    result = 1;
                    fScore = -fScore;
                }

                return result;
            }

            // Ties keep the lower class index because the comparison is strict.
            float scoreMax = aScores[0];
            int iMaxScoreClass = 0;
            for (uint uTargetClass = 1; uTargetClass < m_byNumClasses; uTargetClass++)
            {
                float fScore2 = aScores[uTargetClass];
                if (scoreMax < fScore2)
                {
                    scoreMax = fScore2;
                    iMaxScoreClass = (int)uTargetClass;
                }
            }

            // The runner-up starts from any class other than the winner, so at least two scores
            // are needed.
            float runnerUpScore = (iMaxScoreClass != 0) ? aScores[0] : aScores[1];
            for (uint uTargetClass = 1; uTargetClass < m_byNumClasses; uTargetClass++)
            {
                if (uTargetClass == iMaxScoreClass) continue;
                if (runnerUpScore < aScores[uTargetClass]) runnerUpScore = aScores[uTargetClass];
            }

            // When no score is positive, no class claims the vector: the result is -1 with score
            // 0.
            if (scoreMax <= 0)
            {
                fScore = 0;
                return -1;
            }

            fScore = scoreMax;
            // A competing positive score requires a margin of at least 1. For example, {2.5, 0.8,
            // -1} gives class 0 with score 1.7, while {1.2, 0.5, -1} gives -1. If every other
            // score is 0 or below, fScore is the raw maximum.
            if (runnerUpScore > 0)
            {
                if (scoreMax - runnerUpScore < 1)
                {
                    iMaxScoreClass = -1;
                    fScore = 0;
                }
                else
                {
                    fScore = scoreMax - runnerUpScore;
                }
            }
            return iMaxScoreClass;
        }

        private bool TrainOneClass(uint byTargetClass, List<double> lstUserParameters)
        {
            // Labels are rebuilt on every call, because each engine sees the same vectors with its
            // own +1/-1 split.
            for (int iVector = 0; iVector < m_iNumVectors; iVector++)
            {
                TrainingVector aVec = m_aTrainingVectors[iVector];
                sbyte sbClass = 1;
                if (aVec.m_uClassID != byTargetClass) sbClass = -1;
                m_engines[byTargetClass].AddVector(aVec.m_vector, iVector, sbClass);
            }

            // A failed engine leaves its score column untouched.
            if (!m_engines[byTargetClass].Train(lstUserParameters)) return false;

            for (int iVector = 0; iVector < m_iNumVectors; iVector++)
            {
                m_aScors[iVector, byTargetClass] = m_engines[byTargetClass].TrainingScore(iVector);
            }

            return true;
        }

        private bool CheckIntegrity()
        {
            // Only a passing check is cached; a failing check is recounted on the next Train.
            if (m_bIntegrityChecked) return true;

            int[] aClassInventry = new int[m_byNumClasses];
            for (int i = 0; i < m_byNumClasses; i++) aClassInventry[i] = 0;

            // A class ID at or above the class count throws here rather than making the method
            // return false.
            foreach (TrainingVector vec in m_aTrainingVectors) aClassInventry[vec.m_uClassID]++;

            bool bZeroFound = false;
            for (uint i = 0; i < m_byNumClasses; i++)
            {
                if (aClassInventry[i] == 0)
                {
                    bZeroFound = true;
                    break;
                }
            }
            if (bZeroFound) return false;

            m_bIntegrityChecked = true;
            return true;
        }
    }
}
