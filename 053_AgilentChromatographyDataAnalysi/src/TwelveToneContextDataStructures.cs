/*
 * Defines the parameter set that drives the integrator: detector, skimming, general, baseline and
 * peak groups, plus an ordered list of timed events. Most setters with range rules throw, log the
 * exception as critical and rethrow it, so a bad value never replaces a stored one.
 * TwelveToneParameters owns one instance of each group and the event list, and copies them deeply
 * in its copy constructor. It walks the events with a cursor (GetFirst then GetNext) or by
 * position, and saves or loads the whole set as XML through XmlSerializer. Event codes are checked
 * against the range -27 to 27 when stored and filtered again by ConvertTimedEventType when read
 * out.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using System;
    using System.Xml.Serialization;
    using System.IO;
    using System.Collections.Generic;


    /// <summary>
    /// Holds detector scaling and data range settings. Only XAxisScale and DataType check their
    /// input.
    /// </summary>
    [Serializable]
    public class DetectorParametersType
    {
        #region CopyConstructor

        /// <summary>
        /// XAxisScale and DataType are copied through their validating setters, and the rest field
        /// by field. A source whose own values passed validation therefore copies without throwing.
        /// </summary>
        public DetectorParametersType(DetectorParametersType copyFrom)
        {
            this.XAxisScale = copyFrom.m_XAxisScale;
            this.m_ScaleFactor = copyFrom.m_ScaleFactor;
            this.m_DataRate = copyFrom.m_DataRate;
            this.m_UpperRangeOfData = copyFrom.m_UpperRangeOfData;
            this.m_UpperLinearRangeOfData = copyFrom.m_UpperLinearRangeOfData;
            this.m_LowerRangeOfData = copyFrom.m_LowerRangeOfData;
            this.m_LowerLinearRangeOfData = copyFrom.m_LowerLinearRangeOfData;
            this.DataType = copyFrom.m_DataType;
            this.m_PreBunch = copyFrom.m_PreBunch;
        }
        #endregion
        #region DefaultValues

        public DetectorParametersType()
        {
            // 60.0 lies within the XAxisScale range of 1e-10 to 1e10, and DataType 1 is one of the
            // two accepted values, so these setter calls do not throw.
            this.XAxisScale = 60.0;
            this.m_ScaleFactor = 1.0;
            this.DataType = 1;
            this.m_DataRate = 1.0;
            this.m_PreBunch = 1;
            this.m_UpperRangeOfData = Module1.DefaultUpperRange;
            this.m_UpperLinearRangeOfData = Module1.DefaultUpperLinearRange;
            this.m_LowerRangeOfData = Module1.DefaultLowerRange;
            this.m_LowerLinearRangeOfData = Module1.DefaultLowerLinearRange;
        }
        #endregion

        private double m_XAxisScale;
        private double m_ScaleFactor;
        private double m_DataRate;
        private double m_UpperRangeOfData;
        private double m_UpperLinearRangeOfData;
        private double m_LowerRangeOfData;
        private double m_LowerLinearRangeOfData;
        private Int32 m_DataType;
        private Int32 m_PreBunch;

        public double XAxisScale
        {
            get
            {
                return m_XAxisScale;
            }

            set
            {
                try
                {
                    // Both limits are inclusive. 1e-10 and 1e10 are accepted, while 0, negative
                    // values and 2e10 are rejected.
                    const double dtpXAxisScaleMinValue = 1.000000e-010;
                    const double dtpXAxisScaleMaxValue = 1.000000e+010;
                    
                    // NaN fails both comparisons and is therefore stored.
                    if (value < dtpXAxisScaleMinValue || value >dtpXAxisScaleMaxValue )
                    {
                         // This throw is caught by the catch below, so it is logged there before
                         // it leaves the setter.
                         throw new System.Exception("Axis Scale value in not in range");
                    }
                    else
                    {
                       m_XAxisScale = value;
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public double ScaleFactor
        {
            get 
            { 
                return m_ScaleFactor; 
            }
            set
            {
                m_ScaleFactor= value;
            }
        }

        public double DataRate
        {
            get 
            { 
                return m_DataRate; 
            }
            set
            {
                m_DataRate = value; 
            }

        }

        public double UpperRangeOfData
        {
            get
            {
                return m_UpperRangeOfData;
            }
            set
            {
                m_UpperRangeOfData = value;
            }
        }

        public double UpperLinearRangeOfData
        {
            get
            {
                return m_UpperLinearRangeOfData;
            }
            set
            {
                m_UpperLinearRangeOfData = value;
            }
        }

        public double LowerRangeOfData
        {
            get
            {
                return m_LowerRangeOfData;
            }
            set
            {
                m_LowerRangeOfData = value;
            }
        }

        public double LowerLinearRangeOfData
        {
            get
            {
                return m_LowerLinearRangeOfData;
            }
            set
            {
                m_LowerLinearRangeOfData = value;
            }
        }

        public Int32 DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                try
                {
                    // Only 0 and 1 are accepted. Any other integer throws, is logged as critical,
                    // and leaves the old value in place.
                    switch (value)
                    {
                        case 0:
                        case 1:
                            m_DataType = value;
                            break;
                        default:
                            throw new System.Exception("Data type is not the required range");
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public Int32 PreBunch
        {
            get
            {
                return m_PreBunch;
            }
            set
            {
                m_PreBunch = value;
            }
        }

    }
    /// <summary>
    /// Holds the tangent-skim, valley and solvent settings. The numeric setters reject negative
    /// values, and the enum setters accept only their named members.
    /// </summary>
    [Serializable]
    public class SkimmingParametersType
    {
        #region CopyConstructor

        /// <summary>
        /// Every value except ValleyRatio is copied through its setter and re-validated.
        /// ValleyRatio is copied straight from the field.
        /// </summary>
        public SkimmingParametersType(SkimmingParametersType copyFrom)
        {
            this.ShouldersMode = copyFrom.m_ShouldersMode;
            this.TSkimHeightRatio = copyFrom.m_TSkimHeightRatio;
            this.FSkimHeightRatio = copyFrom.m_FSkimHeightRatio;
            this.m_ValleyRatio = copyFrom.m_ValleyRatio;
            this.SolvenSlope = copyFrom.m_SolvenSlope;
            this.SplitSolventValue = copyFrom.m_SplitSolventValue;
            this.Model = copyFrom.m_Model;
        }

        #endregion
        #region DefaultValues

        /// <summary>
        /// These defaults differ from the ones TwelveToneParameters sets on its own instance. It
        /// switches Model to ExponentialDecayCurveFitting and SplitSolventValue to 1e+38 after this
        /// constructor runs.
        /// </summary>
        public SkimmingParametersType()
        {
            this.ShouldersMode = ShouldersModeType.No;
            this.TSkimHeightRatio = 0.0;
            this.FSkimHeightRatio = 0.0;
            this.m_ValleyRatio = 20.0;
            this.SolvenSlope = 0.0;
            this.SplitSolventValue = Module1.DefaultSplitSolventValue;
            this.Model = TangentSkimModel.AlgorithmChoice;

        }
        #endregion

        private double m_TSkimHeightRatio;
        private double m_FSkimHeightRatio;
        private double m_ValleyRatio;
        private double m_SolvenSlope;
        private double m_SplitSolventValue;
        private ShouldersModeType m_ShouldersMode;
        private TangentSkimModel m_Model;

        public double TSkimHeightRatio
        {
            get
            {
                return m_TSkimHeightRatio;
            }
            set
            {
                try
                {
                    // The test is strict, so 0.0 is accepted and -0.001 throws.
                    if (value < 0.0)
                    {
                        throw new System.Exception("Tailing Skim Height Ratio is less than 0");
                    }
                    else
                    {
                        m_TSkimHeightRatio = value;
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public double FSkimHeightRatio
        {
            get
            {
                return m_FSkimHeightRatio;
            }
            set
            {
                try
                {
                    if (value < 0.0)
                    {
                        throw new System.Exception("Front Skim height ratio is less than 0");
                    }
                    else
                    {
                        m_FSkimHeightRatio = value;
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public double ValleyRatio
        {
            get
            {
                return m_ValleyRatio;
            }
            set
            {
                m_ValleyRatio = value;
            }
        }

        public double SolvenSlope
        {
            get
            {
                return m_SolvenSlope;
            }
            set
            {
                try
                {
                    if (value < 0.0)
                    {
                        throw new System.Exception("Solvent Detection Value not in range");
                    }
                    else
                    {
                        m_SolvenSlope = value;
                    }

                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public double SplitSolventValue
        {
            get
            {
                return m_SplitSolventValue;
            }
            set
            {
                try
                {
                    if (value < 0.0)
                    {
                         throw new System.Exception("Split Solvent Value value is not in range");
                    }
                    else
                    {
                        m_SplitSolventValue = value;
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public ShouldersModeType ShouldersMode
        {
            get
            {
                return m_ShouldersMode;
            }
            set
            {
                try
                {
                    // A value cast from an integer that matches none of the three named members
                    // throws instead of being stored.
                    switch (value)
                    {
                        case ShouldersModeType.Yes:
                        case ShouldersModeType.No:
                        case ShouldersModeType.TreatAllShoulders:
                            m_ShouldersMode = value;
                            break;
                        default:
                            throw new System.Exception("Shoulders Mode is not in the required range");
                    }
                }
                catch (Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

        public TangentSkimModel Model
        {
            get
            {
                return m_Model;
            }
            set
            {
                try
                {
                    // All four named models are accepted, and anything else throws. These are the
                    // same four members ConvertTangentSkimModel maps to bytes.
                    switch (value)
                    {
                        case TangentSkimModel.Straight:
                        case TangentSkimModel.Exponential:
                        case TangentSkimModel.AlgorithmChoice:
                        case TangentSkimModel.ExponentialDecayCurveFitting:
                            m_Model = value;
                            break;
                        default:
                           throw new System.Exception("Model for the Skimming parameter not in range");
                    }
                }
                catch (System.Exception exception)
                {
                    // Log any exceptions caught
                    // Log the exception details
                    TraceModule.Log.ExceptionCritical(exception);
                    // rethrow exception to be handled further down the chain.
                    throw exception;
                }
            }
        }

    }

    /// <summary>
    /// Plain time, noise and plate settings with no validation. Any double, including negatives, is
    /// stored as given.
    /// </summary>
    [Serializable]
    public class GeneralParametersType
    {
        #region CopyConstructor

        public GeneralParametersType(GeneralParametersType copyFrom)
        {
            this.m_StartTime = copyFrom.m_StartTime;
            this.m_EndTime = copyFrom.m_EndTime;
            this.m_PeakWidthBroadening = copyFrom.m_PeakWidthBroadening;
            this.m_TheoreticalPlates = copyFrom.m_TheoreticalPlates;
            this.m_InitialNoise = copyFrom.m_InitialNoise;
            this.m_DeadVolumeTime = copyFrom.m_DeadVolumeTime;
            this.m_PlatesCalc = copyFrom.m_PlatesCalc;
            this.m_EndNoise = copyFrom.m_EndNoise;
            this.m_MidNoise = copyFrom.m_MidNoise;
        }
        #endregion

        #region DefaultValues
        public GeneralParametersType()
        {
            this.m_StartTime = 0.0;
            this.m_EndTime = 0.0;
            this.m_TheoreticalPlates = 0;
            this.m_DeadVolumeTime = 0;
            this.m_PlatesCalc = false;
            this.m_PeakWidthBroadening = 0;
            this.m_InitialNoise = 0;
            this.m_MidNoise = 0;
            this.m_EndNoise = 0;
        }
        #endregion

        private double m_StartTime;
        private double m_EndTime;
        private double m_PeakWidthBroadening;
        private double m_TheoreticalPlates;
        private double m_InitialNoise;
        private double m_DeadVolumeTime;
        private double m_EndNoise;
        private double m_MidNoise;
        private bool m_PlatesCalc;

        public double StartTime
        {
            get
            {
                return m_StartTime;
            }
            set
            {
                m_StartTime = value;
            }
        }

        public double EndTime
        {
            get
            {
                return m_EndTime;
            }
            set
            {
                m_EndTime = value;
            }
        }

        public double PeakWidthBroadening
        {
            get
            {
                return m_PeakWidthBroadening;
            }
            set
            {
                m_PeakWidthBroadening = value;
            }
        }

        public double TheoreticalPlates
        {
            get
            {
                return m_TheoreticalPlates;
            }
            set
            {
                m_TheoreticalPlates = value;
            }
        }

        public double InitialNoise
        {
            get
            {
                return m_InitialNoise;
            }
            set
            {
                m_InitialNoise = value;
            }
        }

        public double DeadVolumeTime
        {
            get
            {
                return m_DeadVolumeTime;
            }
            set
            {
                m_DeadVolumeTime = value;
            }
        }

        public double EndNoise
        {
            get
            {
                return m_EndNoise;
            }
            set
            {
                m_EndNoise = value;
            }
        }

        public double MidNoise
        {
            get
            {
                return this.m_MidNoise;
            }
            set
            {
                this.m_MidNoise = value;
            }
        }

        public bool PlatesCalc
        {
            get
            {
                return m_PlatesCalc;
            }
            set
            {
                m_PlatesCalc = value;
            }
        }
    }

    /// <summary>
    /// One timed event: a time, a value and an event code that setters keep within MinEventCode to
    /// MaxEventCode.
    /// </summary>
    [Serializable]
   public class TimedEvent
   {
       /// <summary>
       /// The bounds are inclusive and are also used by TwelveToneParameters.ConvertTimedEventType.
       /// A code of -27 or 27 is valid, and 28 is not.
       /// </summary>
       internal const int MinEventCode = -27;
       internal const int MaxEventCode = 27;

       #region CopyConstructor
       /// <summary>
       /// Time and Value are copied directly, and the code goes through the EventCode setter, so it
       /// is checked again.
       /// </summary>
       public TimedEvent(TimedEvent timedEvent)
       {
           m_Time = timedEvent.m_Time;
           m_Value = timedEvent.m_Value;               
           this.EventCode = timedEvent.m_EventCode;
       }
       #endregion

       #region AutomaticConstructor
       /// <summary>
       /// Note the argument order: value comes before time. The range check happens before any
       /// field is set, so a bad code leaves the object unbuilt and the exception, after logging,
       /// escapes the constructor.
       /// </summary>
       public TimedEvent(double value, double time, TimedEventType eventCode)
       {
           try
           {
               int code = (int)eventCode;
               if (code >= MinEventCode && code <= MaxEventCode)
               {
                   m_Time = time;
                   m_Value = value;
                   this.EventCode = eventCode;
               }
               else
               {
                   throw new System.Exception("Event code not in range");
               }
           }
           catch (System.Exception exception)
           {
               // Log any exceptions caught
               // Log the exception details
               TraceModule.Log.ExceptionCritical(exception);
               // rethrow exception to be handled further down the chain.
               throw exception;
           }
       }
#endregion

       #region DefaultConstructor
       /// <summary>
       /// The fields keep their defaults: time and value 0, and an event code of numeric value 0.
       /// </summary>
       public TimedEvent()
       {

       }
      #endregion

       private double m_Time;
       private double m_Value;
       private TimedEventType m_EventCode;

       public double Time 
       {
           get 
           { 
               return m_Time; 
           }
           set 
           {
               m_Time = value; 
           }
       }

       public double Value
       {
           get 
           {
               return m_Value;
           }
           set 
           {
               m_Value = value; 
           }

       }

       public TimedEventType EventCode
       {
           get
           {
               return m_EventCode;
           }
           set
           {
               try
               {
                   // The enum is checked by its numeric value, so any integer cast to
                   // TimedEventType within -27 to 27 is accepted, whether or not it is a named
                   // member.
                   int code = (int)value;
                   if (code >= MinEventCode && code <= MaxEventCode)
                   {
                       m_EventCode = value;
                   }
                   else
                   {
                       throw new System.Exception("Event code not in range");
                   }
               }

               catch (System.Exception exception)
               {
                   // Log any exceptions caught
                   // Log the exception details
                   TraceModule.Log.ExceptionCritical(exception);
                   // rethrow exception to be handled further down the chain.
                   throw exception;
               }
           }
       }
    }       
       
   

  /// <summary>
  /// The complete integrator setup. It owns one object per parameter group, publicly reachable
  /// through fields, and a private list of timed events with a cursor for sequential reads.
  /// </summary>
  [Serializable]
  public class TwelveToneParameters
  {
      #region CopyConstructor

      /// <summary>
      /// Each group is rebuilt through its own copy constructor, and each event is re-added as a
      /// new TimedEvent through AddTimedEvent. The copy therefore shares no objects with the
      /// source, and its codes are re-validated. The cursor starts at 0.
      /// </summary>
      public TwelveToneParameters( TwelveToneParameters copyFrom)
      {
          this.BaselineParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.BaselineParametersType(copyFrom.BaselineParameters);
          this.PeakParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.PeakParametersType(copyFrom.PeakParameters);
          this.GeneralParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.GeneralParametersType(copyFrom.GeneralParameters);
          this.SkimmingParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.SkimmingParametersType(copyFrom.SkimmingParameters);
          this.DetectorParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DetectorParametersType(copyFrom.DetectorParameters);
          this.m_TimeEventCollection = new List<TimedEvent>();
          this.TECount=0;
          for (int i = 0; i < copyFrom.m_TimeEventCollection.Count; i++)
          {
              TimedEvent evt = copyFrom.m_TimeEventCollection[i];
              this.AddTimedEvent(value: evt.Value, time: evt.Time, eventCode: evt.EventCode);
          }
      }
      #endregion

      #region DefaultValues
      /// <summary>
      /// The group constructors run first with their own defaults, and the assignments below then
      /// override many of them. Where the two disagree, the values here win. For example, the
      /// detector range becomes -1e+38 to 1e+38 whatever the group's defaults are.
      /// </summary>
      public TwelveToneParameters ()
      {
          this.BaselineParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.BaselineParametersType();
          this.PeakParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.PeakParametersType();
          this.GeneralParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.GeneralParametersType();
          this.SkimmingParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.SkimmingParametersType();
          this.DetectorParameters = new Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DetectorParametersType();
          this.m_TimeEventCollection = new List<TimedEvent>();
          this.TECount = 0;
          this.GeneralParameters.StartTime = 0.0;
          this.GeneralParameters.EndTime = 0.0;
          this.PeakParameters.InitialSlope = 10.0;
          this.PeakParameters.InitialWidth = 0.01;
          this.PeakParameters.AreaReject = 0.0;
          this.PeakParameters.HeightReject = 0.0;
          this.PeakParameters.TopCalculation = PeakTopCalculation.Parabolic;
          this.PeakParameters.WidthCalculation = WidthCalc.Composite;
          this.PeakParameters.TailingFactor = 1.0;
          this.PeakParameters.WidthReject = 0.0;
          this.PeakParameters.StartSigma = 3.0;
          this.PeakParameters.EndSigma = 4.0;
          this.BaselineParameters.PeakValleyRatio = 500.0;
          this.BaselineParameters.CorrectionMode = Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.BaselineCorrection.Advanced;
          this.BaselineParameters.FloorWidth = 3.0;
          this.BaselineParameters.StartMode = 2;
          this.BaselineParameters.StartValue = 0.0;
          this.BaselineParameters.EndMode = 2.0;
          this.BaselineParameters.EndValue = 0.0;
          this.BaselineParameters.InitialDrift = 0.0;
          this.BaselineParameters.DetectionBias = 1;
          this.BaselineParameters.ClampValue = -1e+38;
          this.BaselineParameters.ResetUpperLimit = 1000.0;
          // This overrides the AlgorithmChoice model the skimming group picks by default.
          this.SkimmingParameters.Model = TangentSkimModel.ExponentialDecayCurveFitting;
          this.SkimmingParameters.TSkimHeightRatio = 0.0;
          this.SkimmingParameters.FSkimHeightRatio = 0.0;
          this.SkimmingParameters.ValleyRatio = 20.0;
          this.SkimmingParameters.ShouldersMode = ShouldersModeType.No;
          this.SkimmingParameters.SolvenSlope = 0.0;
          this.SkimmingParameters.SplitSolventValue = 1e+38;
          this.GeneralParameters.PeakWidthBroadening = 1.0;
          this.GeneralParameters.TheoreticalPlates = 0.0;
          this.GeneralParameters.InitialNoise = 0.0;
          this.GeneralParameters.DeadVolumeTime = 0.0;
          this.GeneralParameters.PlatesCalc = false;
          this.GeneralParameters.EndNoise = 0.0;
          this.GeneralParameters.EndTime = 0.0;
          this.GeneralParameters.MidNoise = 0.0;
          this.GeneralParameters.StartTime = 0.0;
          this.DetectorParameters.LowerRangeOfData = -1e+38;
          this.DetectorParameters.UpperRangeOfData = 1e+38;
          this.DetectorParameters.LowerLinearRangeOfData = -1e+38;
          this.DetectorParameters.UpperLinearRangeOfData = 1e+38;
          this.DetectorParameters.DataRate = 1.0;
          this.DetectorParameters.ScaleFactor = 1.0;
          this.DetectorParameters.XAxisScale = 60.0;
          this.DetectorParameters.DataType = 1;
          this.DetectorParameters.PreBunch = 1;

      }
      #endregion


      /// <summary>
      /// These public fields are what XmlSerializer writes and reads. The event list below has no
      /// access modifier, so it is private and is not part of the XML.
      /// </summary>
      public BaselineParametersType BaselineParameters;
      public PeakParametersType PeakParameters;
      public GeneralParametersType GeneralParameters;
      public SkimmingParametersType SkimmingParameters;
      public DetectorParametersType DetectorParameters;
      IList<TimedEvent> m_TimeEventCollection;

      /// <summary>
      /// Cursor used only by GetFirstTimedEvent and GetNextTimedEvent. GetTimedEventByPos and the
      /// integrator's own cursor in SharedIntegratorManager do not move it.
      /// </summary>
      private int TECount;
      
      /// <summary>
      /// The cursor is left unchanged. After events are added again, a GetNext call without a fresh
      /// GetFirst continues from the old cursor position.
      /// </summary>
      public void TimedEventClearAll()
      {
          m_TimeEventCollection.Clear();
      }

      /// <summary>
      /// Turns a stored event type into the integer code passed to the integrator, where 0 means
      /// not supported. The listed codes and anything outside -27 to 27 give 0, and every other
      /// code passes through unchanged. For example, -15 gives 0, 5 gives 5, and 30 gives 0. A real
      /// code of 0 cannot be told apart from an unsupported one.
      /// </summary>
      public int ConvertTimedEventType (TimedEventType timedEventType)
      {
          int eventCode = (int)timedEventType;
          switch (eventCode)
          {
                  case -22:
                  case -15:
                  case -13:
                  case -12:
                  case -10:
                      return 0; // not supported timed event
                  default:
                       break;      
          }
          // Codes inside the range that are not listed above come back as they were given.
          if (eventCode >= TimedEvent.MinEventCode && eventCode <= TimedEvent.MaxEventCode)
          {
              return eventCode;
          }
          return 0; // not supported timed event
      }

      public void AddTimedEvent(double value, double time, TimedEventType eventCode)
      {
          // The code is set first, so an out-of-range code throws before Time and Value are set
          // and before anything is added to the list.
          TimedEvent tEvent = new TimedEvent();

          try
          {
              tEvent.EventCode = eventCode;
              tEvent.Time = time;
              tEvent.Value = value;
              m_TimeEventCollection.Add(tEvent);
          }
          catch (System.Exception exception)
          {
              // Log any exceptions caught
              // Log the exception details
              TraceModule.Log.ExceptionCritical(exception);
              // rethrow exception to be handled further down the chain.
              throw exception;
          }
          finally
          {

          }
          
      }
      /// <summary>
      /// Adds the given instance itself, with no null or range check. A later change to that object
      /// is seen through this list, and a null entry is stored as null.
      /// </summary>
      public void AddTimedEvent(TimedEvent timedEvent)
      {
            try
          {
              m_TimeEventCollection.Add(timedEvent);
          }
          catch (System.Exception exception)
          {
              // Log any exceptions caught
              // Log the exception details
              TraceModule.Log.ExceptionCritical(exception);
              // rethrow exception to be handled further down the chain.
              throw exception;
          }
  
      }

      /// <summary>
      /// Reads position 0. An empty list makes the indexer throw ArgumentOutOfRangeException, which
      /// is logged and rethrown. A null entry leaves the ref arguments untouched. TECount is reset
      /// to 0 here, so the next GetNextTimedEvent call returns position 1.
      /// </summary>
      public void GetFirstTimedEvent(ref double value, ref double time, ref int eventCode)
      {
          try
          {
              // The cursor is reset only after the indexer succeeds. On an empty list the
              // exception leaves TECount as it was.
              TimedEvent evt = m_TimeEventCollection[0];
              TECount = 0;
              if (evt != null)
              {
                  eventCode = ConvertTimedEventType(evt.EventCode);
                  time = evt.Time;
                  value = evt.Value;
                  evt = null;
              }
          }
          catch (System.Exception exception)
          {
              // Log any exceptions caught
              // Log the exception details
              TraceModule.Log.ExceptionCritical(exception);
              // rethrow exception to be handled further down the chain.
              throw exception;
          }
      }

      /// <summary>
      /// Throws ArgumentOutOfRangeException on an empty list. The returned object is the stored
      /// instance, not a copy. TECount is reset to 0, as in the ref overload.
      /// </summary>
      public TimedEvent GetFirstTimedEvent ()
      {
          TimedEvent timedEvent = m_TimeEventCollection[0];
          TECount = 0;
          return timedEvent;
      }

      public void GetNextTimedEvent(ref double value, ref double time, ref int eventCode)
      {
          try
              {
                  TimedEvent evt;
                  // The cursor moves before the bounds check. Each call past the end therefore
                  // raises it further and throws again. Given 3 events, GetFirst returns position
                  // 0, GetNext returns 1 and then 2, and the next call sets TECount to 3 and
                  // throws.
                  TECount = TECount + 1;
                  if (TECount < m_TimeEventCollection.Count)
                  {
                      evt = m_TimeEventCollection[TECount];
                  }
                  else
                  {
                      evt = null;
                  }
                  if (null != evt)
                  {
                      eventCode = ConvertTimedEventType(evt.EventCode);
                      time = evt.Time;
                      value = evt.Value;
                      evt = null;
                  }
                  else
                  {
                      throw new System.Exception("No next timed event exists");
                  }
              }
              catch (System.Exception exception)
              {
                  // Log any exceptions caught
                  // Log the exception details
                  TraceModule.Log.ExceptionCritical(exception);
                  // rethrow exception to be handled further down the chain.
                  throw exception;
              }
      }

      /// <summary>
      /// Same cursor step as the ref overload, but past the end it returns null instead of
      /// throwing.
      /// </summary>
      public TimedEvent GetNextTimedEvent ()
      {
              TimedEvent timedEvent;

              TECount = TECount + 1;
              if (TECount < m_TimeEventCollection.Count)
            {
                timedEvent = m_TimeEventCollection[TECount];
            }
             else

            {
                timedEvent = null;
            }
            return timedEvent;
      }

      /// <summary>
      /// Direct access by index that neither uses nor moves the cursor. An index outside 0 to
      /// Count-1 makes the list indexer throw.
      /// </summary>
      public TimedEvent GetTimedEventByPos(int position)
      {
          return m_TimeEventCollection[position];
      }

      public void GetTimedEventByPos(Int32 position, ref double value, ref double time, ref int eventCode)
      {
          // A null entry stored through AddTimedEvent(TimedEvent) makes the next line throw
          // NullReferenceException.
          TimedEvent timedEvent = m_TimeEventCollection[position];
          eventCode = ConvertTimedEventType(timedEvent.EventCode);
          time = timedEvent.Time;
          value = timedEvent.Value;
         
      }
      
      public int TimedEventCount
      {
          get
          {
              return m_TimeEventCollection.Count;
          }
      }

    /// <summary>
    /// Creates or overwrites the file at the given path. It returns true on success; any failure is
    /// logged and rethrown, so false is never returned. The finally block closes the writer whether
    /// or not serialization succeeded.
    /// </summary>
    public bool WriteToXml(string xmlDataFile)
      {
          StreamWriter sw =null;
          bool result = false;

          try
          {
              // Only public members are written. The timed events, held in a private list and
              // exposed through the get-only TimedEventCount, are left out of the file.
              XmlSerializer x = new XmlSerializer(typeof(TwelveToneParameters));
              sw = new StreamWriter(xmlDataFile);
              x.Serialize(sw, this);
              result = true;
          }
          catch (System.NullReferenceException exception)
          {
              TraceModule.Log.ExceptionSimplistic(exception);
              throw exception;
          }
          catch (System.IO.IOException exception)
          {
              TraceModule.Log.ExceptionSimplistic(exception);
              throw exception;
          }
          catch (System.Exception exception)
          {
              TraceModule.Log.ExceptionSimplistic(exception);
              throw exception;
          }
          finally
          {
              if (sw != null)
              {
                  sw.Close();
              }
          }
          return result;
      }

      /// <summary>
      /// Returns a new instance read from the file, or null when the file does not exist; this
      /// instance is not changed. During loading XmlSerializer calls the default constructor and
      /// then the public setters, so validating setters can throw on bad values in the file.
      /// </summary>
      public TwelveToneParameters ReadFromXml (string xmlDataFile)
      {
          FileStream fs=null; 

          TwelveToneParameters toneParameters = null;
          
          if (System.IO.File.Exists(xmlDataFile))
          {
              try
              {
                  XmlSerializer x = new XmlSerializer(typeof(TwelveToneParameters));
                  // FileMode.Open requires the file to exist. It can still fail if the file is
                  // removed or locked after the Exists check.
                  fs = new FileStream(xmlDataFile, System.IO.FileMode.Open);
                  toneParameters = (TwelveToneParameters)x.Deserialize(fs);
              }
              catch (System.NullReferenceException exception)
              {
                  TraceModule.Log.ExceptionSimplistic(exception);
                  throw exception;
              }
              catch (System.IO.IOException exception)
              {
                  TraceModule.Log.ExceptionSimplistic(exception);
                  throw exception;
              }
              catch (System.Exception exception)
              {
                  TraceModule.Log.ExceptionCritical(exception);
                  toneParameters = null;
                  throw exception;
              }
              finally
              {
                  if (fs != null)
                  {
                      fs.Close();
                  }
              }

          }
          return toneParameters;
      }
   
    }
}
