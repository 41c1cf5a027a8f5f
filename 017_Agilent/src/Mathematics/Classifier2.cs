/*
 * Abstract two-class classifier. Initialize sizes the training arrays, AddVector fills them with
 * vectors labelled +1 or -1, and derived classes supply Train, Test, Clone and the discriminative
 * rule. TrainingScore reads m_aTrainingScores, which this base class only allocates.
 */
using System;
using System.Collections.Generic;
using CsUtils.MsUtils.BaseTof;

namespace Mathematics
{
    public abstract class Classifier2
    {
        public abstract bool Train(List<double> lstUserParameter);
        public abstract float Test(Vector v);
        public abstract Classifier2 Clone();
        public abstract IClassifierDiscrimativeRule DiscrimativeRule { get; }

        protected Vector[] m_aTrainingVectors;
        protected sbyte[] m_aVectorClassID;
        protected float[] m_aTrainingScores;

        protected int m_iDimension;
        protected int m_iNumVectors;

        public virtual void Initialize(int iDimension, int iNumVectors)
        {
            // At least two vectors and a positive dimension are required. Initialize must run
            // before AddVector: m_iNumVectors starts at 0, so every vector ID would otherwise be
            // rejected.
            if (iDimension <= 0 || iNumVectors < 2) throw new Exception("Classifier2.Classifier2: Illegal argument");

            m_iDimension = iDimension;
            m_iNumVectors = iNumVectors;
            m_aVectorClassID = new sbyte[m_iNumVectors];
            m_aTrainingScores = new float[m_iNumVectors];
            m_aTrainingVectors = new Vector[m_iNumVectors];
        }

        public float TrainingScore(int iVector)
        {
            return m_aTrainingScores[iVector];
        }

        public void AddVector(Vector v, int iVectorID, sbyte sbClass)
        {
            if (iVectorID < 0 || iVectorID >= m_iNumVectors) throw new Exception("Classifier2.AddVector: Illegal argument");
            // Only the labels +1 and -1 are accepted, matching the sign convention of the scores
            // read by the multi-class caller.
            if (sbClass != 1 && sbClass != -1) throw new Exception("Classifier2.AddVector: sbClass must be 1 or -1");
            if (v.Size != (long)m_iDimension) throw new Exception("Classifier2.AddVector: wrong vector length");

            m_aTrainingVectors[iVectorID] = v;
            m_aVectorClassID[iVectorID] = sbClass;
        }
    }
}
