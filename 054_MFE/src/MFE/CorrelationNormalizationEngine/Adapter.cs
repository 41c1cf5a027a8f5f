/*
 * Wraps one separated object so the engine can correlate and normalize it. Mass and raw time come
 * from the wrapped object, while this class keeps a shiftable copy of the time, a normalization
 * factor, an ID and a standard flag. Intensity reports height or abundance according to the
 * constructor flag, but GetAbundance always starts from abundance.
 */
using System;
using Mathematics;
using Mfe;

namespace MFE.CorrelationNormalizationEngine
{
    class Adapter : IWorkObject, BasicTypes.IRTShiftable, BasicTypes.IIntensity2D, BasicTypes.ILocation2D, INormalizedObject
    {
        public String ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public Adapter(Definitions.IMass_TimeSeparatedObject theObject, Boolean useHeightAsIntensity, Single normalizatinFactor)
        {
            m_object = theObject;
            m_useHeightAsIntensity = useHeightAsIntensity;
            m_shiftableX = theObject.SeparationTime;
            m_normalizationFactor = normalizatinFactor;
        }

        public Single NormalizationFactor
        {
            get { return m_normalizationFactor; }
            set { m_normalizationFactor = value; }
        }

        #region IRtShiftable Members

        /// <summary>
        /// Adds factor times the model's value at the current shifted time, then clamps at zero;
        /// e.g. time 5.0, a model value of -0.4 at 5.0 and factor 0.5 give 4.8. A negative time is
        /// never moved. Repeated calls compound, because each one evaluates the model at the
        /// already shifted time.
        /// </summary>
        public void ShiftRT(Regression shiftModel, Single factor)
        {
            if (m_shiftableX >= 0.0)
            {
                Single deltaT = factor * (Single)shiftModel[m_shiftableX];
                m_shiftableX += (Double)deltaT;
                if (m_shiftableX < 0.0)
                    m_shiftableX = 0.0;
            }
        }

        #endregion

        #region IMass_TimeRelativedObject Members

        public Double Mass
        {
            get { return m_object.Mass; }
        }

        public Double XLocation
        {
            get { return m_shiftableX; }
        }

        #endregion

        /// <summary>
        /// false returns the wrapped object's original time; true returns the time after any
        /// ShiftRT calls.
        /// </summary>
        public Double GetTime(Boolean corrected)
        {
            if (corrected == false)
                return m_object.SeparationTime;

            return m_shiftableX;
        }

        #region IIntensity2D Members

        public Double Intensity
        {
            get
            {
                if (m_useHeightAsIntensity == false)
                    return m_object.Abundance;
                return m_object.Height;
            }
        }

        #endregion

        #region IStandard Members

        public Boolean IsStandard
        {
            get { return m_isStandard; }
            set { m_isStandard = value; }
        }

        #endregion

        #region ILocation2D Members

        public Double YLocation
        {
            get { return m_object.Mass; }
        }

        #endregion

        public Definitions.IMass_TimeSeparatedObject InputObject
        {
            get { return m_object; }
        }

        private Double m_shiftableX;

        private Definitions.IMass_TimeSeparatedObject m_object;

        private Boolean m_useHeightAsIntensity;

        private Boolean m_isStandard;

        private String m_id;

        private Single m_normalizationFactor = 1.0f;

        #region IWorkObject Members

        /// <summary>
        /// The normalized value multiplies abundance by the factor set through NormalizationFactor,
        /// never height, even when Intensity uses height.
        /// </summary>
        public Double GetAbundance(Boolean useNormalized)
        {
            if (useNormalized == false)
            {
                return m_object.Abundance;
            }

            return m_object.Abundance * m_normalizationFactor;
        }

        #endregion
    }
}
