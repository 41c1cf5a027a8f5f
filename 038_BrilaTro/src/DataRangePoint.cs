/*
 * Pairs a time value with a boolean flag, copied by value as a struct.
 */
namespace BrilaTro
{
    internal struct DataRangePoint
    {
        public double Time;
        public bool Value;

        public DataRangePoint(double time, bool value)
        {
            Time = time;
            Value = value;
        }
    }
}
