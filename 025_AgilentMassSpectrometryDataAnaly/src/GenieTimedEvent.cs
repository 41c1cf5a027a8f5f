/*
 * Holds one timed event as a code, a time and a value, with value equality and a copying Clone.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>One Genie integrator timed event: a code at a time, with its value.</summary>
    [Serializable]
    public class GenieTimedEvent : IGenieTimedEvent
    {
        public GenieTimedEvent()
        {
        }

        public GenieTimedEvent(GenieTimedEventCode code, double time, double value)
        {
            Code = code;
            Time = time;
            Value = value;
        }

        public GenieTimedEventCode Code { get; set; }

        public double Time { get; set; }

        public double Value { get; set; }

        public bool Equals(IGenieTimedEvent other)
        {
            // Times and values compare with exact double equality, so a time computed as 0.1 + 0.2
            // does not equal 0.3.
            return other != null && other.Code == Code && other.Time == Time && other.Value == Value;
        }

        public IGenieTimedEvent Clone()
        {
            return new GenieTimedEvent(Code, Time, Value);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
