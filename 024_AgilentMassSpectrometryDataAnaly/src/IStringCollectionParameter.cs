namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IStringCollectionParameter.
    /// </summary>
    public interface IStringCollectionParameter : IParameter
    {
        #region properties

        /// <summary>
        /// The value of the parameter.  You can do a put and a get to this property to
        /// both set and retrieve the value of this parameter.
        /// </summary>
        ICoreList<string> Value { get; set; }

        /// <summary>
        /// The default value for this parameter.  If no value has been set,
        /// the Value property will return this value.
        /// </summary>
        ICoreList<string> DefaultValue { get; set; }

        #endregion

        #region methods
        /// <summary>
        /// This method determines if a IStringCollectionParameter object is the same
        /// as this object.
        /// </summary>
        bool Equals(IStringCollectionParameter other);

        /// <summary>
        /// Copys the IStringCollectionParameter.
        /// </summary>
        IStringCollectionParameter Clone();
        #endregion

    }
}
