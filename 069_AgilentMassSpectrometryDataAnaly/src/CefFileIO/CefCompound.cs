/*
 * Holds one compound record read from a CEF file. Scalar properties are plain get/set values, and
 * the spectrum and fragment-ion confirmation objects are created with the compound and handed out
 * through the interface getters.
 */
#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    internal class CefCompound : ICefCompound
    {
        /// <summary>
        /// Internal so that reading code can fill the spectrum in place; the constructor creates
        /// it, so GetSpectrum returns a non-null object unless the field is later replaced.
        /// </summary>
        internal CefSpectrum Spectrum;
        internal CefFragmentIonConfirmation FragmentIonConfirmation;

        #region ICefCompound members

        public ICefFragmentIonConfirmation GetFragmentIonConfirmation()
        {
            return FragmentIonConfirmation;
        }

        public ICefSpectrum GetSpectrum()
        {
            return Spectrum;
        }

        public string FeatureFindingAlgorithm { get; set; }
        public double NeutralMass { get; set; }
        public string BasePeakAbundance { get; set; }
        public string CasNumber { get; set; }
        public string Formula { get; set; }
        public double RetentionTimeInMinutes { get; set; }
        private String mName;
        public string Name 
        { 
            get
            {
                // The Name parameter actually isn't stored for PCDL
                // it must be synthesized from the compound's retention time
                // The other formats (GCMS, LCMS) store the compound name directly.
                if (mName == null)
                {
                    // The fallback uses current-culture formatting, so a retention time of 2.5
                    // gives "C-2.5" and some cultures give "C-2,5".
                    return "C-" + RetentionTimeInMinutes.ToString();
                }
                return mName;
            }
            set
            {
                mName = value;
            }
        }
        #endregion
        public CefCompound()
        {
             // Both sub-objects start empty rather than null, so callers can fill them without
             // checking first.
             Spectrum = new CefSpectrum();
             FragmentIonConfirmation = new CefFragmentIonConfirmation();
        }
    }
}
