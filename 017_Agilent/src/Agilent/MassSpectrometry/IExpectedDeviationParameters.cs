namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Maintains data analysis settings pertaining to deviation between
    /// observed and expected levels, m/z values, etc.
    /// </summary>
    public interface IExpectedDeviationParameters
   {
       /// <summary>
       /// Superseded by MassMatchPpmCoefficient
       /// </summary>
       double MzDeviationMDa { set; get; }

       /// <summary>
       /// mas measurement resoloution at 1000 dalton (in ppm). Superseded by MassMatchPpmCoefficients
       /// </summary>
       double MzDeviationPpm { set; get; }

       /// <summary>
       /// Given as a percentage, unlike the fraction taken by IsotopeMatcher.
       /// </summary>
       double AbundanceDeviationPct { set; get; }

       double RtDeviationMin { set; get; }

       IExpectedDeviationParameters Clone();
   }

    /// <summary>
    /// Extends the base settings with an absolute-or-relative choice of mass tolerance.
    /// </summary>
    public interface IExpectedDeviationParameters2 : IExpectedDeviationParameters
    {
        /// <summary>
        /// Selects whether the mDa tolerance or the ppm tolerance is used.
        /// </summary>
        bool MassMatchIsAbsolute { set; get; }
        double MassMatchToleranceMDa { set; get; }
        double MassMatchTolerancePpm { set; get; }

        /// <summary>
        /// Threshold value of isotope relative intensity to be counted in scoring
        /// </summary>
        double MinIsotopeIonAbundance { get; set; }

        /// <summary>
        /// Hides the base Clone so that copies keep the extended type.
        /// </summary>
        new IExpectedDeviationParameters2 Clone();
    }
}
