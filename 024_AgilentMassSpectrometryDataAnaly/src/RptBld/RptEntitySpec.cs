using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntitySpec is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySpec : IRptEntity
    {
        IRptEntityCpd CompoundEntity { get; set; }

        Nullable<int> CompoundID { get; }

        Nullable<int> SourceChromID { get; set; }

        Nullable<int> SourceChromPeakID { get; set; }

        Nullable<int> SourceChromPeakNumber { get; set; }

        string SourceChromShortTitle { get; set; }

        string Structure { get; set; }

        RptEntityTypeSpec SubType { get; set; }

        bool IsCleanMz { get; }

        bool IsFragMz { get; }

        bool IsLibMz { get; }
        
        bool IsMass { get; }

        bool IsMz { get; }

        bool IsRawMz { get; }

        bool IsUv { get; }

        IRptEntity[] PeakList { get; set; }

        Nullable<double> FragmentationEnergy { get; set; }
        bool HasMatchForBestId { get; set; }
        Nullable<double> MsMsMzOfInterest { get; set; }

        IFXData Spectrum { get; }
    }
#endif

    /// <summary>
    /// Spectrum entity; the Is* properties classify it from SubType, and one subtype can satisfy
    /// several of them.
    /// </summary>
    public class RptEntitySpec : RptEntity, IRptEntitySpec
    {
        private IRptEntityCpd m_cpdEntity;
        private bool m_hasMatchForBestId;
        private Nullable<int> m_srcChromId;
        private Nullable<int> m_srcChromPkId;
        private Nullable<int> m_srcChromPkNumber;
        private string m_srcChromShortTitle;
        private string m_structure;
        private RptEntityTypeSpec m_subType;
        private IRptEntity[] m_pkList;
        private Nullable<double> m_msMsMzOfInterest;
        private Nullable<double> m_fragmentationEnergy;

        public RptEntitySpec()
        {
            m_cpdEntity = null;
            m_srcChromId = null;
            m_srcChromPkId = null;
            m_srcChromPkNumber = null;
            m_srcChromShortTitle = null;
            m_structure = null;
            m_subType = RptEntityTypeSpec.Unspecified;
            m_pkList = null;
            m_msMsMzOfInterest = null;
            m_fragmentationEnergy = null;
            m_hasMatchForBestId = false;
        }

        /// <summary>
        /// Like the chromatogram copy, the compound link is shared while peak entities are cloned
        /// individually.
        /// </summary>
        public RptEntitySpec(RptEntitySpec src)
            : base(src)
        {
            m_cpdEntity = src.m_cpdEntity;
            m_srcChromId = src.m_srcChromId;
            m_srcChromPkId = src.m_srcChromPkId;
            m_srcChromPkNumber = src.m_srcChromPkNumber;
            m_srcChromShortTitle = src.m_srcChromShortTitle;
            m_structure = src.m_structure;
            m_subType = src.m_subType;

            m_msMsMzOfInterest = src.m_msMsMzOfInterest;
            m_fragmentationEnergy = src.m_fragmentationEnergy;
            m_hasMatchForBestId = src.m_hasMatchForBestId;

            // A null peak list stays null; a non-null list, even an empty one, becomes a new array
            // of clones.
            m_pkList = null;
            if (src.m_pkList != null)
            {
                List<IRptEntity> pkLst = new List<IRptEntity>();
                foreach (IRptEntity rpt in src.m_pkList)
                {
                    pkLst.Add(rpt.Clone());
                }
                m_pkList = pkLst.ToArray();
            }
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntitySpec(this);
        }

        IRptEntityCpd IRptEntitySpec.CompoundEntity { get => m_cpdEntity; set => m_cpdEntity = value; }

        Nullable<int> IRptEntitySpec.CompoundID
        {
            get
            {
                if (m_cpdEntity != null)
                {
                    return m_cpdEntity.EntityID;
                }
                return null;
            }
        }

        Nullable<int> IRptEntitySpec.SourceChromID { get => m_srcChromId; set => m_srcChromId = value; }

        Nullable<int> IRptEntitySpec.SourceChromPeakID { get => m_srcChromPkId; set => m_srcChromPkId = value; }

        Nullable<int> IRptEntitySpec.SourceChromPeakNumber { get => m_srcChromPkNumber; set => m_srcChromPkNumber = value; }

        string IRptEntitySpec.SourceChromShortTitle { get => m_srcChromShortTitle; set => m_srcChromShortTitle = value; }

        string IRptEntitySpec.Structure { get => m_structure; set => m_structure = value; }

        RptEntityTypeSpec IRptEntitySpec.SubType { get => m_subType; set => m_subType = value; }

        IRptEntity[] IRptEntitySpec.PeakList { get => m_pkList; set => m_pkList = value; }

        Nullable<double> IRptEntitySpec.FragmentationEnergy { get => m_fragmentationEnergy; set => m_fragmentationEnergy = value; }
        bool IRptEntitySpec.HasMatchForBestId { get => m_hasMatchForBestId; set => m_hasMatchForBestId = value; }
        Nullable<double> IRptEntitySpec.MsMsMzOfInterest { get => m_msMsMzOfInterest; set => m_msMsMzOfInterest = value; }

        /// <summary>
        /// Null when the data item is missing or does not hold an IFXData.
        /// </summary>
        IFXData IRptEntitySpec.Spectrum
        {
            get
            {
                IFXData result = null;
                if (m_dataItem != null)
                {
                    result = m_dataItem.DataObj as IFXData;
                }
                return result;
            }
        }

        /// <summary>
        /// Clean spectra, both plain MS and fragment.
        /// </summary>
        bool IRptEntitySpec.IsCleanMz
        {
            get
            {
                return ((m_subType == RptEntityTypeSpec.CleanMsFragmentSpectrum) ||
                        (m_subType == RptEntityTypeSpec.CleanMsSpectrum));
            }
        }

        /// <summary>
        /// Fragment spectra, clean or raw; CleanMsFragmentSpectrum is both clean and fragment.
        /// </summary>
        bool IRptEntitySpec.IsFragMz
        {
            get
            {
                return ((m_subType == RptEntityTypeSpec.CleanMsFragmentSpectrum) ||
                        (m_subType == RptEntityTypeSpec.MsFragmentSpectrum));
            }
        }

        bool IRptEntitySpec.IsLibMz
        {
            get
            {
                return (m_subType == RptEntityTypeSpec.LibraryMsSpectrum);
            }
        }

        /// <summary>
        /// Deconvoluted mass spectra; these are not counted as m/z, so IsMass and IsMz never both
        /// hold.
        /// </summary>
        bool IRptEntitySpec.IsMass
        {
            get
            {
                return ((m_subType == RptEntityTypeSpec.DeconvolutedMassSpectrum) ||
                        (m_subType == RptEntityTypeSpec.CleanDeconvolutedMassSpectrum));
            }
        }

        /// <summary>
        /// Every m/z subtype, meaning raw, clean and library. UV and the deconvoluted types are
        /// excluded.
        /// </summary>
        bool IRptEntitySpec.IsMz
        {
            get
            {
                return ((m_subType == RptEntityTypeSpec.MsSpectrum) ||
                        (m_subType == RptEntityTypeSpec.MsFragmentSpectrum) ||
                        (m_subType == RptEntityTypeSpec.MsMsSpectrum) ||
                        (m_subType == RptEntityTypeSpec.CleanMsSpectrum) ||
                        (m_subType == RptEntityTypeSpec.CleanMsFragmentSpectrum) ||
                        (m_subType == RptEntityTypeSpec.LibraryMsSpectrum));
            }
        }

        /// <summary>
        /// Raw m/z only; clean and library subtypes are excluded.
        /// </summary>
        bool IRptEntitySpec.IsRawMz
        {
            get
            {
                return ((m_subType == RptEntityTypeSpec.MsFragmentSpectrum) ||
                        (m_subType == RptEntityTypeSpec.MsMsSpectrum) ||
                        (m_subType == RptEntityTypeSpec.MsSpectrum));
            }
        }

        bool IRptEntitySpec.IsUv
        {
            get
            {
                return (m_subType == RptEntityTypeSpec.UVSpectrum);
            }
        }
    }

#if false // IRptEntityDeconSpec is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityDeconSpec : IRptEntitySpec
    {
        Nullable<int> SourceSpecID { get; set; }

        Nullable<double> CpdMassEnd { get; set; }

        Nullable<double> CpdMassStart { get; set; }
    }
#endif

    /// <summary>
    /// Deconvoluted spectrum entity; adds the source spectrum ID and the compound mass window. Peak
    /// cloning comes from RptEntitySpec.
    /// </summary>
    public class RptEntityDeconSpec : RptEntitySpec, IRptEntityDeconSpec
    {
        private Nullable<int> m_sourceSpecId;
        private Nullable<double> m_cpdMassEnd;
        private Nullable<double> m_cpdMassStart;

        public RptEntityDeconSpec()
        {
            m_sourceSpecId = null;
            m_cpdMassEnd = null;
            m_cpdMassStart = null;
        }

        public RptEntityDeconSpec(RptEntityDeconSpec src)
            : base(src)
        {
            m_sourceSpecId = src.m_sourceSpecId;
            m_cpdMassEnd = src.m_cpdMassEnd;
            m_cpdMassStart = src.m_cpdMassStart;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityDeconSpec(this);
        }

        Nullable<int> IRptEntityDeconSpec.SourceSpecID { get => m_sourceSpecId; set => m_sourceSpecId = value; }

        Nullable<double> IRptEntityDeconSpec.CpdMassEnd { get => m_cpdMassEnd; set => m_cpdMassEnd = value; }

        Nullable<double> IRptEntityDeconSpec.CpdMassStart { get => m_cpdMassStart; set => m_cpdMassStart = value; }
    }
}
