namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// This abstract class provides an implementation for <see cref="IExtractionParameters.ShiftTimeValues(double)"/> and
    /// <see cref="IExtractionParameters.ShiftTimeValues(double, TimeUnit)"/>
    /// </summary>
    public abstract class BaseExtractionParameters : IExtractionParameters
    {
        /// <summary>
        /// Returns a long display string for the extraction parameter instance.
        /// </summary>
        public abstract string LongDisplayString { get; }

        /// <summary>
        /// Returns a short display string for the extraction parameter instance.
        /// </summary>
        public abstract string ShortDisplayString { get; }

        /// <summary>
        /// Serializes the extraction parameter instance.
        /// </summary>
        /// <returns>Serialized xml string for the given extraction parameter instance.</returns>
        public abstract string Serialize();

        /// <summary>
        /// The function which converts the delta value and time unit to a specific time unit. This function needs to be 
        /// implemented by the derived classes.
        /// </summary>
        /// <param name="delta">delta value</param>
        /// <param name="timeUnit">time unit</param>
        /// <returns>Delta Time value in specific time unit.</returns>
        protected abstract double DoConvert(double delta, TimeUnit timeUnit);

        /// <summary>
        /// The function which shifts the extraction parameter time values. This function needs to be 
        /// implemented by the derived classes.
        /// </summary>
        /// <param name="delta">time shift</param>
        protected abstract void DoShift(double delta);

        /// <summary>
        /// Shifts the time values of the extraction parameters by the time delta value.
        /// </summary>
        /// <param name="delta">delta</param>
        public void ShiftTimeValues(double delta)
        {
            // delta is in the current time unit.
            this.DoShift(delta);
        }

        /// <summary>
        /// Shifts the time values of the extraction parameters by the given time delta value and 
        /// specific time unit.
        /// </summary>
        /// <param name="delta">delta</param>
        /// <param name="timeUnit">time unit</param>
        public void ShiftTimeValues(double delta, TimeUnit timeUnit)
        {
            // convert to current time unit.
            double newDelta = this.DoConvert(delta, timeUnit);
            // The delta is converted into this instance's own unit before shifting, so DoShift
            // always receives a value in its native unit.
            this.DoShift(newDelta);
        }
    }
}
