/*
 * Connects the integrator callbacks inherited from IntegratorManager to managed data. Raw points
 * come in from RawData, peaks found by the integrator go out into the caller's peak list, and
 * timed events are read from TwelveToneParameters. GetThisDataBlock copies blocks of points into
 * the integrator's arrays. StorePeak turns each PEAK_INFO into a Peak with a numeric name.
 * CheckTimedEvent and GetTimedEvent share m_EventCount as a cursor: the first reads the time of
 * the next unconsumed event, and the second hands that event over and advances the cursor. The
 * list passed to the constructor is the one that receives the peaks.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures;

    public unsafe class SharedIntegratorManager : IntegratorManager
    {

        private int m_EventCount;
        /// <summary>
        /// The peak id counter is static, so numbering continues across every instance in the
        /// process and is never reset by a new manager.
        /// </summary>
        private static int m_PeakId ;
        private RawData m_rawData;
        private TwelveToneParameters m_TwelveToneParameter;
        private IList<IPeak> m_PeakCollection;

        public SharedIntegratorManager(RawData rawDdata,
                                       TwelveToneParameters twelveToneParameter,
                                       IList<IPeak> peakCollection)
        {
            // The flag is set only after all fields are assigned. If anything before it throws,
            // the finally block disposes the base before the exception leaves the constructor.
            bool cleanUpObjectsOnException = false;

            try
            {
                m_rawData = rawDdata;
                m_TwelveToneParameter = twelveToneParameter;
                m_PeakCollection = peakCollection;
                m_EventCount = 0;
                cleanUpObjectsOnException = true;
            }
            finally
            {
                if (cleanUpObjectsOnException == false)
                {
                    base.Dispose(true);
                }
            }
        }

        private void ObjectsNotManagedByNET()
        {
        }

        /// <summary>
        /// Returns 0 without reading the header.
        /// </summary>
        public override int InitPeakTable(PEAK_INFO_HDR* peakInfomationHeader)
        {
            return 0;
        }


        /// <summary>
        /// Reports the time of the event at cursor m_EventCount without consuming it. With no
        /// events, or with all events already handed out by GetTimedEvent, it returns
        /// Double.MinValue. For example, with 2 events and the cursor at 2, the check at the next
        /// step fails and MinValue is returned.
        /// </summary>
        public override double CheckTimedEvent()
        {
            if (0 != m_TwelveToneParameter.TimedEventCount)
            {
                int eventCount = m_EventCount;
                if (eventCount < m_TwelveToneParameter.TimedEventCount)
                {
                    TimedEvent evt = m_TwelveToneParameter.GetTimedEventByPos(eventCount);

                    return evt.Time;
                }
            }
            return Double.MinValue;

        }


        /// <summary>Adds a peak the integrator found to the peak collection.</summary>
        public override int StorePeak(PEAK_INFO* peakInformation)
        {
            Peak peak = new Peak();
            peak.StartTime = peakInformation->start_time;
            peak.RetentionTime = peakInformation->ret_time;
            peak.EndTime = peakInformation->end_time;
            peak.StartHeight = peakInformation->start_height;
            peak.RetentionHeight = peakInformation->ret_height;
            peak.EndHeight = peakInformation->end_height;
            peak.StartBase = peakInformation->start_base;
            peak.RetentionBase = peakInformation->ret_base;
            peak.EndBase = peakInformation->end_base;
            peak.Area = peakInformation->area;
            peak.Width = peakInformation->width;
            peak.Symmetrie = peakInformation->symmetry;
            peak.PeakFlags = peakInformation->peak_flag;
            // The peak type character is mapped to an enum. PeakCode keeps the raw start and end
            // codes, the flag and the type character as text.
            peak.PeakType = ConvertPeakType(peakInformation->peak_type);
            peak.PeakCode = ConvertPeakCode(peakInformation->start_code, peakInformation->end_code,
                                            peakInformation->peak_flag, peakInformation->peak_type);
            // The counter is pre-incremented, so the first peak of the process is named "1", the
            // next "2", and so on.
            peak.Name = (++m_PeakId).ToString();
            m_PeakCollection.Add(peak);
            return 0;
        }

        /// <summary>
        /// Hands the integrator the points from startTime on: at most *numberOfPoints of them are copied;
        /// *numberOfPoints receives the number copied and *lastColumn is 1 when the data ends with them.
        /// </summary>
        public override int GetThisDataBlock(double startTime, double* time, double* value, int* numberOfPoints, int* lastColumn)
        {
            double* x;
            double* y;
            // GetValues receives the addresses of the two local pointers and the requested point
            // count, and returns how many points from startTime on are available through them. A
            // negative count means failure.
            int count = m_rawData.GetValues(&x, &y, startTime, *numberOfPoints);
            // On failure the integrator is told nothing was copied and that this is the last
            // block, so it stops requesting data.
            if (count < 0)
            {
                *numberOfPoints = 0;
                *lastColumn = 1;
                return -1;
            }
            // Copies count points into the integrator's buffers. Afterwards lastColumn is 1 when
            // the start position plus count reaches RawData.Count. For example, a start at
            // position 90, 10 points and a Count of 100 give 1.
            for (int i = 0; i < count; i++)
            {
                time[i] = x[i];
                value[i] = y[i];
            }
            *numberOfPoints = count;
            *lastColumn = m_rawData.GetPositionForX(startTime) + count >= m_rawData.Count ? 1 : 0;
            return 0;
        }

        /// <summary>Hands the integrator the next timed event (the one CheckTimedEvent announced).</summary>
        public override void GetTimedEvent(TIMED_EVENT* timedEvent)
        {
            // There is no bounds check here. A call with the cursor past the end makes the list
            // indexer throw, so this must follow a CheckTimedEvent that returned a real time.
            TimedEvent evt = m_TwelveToneParameter.GetTimedEventByPos(m_EventCount);
            timedEvent->time = evt.Time;
            timedEvent->value = evt.Value;
            timedEvent->event_code = m_TwelveToneParameter.ConvertTimedEventType(evt.EventCode);
            // Advancing the cursor here is what makes the next CheckTimedEvent report the
            // following event.
            m_EventCount++;
        }

        private PeakTypeEnum ConvertPeakType(char type)
        {

            // Maps the integrator's one-character peak type to PeakTypeEnum. Case matters ('B' and
            // 'b' differ), and any character not listed gives Unknown.
            switch (type)
            {
                case ' ':
                    return PeakTypeEnum.NormalPeak;
                case '+':
                    return PeakTypeEnum.AreaSum;
                case 'B':
                    return PeakTypeEnum.RearSholderDropLine;
                case 'E':
                    return PeakTypeEnum.TangentSkimNewExpo;
                case 'F':
                    return PeakTypeEnum.FrontShoulderDropLine;
                case 'N':
                    return PeakTypeEnum.Negative;
                case 'R':
                    return PeakTypeEnum.ReCalcSolventPeak;
                case 'S':
                    return PeakTypeEnum.Solvent;
                case 'T':
                    return PeakTypeEnum.TangentSkimNormal;
                case 'X':
                    return PeakTypeEnum.TangentSkimExpo;
                case 'b':
                    return PeakTypeEnum.RearShoulderTangent;
                case 'f':
                    return PeakTypeEnum.FrontShoulderTangent;
                case 'm':
                    return PeakTypeEnum.Manual;
                case 'n':
                    return PeakTypeEnum.ManualNegative;
                case 't':
                    return PeakTypeEnum.ManualTangentSkimNormal;
                case 'x':
                    return PeakTypeEnum.ManualTangentSkimExpo;
                default:
                     return PeakTypeEnum.Unknown;

            }
        }

        /// <summary>
        /// Builds a four-character code from start code, end code, flag character and peak type.
        /// For example, start 'B', end 'V', flag 0 and type ' ' give "BV" plus a space plus a
        /// space.
        /// </summary>
        private unsafe string ConvertPeakCode (char start, char end, int peakFlag, char PeakType)
        {
            var sb = new StringBuilder();

            sb.Append(start);
            sb.Append(end);

            // Flags 0 and 4 both give a space. Any other flag becomes the character with code
            // peakFlag + 63; for example, 2 gives 65, 'A'.
            switch (peakFlag)
            {
                case 0:
                case 4:
                     //add space
                    sb.Append(" ");
                    break;
                default:
                    // ConvertFromUtf32 throws ArgumentOutOfRangeException if peakFlag + 63 is
                    // negative or not a valid code point, for example a flag of -64.
                    sb.Append(char.ConvertFromUtf32(peakFlag + 63));
                    break;
            }

            // The peak type character is appended as it came from the integrator, not in its
            // converted enum form.
            return (sb.ToString() + PeakType);
        }

        /// <summary>
        /// Maps the skim model enum to the byte codes 0 to 3. Values outside the four cases fall to
        /// 0, the same code as Straight.
        /// </summary>
        private byte ConvertTangentSkimModel (TangentSkimModel tangentSkimModel)
        {
             switch (tangentSkimModel)
            {
                case TangentSkimModel.Straight:
                    return 0;
                case TangentSkimModel.Exponential:
                    return 1;
                case TangentSkimModel.AlgorithmChoice:
                    return 2;
                case TangentSkimModel.ExponentialDecayCurveFitting:
                    return 3;
                default:
                    return 0;
            }
            
        }

        /// <summary>
        /// Maps the peak top method to codes 0 to 3. Unknown values give 0, the same code as
        /// HighestDataPoint.
        /// </summary>
        private byte ConvertPeakTopCalculation (PeakTopCalculation peakTopCalculation)
        {
            switch (peakTopCalculation)
            {
                case PeakTopCalculation.HighestDataPoint:
                    return 0;
                case PeakTopCalculation.Parabolic:
                    return 1;
                case PeakTopCalculation.FirstMoment:
                    return 2;
                case PeakTopCalculation.Gaussian:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps the width method to codes 0 to 4. Unknown values give 0, the same code as None.
        /// </summary>
        private byte ConvertWidthCalculation(WidthCalc widthCalculation)
        {
            switch (widthCalculation)
            {
                case WidthCalc.None:
                    return 0;
                case WidthCalc.AreaOverHeight:
                    return 1;
                case WidthCalc.WidthHalfHeight:
                    return 2;
                case WidthCalc.BaseWidth:
                    return 3;
                case WidthCalc.Composite:
                    return 4;
                default:
                    return 0;
            }

        }

        /// <summary>
        /// Maps the baseline correction mode to codes 0 to 3. Unknown values give 0, the same code
        /// as DebugNoCorrection.
        /// </summary>
        private int ConvertBaselineCorrection (BaselineCorrection baselineCorrection)
        {
            switch (baselineCorrection)
            {
                case BaselineCorrection.DebugNoCorrection:
                    return 0;
                case BaselineCorrection.Classical:
                    return 1;
                case BaselineCorrection.ClassicalNoPenetrations:
                    return 2;
                case BaselineCorrection.Advanced:
                    return 3;
                default:
                    return 0;
            }
 
        }

        /// <summary>
        /// The attribute lets this method's exception handling see corrupted-state exceptions. The
        /// bool is marshalled as a one-byte value.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Base disposal runs in the finally block, so it still happens if the local
                    // cleanup throws.
                    ObjectsNotManagedByNET();
                }
                finally
                {
                base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path passes false through to the base without doing any local
                // cleanup.
                base.Dispose(false);
            }
        }
    }
}
