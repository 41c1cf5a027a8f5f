namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IStringParameter.
    /// </summary>
    public interface IStringParameter : IParameter
    {
        #region properties

        /// <summary>
        /// The value of the parameter.  You can do a put and a get to this property to
        /// both set and retrieve the value of this parameter.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// The default value for this parameter.  If no value has been set,
        /// the Value property will return this value.
        /// </summary>
        string DefaultValue { get; set; }

        #endregion properties

        #region methods
        /// <summary>
        /// This method determines if a IStringParameter object is the same
        /// as this object.
        /// </summary>
        bool Equals(IStringParameter other);

        /// <summary>
        /// Copys the IStringParameter.
        /// </summary>
        IStringParameter Clone();
        #endregion

    }
}
