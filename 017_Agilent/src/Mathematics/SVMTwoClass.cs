/*
 * Trains and queries a two-class SVM. The constructor labels the first array's vectors 0 and the
 * second's 1. Train feeds them to an SMO solver with an inner-product kernel, and Test delegates
 * to the classifier that Train built, so calling Test before Train dereferences null.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
    public class SVMTwoClass
    {
        public SVMTwoClass(Vector[] class1, Vector[] class2)
        {
            // Class-0 vectors fill the array first, so a training index below class1.Length refers
            // to class1 at that index.
            int total = class1.Length + class2.Length;
            m_trainingVectors = new ClassifierM.TrainingVector[total];
            int index = 0;
            foreach (var v in class1)
            {
                m_trainingVectors[index++] = new ClassifierM.TrainingVector(v, 0);
            }
            foreach (var v in class2)
            {
                m_trainingVectors[index++] = new ClassifierM.TrainingVector(v, 1);
            }
        }

        public bool Train(float fittingDegree)
        {
            // 0.002 is passed as the solver's precision argument.
            SvmSmo svm = new SvmSmo(new SVMInnerProductKernel(), 0.002);


            List<double> aFloatParas = new List<double>(1);
            aFloatParas.Add(fittingDegree);
            m_classifier = new ClassifierM(svm, m_trainingVectors, 2);
            if (!m_classifier.Train(aFloatParas))
            {
                return false;
            }

            return true;
        }

        public Int32 Test(Vector v, out float fScore)
        {
            return m_classifier.Test(v, out fScore);
        }

        ClassifierM.TrainingVector[] m_trainingVectors;

        private ClassifierM m_classifier;
    }
}
