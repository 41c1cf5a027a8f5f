/*
 * Holds the baseline settings for the integrator as a serializable set of values with defaults and
 * a copy constructor. FloorWidth, StartMode, EndMode and CorrectionMode check their ranges in
 * their setters. On a bad value they log the exception through TraceModule.Log and throw it again,
 * and the old value stays in place. The other values are stored as given. Both constructors send
 * those four values through the checked setters, so a copied value is checked again on the way in.
 */
using System;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator {
    [Serializable()]
    public class BaselineParametersType
    { 
            
        private double m_FloorWidth;
        private int m_StartMode;
        private double m_StartValue;
        private double m_EndMode;
        private double m_EndValue;
        private double m_InitialDrift;
        private int m_DetectionBias;
        private double m_ClampValue;
        private double m_ResetUpperLimit;
        /// <summary>
        /// Set only through CorrectionMode, which accepts underlying values from 0 to 3.
        /// </summary>
        private BaselineCorrection m_CorrectionMode;
        private double m_PeakValleyRatio;

        /// <summary>
        /// Copies every field of copyFrom, and a null copyFrom throws on the first field read.
        /// FloorWidth, StartMode, EndMode and CorrectionMode pass through their setters, while the
        /// rest are assigned directly.
        /// </summary>
        public BaselineParametersType(BaselineParametersType copyFrom) {
            this.FloorWidth = copyFrom.m_FloorWidth;
            this.StartMode = copyFrom.m_StartMode;
            this.m_StartValue = copyFrom.m_StartValue;
            this.EndMode = copyFrom.m_EndMode;
            this.m_EndValue = copyFrom.m_EndValue;
            this.m_InitialDrift = copyFrom.m_InitialDrift;
            this.m_DetectionBias = copyFrom.m_DetectionBias;
            this.m_ClampValue = copyFrom.m_ClampValue;
            this.m_ResetUpperLimit = copyFrom.m_ResetUpperLimit;
            this.CorrectionMode = copyFrom.m_CorrectionMode;
            this.m_PeakValleyRatio = copyFrom.m_PeakValleyRatio;
        }

        /// <summary>
        /// The checked setters run here as well, so these defaults go through the same range tests
        /// as values set by a caller.
        /// </summary>
        public BaselineParametersType(){
            this.CorrectionMode = Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.BaselineCorrection.Advanced;
            this.FloorWidth = 3;
            // The clamp and reset limits are read from Integration_Common.Module1 when the
            // instance is built rather than fixed here, and no range check is applied to them.
            this.m_ClampValue = Integration_Common.Module1.gy;
            this.m_ResetUpperLimit = Integration_Common.Module1.gx;
            this.m_PeakValleyRatio = 500;         
            this.StartMode = 2;
            this.m_StartValue = 0;
            this.EndMode = 2;
            this.m_EndValue = 0;
            this.m_DetectionBias = 1;
            this.m_InitialDrift = 0; 
        }

        /// <summary>
        /// This is FloorWidth
        /// </summary>
        public double FloorWidth{
            get { return m_FloorWidth; }
            set
            {
                // The out-of-range throw sits inside the try so that one catch block both logs and
                // rethrows it; the same pattern repeats in each checked setter below.
                try
                {
                    // The range 0 to 100 is inclusive, so 100 is stored, while 100.5 throws and
                    // the previous width stays.
                    if ((value >= 0.0) && (value <= 100))
                    {
                        m_FloorWidth = value;
                        return;
                    }
                    throw new System.Exception("Floor width is not in the required range");
                }
                catch (System.Exception e){
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Baseline Start Mode
        /// </summary>
        public int StartMode
        {
            get { return m_StartMode; }
            set
            {
                try{
                    // Only 0, 1 or 2 are accepted; 3 throws and StartMode keeps its value.
                    if ((value >= 0) && (value <= 2))
                    {
                        m_StartMode = value;
                        return;
                    }
                    throw new System.Exception("Start Mode is not in the required range");
                }
                catch (System.Exception e){
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Baseline Start Value
        /// </summary>
        public double StartValue
        {
            get { return m_StartValue; }
            // StartValue and EndValue are stored without any check, whatever the mode.
            set{ m_StartValue = value; }
        }

        /// <summary>
        /// Baseline End Mode
        /// </summary>
        public double EndMode
        {
            get { return m_EndMode; }
            set
            {
                try{
                    // EndMode is held as a double, so this test compares a double with 0 and 2
                    // inclusively, unlike the int test on StartMode.
                    if ((value >= 0) && (value <= 2)){
                        m_EndMode = value;
                        return;
                    }
                    throw new System.Exception("End Mode is not in the required range");
                }
                catch (System.Exception e){
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Baseline End Value
        /// </summary>
        public double EndValue
        {
            get { return m_EndValue; }
            set { m_EndValue = value; }
        }

        /// <summary>
        /// Additional Global Baseline Drift
        /// </summary>
        public double InitialDrift{
            // InitialDrift, DetectionBias, ClampValue, ResetUpperLimit and PeakValleyRatio accept
            // any value.
            get { return m_InitialDrift; }
            set { m_InitialDrift = value; }
        }

        /// <summary>
        /// Detection Bias
        /// </summary>
        public int DetectionBias{
            get { return m_DetectionBias; }
            set { m_DetectionBias = value; }
        }

        /// <summary>
        /// Clamp Value
        /// </summary>
        public double ClampValue
        {
            get { return m_ClampValue; }
            set { m_ClampValue = value; }
        }

        /// <summary>
        /// Upper Limit
        /// </summary>
        public double ResetUpperLimit
        {
            get { return m_ResetUpperLimit; }
            set { m_ResetUpperLimit = value; }
        }

        /// <summary>
        /// Peak Valley Ratio
        /// </summary>
        public double PeakValleyRatio
        {
            get { return m_PeakValleyRatio; }
            set{ m_PeakValleyRatio = value; }
        }

        /// <summary>
        /// Baseline correction mode
        /// </summary>
        public BaselineCorrection CorrectionMode
        {
            get { return m_CorrectionMode; }
            set
            {
                try{
                    // The enum is compared by its underlying int, so an undefined value such as
                    // (BaselineCorrection)5 is rejected, and so is a negative one.
                    if (((int)value >= 0) && ((int)value <= 3)){
                            m_CorrectionMode = value;
                            return;
                    }
                    // The message includes the rejected number, for example "Correction Mode 5 is
                    // not in the range 0 to 3".
                    throw new System.Exception("Correction Mode " + ((int) value).ToString() + " is not in the range 0 to 3");
                }
                catch (System.Exception e){
                    // The exception is logged before the rethrow, so each rejected assignment is
                    // recorded even if the caller catches it.
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }
    }
}
