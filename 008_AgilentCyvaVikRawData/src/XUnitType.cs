namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// ScaleFactor Units 
    /// </summary>
    public enum XUnitType
    {
        /// <summary>
        /// default
        /// </summary>
        Undefined,
        /// <summary>
        /// milliseconds
        /// </summary>
        Milliseconds,
        /// <summary>
        /// seconds
        /// </summary>
        Seconds,
        /// <summary>
        /// nanometers
        /// </summary>
        Nanometer
    }
}
