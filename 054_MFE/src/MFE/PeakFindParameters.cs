/*
 * Groups the data-range, chromatography and spectral peak finder settings into one object. The
 * three getters return the live instances and have no setters, so callers such as the
 * MfeProteinParameters constructor change settings by mutating those objects. Clone builds a new
 * object and replaces its three members with clones of this one's.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
    /// <summary>
    /// Peak find parameters.
    /// </summary>
    public class PeakFindParameters : IPeakFindParameters, IEngineBlockUserParameters
    {
        #region [  IPeakFindParameters - explicitly implemented public interface  ]
        public DataRangeParameters DataRangeParameters
        {
            get
            {
                return m_dataRangeParameters;
            }
        }

        public ChromatographyParameters ChromatographyParameters
        {
            get
            {
                return m_chromatographyParameters;
            }
        }

        public SpectralPeakFinderParameters SpectralPeakFinderParameters
        {
            get
            {
                return m_spectralPeakFinderParameters;
            }
        }


        #endregion [  IPeakFindParameters - explicitly implemented public interface  ]

        public PeakFindParameters Clone()
        {
            // The new object's own default members are thrown away and replaced by clones of this
            // object's members.
            PeakFindParameters other = new PeakFindParameters();
            other.m_dataRangeParameters = this.m_dataRangeParameters.Clone();
            other.m_chromatographyParameters = this.m_chromatographyParameters.Clone();
            other.m_spectralPeakFinderParameters = this.m_spectralPeakFinderParameters.Clone();

            return other;
        }

        #region [  Data members  ]
        /// <summary>
        /// Created with each instance, so the getters of a freshly constructed object never return
        /// null.
        /// </summary>
        DataRangeParameters m_dataRangeParameters = new DataRangeParameters();
        ChromatographyParameters m_chromatographyParameters = new ChromatographyParameters();
        SpectralPeakFinderParameters m_spectralPeakFinderParameters = new SpectralPeakFinderParameters();
        #endregion [  Data members  ]
    }
}
