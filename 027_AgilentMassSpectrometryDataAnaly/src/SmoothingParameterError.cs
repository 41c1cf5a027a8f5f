namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Agilent.MassSpectrometry.DataAnalysis;

    /// <summary>
    /// Enumeration of smoothing parameter errors.
    /// </summary>
    public enum SmoothingParameterError
    {
        /// <summary>
        /// There were no errors.
        /// </summary>
        None = 0,

        /// <summary>
        /// The smoothing parameter was null.
        /// </summary>
        SmoothingNull,

        /// <summary>
        /// The smoothing type was invalid.
        /// </summary>
        InvalidSmoothingType,

        /// <summary>
        /// The smoothing function width was null.
        /// </summary>
        SmoothingFunctionWidthNull,

        /// <summary>
        /// The smoothing function width was out of range.
        /// </summary>
        SmoothingFunctionWidthOutOfRange,

        /// <summary>
        /// The Gaussian smoothing width was null.
        /// </summary>
        GaussianSmoothingWidthNull,

        /// <summary>
        /// The Gaussian smoothing width was out of range.
        /// </summary>
        GaussianSmoothingWidthOutOfRange,

        /// <summary>
        /// The SG-2-3 smoothing width was out of range.
        /// </summary>
        SG23SmoothingWidthOutOfRange,

        /// <summary>
        /// The SG-4-5 smoothing width was out of range.
        /// </summary>
        SG45SmoothingWidthOutOfRange
    }
}
