/*
 * Wraps a correlatable object with a time correction and an intensity scaling factor, so one
 * instance can serve both correlation and normalized output. Its ICorrelatableObject members
 * always report corrected time and scaled intensity, while GetTime and GetIntensity let a caller
 * pick raw or adjusted values. Mass and name pass through unchanged.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;

namespace CorrelationNormalizationEngine3
{
                internal class DualInterfaceObject : ICorrelatableObject,INormalizedObject
                {
                                private ICorrelatableObject m_inputObject;
                                private float m_timeCorrection;
                                private float m_scalingFactor;
                                /// <summary>
                                /// The correction is the negative of the regression's value at the
                                /// raw time, so a value of 0.3 at time 10.0 gives a corrected time
                                /// of 9.7; with a null regression the correction stays 0.
                                /// </summary>
                                public DualInterfaceObject(ICorrelatableObject inputObject, 
				                                                                Regression timeShiftMode, 
				                                                                float scalingFactor)
                                {
                                                m_inputObject = inputObject;
                                                if (timeShiftMode != null)
                                                {
                                                                m_timeCorrection = -(float)timeShiftMode[inputObject.Time];
                                                }
                                                m_scalingFactor = scalingFactor;
                                }

                                public double Mass
                                {
                                                get { return m_inputObject.Mass; }
                                }
                                /// <summary>
                                /// For example, a raw intensity of 200 with a factor of 0.5 returns
                                /// 100 when normalized values are asked for.
                                /// </summary>
                                public float GetIntensity(bool useNormalizedIntensity)
                                {
                                                if (useNormalizedIntensity)
                                                {
                                                                return m_inputObject.Intensity * m_scalingFactor;
                                                }
                                                return m_inputObject.Intensity;
                                }

                                public float GetTime(bool useCorrectedTime)
                                {
                                                var result = m_inputObject.Time;
                                                if (useCorrectedTime)
                                                {
                                                                result += m_timeCorrection;
                                                }
                                                return result;
                                }

                                public ICorrelatableObject InputObject
                                {
                                                get { return m_inputObject; }
                                }


                                /// <summary>
                                /// Code reading intensity through ICorrelatableObject, such as an
                                /// intensity sort, gets the scaled value, unlike
                                /// InputObject.Intensity.
                                /// </summary>
                                float ICorrelatableObject.Intensity
                                {
                                                get { return m_inputObject.Intensity * m_scalingFactor; }
                                }

                                /// <summary>
                                /// Reports the corrected time, so time tolerances and crossover
                                /// checks see aligned times when these wrappers are correlated.
                                /// </summary>
                                float ICorrelatableObject.Time
                                {
                                                get { return m_inputObject.Time + m_timeCorrection; }
                                }

                                double ICorrelatableObject.Mass
                                {
                                                get { return m_inputObject.Mass; }
                                }

                                string ICorrelatableObject.IdName
                                {
                                                get { return m_inputObject.IdName; }
                                }

            /// <summary>
            /// The other object must also be a DualInterfaceObject; the distance is taken between
            /// the two wrapped inputs, so time correction and scaling play no part in it.
            /// </summary>
            float ICorrelatableObject.GetMetadataSquaredDistance(ICorrelatableObject other, CorrelatorParameters parameters)
            {
                DualInterfaceObject otherObject = (DualInterfaceObject) other;
                return m_inputObject.GetMetadataSquaredDistance(otherObject.m_inputObject, parameters);
            }
     }
}
