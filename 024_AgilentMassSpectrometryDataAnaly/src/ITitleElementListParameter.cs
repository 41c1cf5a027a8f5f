namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for ITitleElementListParameter.
    /// </summary>
    public interface ITitleElementListParameter : IParameter
    {
        #region properties

        /// <summary>
        /// The default value for this parameter.  If no value has been set,
        /// the Value property will return this value.
        /// </summary>
        ICoreList<ITitleElement> DefaultValue { get; set; }

        /// <summary>
        /// The value of the parameter.  You can do a put and a get to this property to
        /// both set and retrieve the value of this parameter.
        /// </summary>
        ICoreList<ITitleElement> Value { get; set; }

        #endregion properties

        #region methods
        /// <summary>
        /// Determines if the value of this ITitleElementListParameter
        /// is the same as this object
        /// </summary>
        bool Equals(ITitleElementListParameter other);

        /// <summary>
        /// Copys the ITitleElementListParameter
        /// </summary>
        ITitleElementListParameter Clone();
        #endregion
    }
}
