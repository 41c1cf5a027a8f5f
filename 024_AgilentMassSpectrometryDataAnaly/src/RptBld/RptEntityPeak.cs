using System;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityPeak is declared in RptEnityTypes.cs; that fuller declaration is the one built
    /// <summary>
    /// Report entity for a peak found in a chromatogram or spectrum.
    /// </summary>
    public interface IRptEntityPeak : IRptEntity
    {
        IRptEntity SourceEntity { get; set; }

        Nullable<int> SourceEntityID { get; }

        Nullable<double> CenterX { get; }

        Nullable<double> Height { get; }

        IPeak Peak { get; set; }

        int PeakID { get;  }

        Nullable<int> PeakNumber { get; set; }

        Nullable<bool> Special { get; set; }
    }
#endif

    /// <summary>
    /// Abstract base for chromatogram and spectrum peaks; subclasses supply VClone.
    /// </summary>
    public abstract class RptEntityPeak : RptEntity, IRptEntityPeak
    {
        private IRptEntity m_sourceEntity;
        private IPeak m_peak;
        private Nullable<int> m_peakNumber;
        private Nullable<bool> m_special;
        private Nullable<bool> m_spectrumSource;
        private ICombineIsotope m_isotopeDistributionMatchDetails;
        private Nullable<Int32> m_speciesAbundanceRank;

        public RptEntityPeak()
        {
            m_sourceEntity = null;
            m_peak = null;
            m_peakNumber = null;
            m_special = null;
            m_spectrumSource = null;
            m_isotopeDistributionMatchDetails = null;
            m_speciesAbundanceRank = null;
        }

        /// <summary>
        /// The source entity and IPeak are shared references, while the isotope match details are
        /// cloned when present.
        /// </summary>
        public RptEntityPeak(RptEntityPeak src)
            : base(src)
        {
            m_sourceEntity = src.m_sourceEntity;
            m_peak = src.m_peak;
            m_peakNumber = src.m_peakNumber;
            m_special = src.m_special;
            m_spectrumSource = src.m_spectrumSource;
            m_isotopeDistributionMatchDetails = src.m_isotopeDistributionMatchDetails?.Clone() as ICombineIsotope;
            m_speciesAbundanceRank = src.m_speciesAbundanceRank;
        }

        IRptEntity IRptEntityPeak.SourceEntity { get => m_sourceEntity; set => m_sourceEntity = value; }

        /// <summary>
        /// Null when no source entity is attached.
        /// </summary>
        Nullable<int> IRptEntityPeak.SourceEntityID
        {
            get
            {
                if (m_sourceEntity != null)
                {
                    return m_sourceEntity.EntityID;
                }
                return null;
            }
        }

        /// <summary>
        /// Null unless a peak is attached and holds a CenterX value; this avoids reading an
        /// attribute that was never set.
        /// </summary>
        Nullable<double> IRptEntityPeak.CenterX
        {
            get
            {
                if ((m_peak != null) &&
                    m_peak.HasValue(ResultAttribute.CenterX))
                {
                    return m_peak.CenterX;
                }
                return null;
            }
        }

        /// <summary>
        /// Same rule as CenterX: null when there is no peak or no Height value.
        /// </summary>
        Nullable<double> IRptEntityPeak.Height
        {
            get
            {
                if ((m_peak != null) &&
                    m_peak.HasValue(ResultAttribute.Height))
                {
                    return m_peak.Height;
                }
                return null;
            }
        }

        IPeak IRptEntityPeak.Peak { get => m_peak; set => m_peak = value; }

        /// <summary>
        /// Not nullable, so -1 marks a missing peak or a missing ID. Callers should test for -1.
        /// </summary>
        int IRptEntityPeak.PeakID
        {
            get
            {
                if ((m_peak != null) &&
                    m_peak.HasValue(ResultAttribute.ID))
                {
                    return m_peak.ID;
                }
                return -1;
            }
        }

        Nullable<int> IRptEntityPeak.PeakNumber { get => m_peakNumber; set => m_peakNumber = value; }

        Nullable<bool> IRptEntityPeak.Special { get => m_special; set => m_special = value; }
    }

#if false // IRptEntityChromPeak is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityChromPeak : IRptEntityPeak
    {
        Nullable<bool> IsSpectrumSource { get; set; }
    }
#endif

    /// <summary>
    /// Chromatogram peak; adds the flag for whether this peak was the spectrum source.
    /// </summary>
    public class RptEntityChromPeak : RptEntityPeak, IRptEntityChromPeak
    {
        private Nullable<bool> m_spectrumSource;

        public RptEntityChromPeak()
        {
            m_spectrumSource = null;
        }

        public RptEntityChromPeak(RptEntityChromPeak src)
            : base(src)
        {
            m_spectrumSource = src.m_spectrumSource;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityChromPeak(this);
        }

        Nullable<bool> IRptEntityChromPeak.IsSpectrumSource { get => m_spectrumSource; set => m_spectrumSource = value; }
    }

#if false // IRptEntitySpecPeak is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySpecPeak : IRptEntityPeak
    {
        ICombineIsotope IsotopeDistributionMatchDetails { get; set; }

        IRptEntityEvidenceIonSpecies EvidenceIonSpecies { get; set; }
    }
#endif

    /// <summary>
    /// Spectrum peak carrying isotope match details and a link to evidence ion species.
    /// </summary>
    public class RptEntitySpecPeak : RptEntityPeak, IRptEntitySpecPeak
    {
        private ICombineIsotope m_isotopeDistributionMatchDetails;
        private IRptEntityEvidenceIonSpecies m_evidenceSpecies;

        public RptEntitySpecPeak()
        {
            m_isotopeDistributionMatchDetails = null;
            m_evidenceSpecies = null;
        }

        /// <summary>
        /// Isotope details are cloned when present, so the copy can be changed independently; the
        /// evidence species stays shared.
        /// </summary>
        public RptEntitySpecPeak(RptEntitySpecPeak src)
            : base(src)
        {
            m_isotopeDistributionMatchDetails = src.m_isotopeDistributionMatchDetails?.Clone() as Agilent.MassSpectrometry.DataAnalysis.ICombineIsotope;
            m_evidenceSpecies = src.m_evidenceSpecies;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntitySpecPeak(this);
        }

        ICombineIsotope IRptEntitySpecPeak.IsotopeDistributionMatchDetails
        {
            get
            {
                return m_isotopeDistributionMatchDetails;
            }
            set
            {
                m_isotopeDistributionMatchDetails = value;
            }
        }

        IRptEntityEvidenceIonSpecies IRptEntitySpecPeak.EvidenceIonSpecies { get => m_evidenceSpecies; set => m_evidenceSpecies = value; }
    }
}
