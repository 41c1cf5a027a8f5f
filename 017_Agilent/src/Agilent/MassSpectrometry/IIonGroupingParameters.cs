namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Settings for grouping ions into isotope clusters.
    /// </summary>
    public interface IIonGroupingParameters
    {
       /// <summary>
       /// Superseded by MassMatchPpmCoefficients
       /// </summary>
       double MzSpacingToleranceMDa { set; get; }

       /// <summary>
       /// mas measurement resoloution at 1000 dalton (in ppm). Superseded by MassMatchPpmCoefficients
       /// </summary>
       double MzSpacingTolerancePpm { set; get; }
       /// <summary>
       /// Chooses the isotope model used for grouping.
       /// </summary>
       IsotopeModel IsotopeModel { get; set; }

       IIonGroupingParameters Clone();
    }

    /// <summary>
    /// Adds charge limits and the deisotoping mode to the grouping settings.
    /// </summary>
    public interface IIonGroupingParametersEx : IIonGroupingParameters
    {
        /// <summary>
        /// The lower end of charge range. Species of lesser charge won't be
        /// considered.
        /// </summary>
        short MinZ { get; set; }

        /// <summary>
        /// The upper end of charge range. Species of higher charge won't be
        /// considered.
        /// </summary>
        short MaxZ { get; set; }

        /// <summary>
        /// sets the method of deisotoping.
        /// </summary>
        DeisotopeOption DeisotopeOption { get; set; }

        /// <summary>
        /// Hides the base Clone so that copies keep the extended type.
        /// </summary>
        new IIonGroupingParametersEx Clone();
    }

    /// <summary>
    /// Chooses how the isotopic peaks of one species are treated.
    /// </summary>
    public enum DeisotopeOption
    {
        /// <summary>
        /// Suitable for spectra of monoisotopic peaks
        /// </summary>
        NoDeisotoping,

        /// <summary>
        /// Remove peaks that are part of the isotopic envelop of a lighter peak
        /// Most suitable for molecular mass data
        /// </summary>
        RemoveHigherMzIons,

        /// <summary>
        /// Suitable for spectra of selected ions. Sum the ion abundances of
        /// all the isotopic peaks and use the summed intensity
        /// </summary>
        SumIonAbundance,
    }
}
