/*
 * Holds the peak detection settings as a serializable set with defaults and a copy constructor.
 * InitialSlope, StartSigma, EndSigma, TopCalculation and WidthCalculation check their ranges in
 * their setters. An out-of-range value is logged through TraceModule.Log and thrown again, and the
 * stored value is left unchanged. InitialWidth, the three reject thresholds and TailingFactor
 * accept any double. Both constructors send the checked values through those setters.
 */
using System;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    [Serializable()]
    public class PeakParametersType
    {
        private double m_InitialSlope;
        private double m_InitialWidth;
        private double m_HeightReject;
        private double m_AreaReject;
        private double m_WidthReject;
        private double m_StartSigma;
        private double m_EndSigma;
        private double m_TailingFactor;
        /// <summary>
        /// Set only through TopCalculation, which accepts underlying values from 0 to 3.
        /// </summary>
        private PeakTopCalculation m_TopCalculation;
        /// <summary>
        /// Set only through WidthCalculation, which accepts underlying values from 0 to 4, one more
        /// than TopCalculation allows.
        /// </summary>
        private WidthCalc m_WidthCalculation;

        /// <summary>
        /// Copies member by member: checked values are tested again by their setters, and the
        /// others are assigned directly. A null copyFrom throws on the first read.
        /// </summary>
        public PeakParametersType(PeakParametersType copyFrom) {
            this.InitialSlope = copyFrom.m_InitialSlope;
            this.m_InitialWidth = copyFrom.m_InitialWidth;
            this.m_HeightReject = copyFrom.m_HeightReject;
            this.m_AreaReject = copyFrom.m_AreaReject;
            this.m_WidthReject = copyFrom.m_WidthReject;
            this.StartSigma = copyFrom.m_StartSigma;
            this.EndSigma = copyFrom.m_EndSigma;
            this.m_TailingFactor = copyFrom.m_TailingFactor;
            this.TopCalculation = copyFrom.m_TopCalculation;
            this.WidthCalculation = copyFrom.m_WidthCalculation;
        }

        /// <summary>
        /// The slope and sigma defaults lie well inside their checked ranges (1.0 within 0 to 1e10,
        /// and 3 and 4 within 0.1 to 20), so these setter calls cannot fail the range test.
        /// </summary>
        public PeakParametersType()   {
            this.InitialSlope = 1.0;
            this.m_InitialWidth = 0.04;
            this.m_HeightReject = 0.0;
            this.m_AreaReject = 0.0;
            this.m_WidthReject = 0.0;
            this.StartSigma = 3;
            this.EndSigma = 4;
            this.m_TailingFactor = 1;
            this.TopCalculation = Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.PeakTopCalculation.Parabolic;
            this.WidthCalculation = Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.WidthCalc.Composite;
        }

        /// <summary>
        /// Initial Slope
        /// </summary>
        public double InitialSlope{
            get { return m_InitialSlope; }
            set{
                try{
                    // The bounds are inclusive, so 0 and 1e10 are both stored, while a negative
                    // slope throws.
                    if (value >= 0.0 && value <= 1e10)
                    {
                        m_InitialSlope = value;
                        return ;
                    }
                    else{
                        // The message names the property but not the rejected value.
                        throw new System.Exception("Initial Slope is not in the required range");
                    }
                }catch ( System.Exception e ) {
                    TraceModule.Log.ExceptionCritical ( e );
                    throw e;
                }
            }
        }

        /// <summary>
        /// Initial Width
        /// </summary>
        public double InitialWidth{
            get { return m_InitialWidth; }
            set
            {
                // There is no range check, so a zero or negative width is stored as given.
                m_InitialWidth = value;
            }
        }

        /// <summary>
        /// Height reject
        /// </summary>
        public double HeightReject{
            get { return m_HeightReject; }
            set{
                // HeightReject, AreaReject and WidthReject are stored without a check, and their
                // defaults are zero.
                m_HeightReject = value;
            }
        }

        /// <summary>
        /// Area reject
        /// </summary>
        public double AreaReject
        {
            get { return m_AreaReject; }
            set
            {
                m_AreaReject = value;
            }
        }

        /// <summary>
        /// Width reject
        /// </summary>
        public double WidthReject
        {
            get { return m_WidthReject; }
            set
            {
                m_WidthReject = value;
            }
        }

        /// <summary>
        /// First Sigma point
        /// </summary>
        public double StartSigma{
            get { return m_StartSigma; }
            set
            {
                try
                {
                    // The lower bound of 0.1 means zero is rejected here, unlike for InitialSlope:
                    // 0.05 throws, while 0.1 is kept.
                    if (value >= 0.1 && value <= 20)
                    {
                        m_StartSigma = value;
                        return;
                    }
                    else
                    {
                        throw new System.Exception("Start Sigma not in the required range");
                    }
                }
                catch (System.Exception e)
                {
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Second Sigma point
        /// </summary>
        public double EndSigma{
            get { return m_EndSigma; }
            set{
                try
                {
                    // EndSigma is checked on its own, and nothing compares it with StartSigma, so
                    // EndSigma 2 with StartSigma 3 is accepted.
                    if (value >= 0.1 && value <= 20)
                    {
                        m_EndSigma = value;
                        return;
                    }
                    else
                    {
                        throw new System.Exception("End Sigma is not in the required range");
                    }
                }
                catch (System.Exception e)
                {
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Tailing factor
        /// </summary>
        public double TailingFactor{
            get { return m_TailingFactor; }
            set{
                // TailingFactor takes any value, including zero or a negative number.
                m_TailingFactor = value;
            }
        }

        /// <summary>
        /// Method to get peak top
        /// </summary>
        public PeakTopCalculation TopCalculation{
            get { return m_TopCalculation; }
            set{
                try
                {
                    // The enum is compared by its underlying int, so an undefined value such as
                    // (PeakTopCalculation)4 is rejected.
                    if ((int)value >= 0 && (int)value <= 3)
                    {
                        m_TopCalculation = value;
                        return;
                    }
                    else
                    {
                        // The message gives no number, unlike the message for the baseline
                        // correction mode.
                        throw new System.Exception("Peak Top Type Calculation mode is incorrect");
                    }
                }
                catch (System.Exception e)
                {
                    // Each checked setter logs before rethrowing, so the same rejection is
                    // recorded even when the caller handles it.
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Method to calculate width
        /// </summary>
        public WidthCalc WidthCalculation 
        {
            get { return m_WidthCalculation; }

            set 
            {
                try
                {
                    // The range is 0 to 4 inclusive, so (WidthCalc)5 or any negative value throws.
                    if ((int)value >= 0 && (int)value <= 4)
                    {
                        m_WidthCalculation = value;
                        return;
                    }
                    else
                    {
                        throw new System.Exception("Width Calculation not in range");
                    }
                }
                catch (System.Exception e)
                {
                    TraceModule.Log.ExceptionCritical(e);
                    throw e;
                }
            }
        }       
    }
}
