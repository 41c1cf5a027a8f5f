using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityChrom is declared in IRptEntity.cs; that fuller declaration is the one built
    /// <summary>
    /// Report entity for a chromatogram, linked to its compound, its source chromatogram and peak,
    /// and its own peak entities.
    /// </summary>
    public interface IRptEntityChrom : IRptEntity
    {
        IRptEntityCpd CompoundEntity { get; set; }

        Nullable<int> CompoundID { get; }

        Nullable<double> CpdRt { get; set; }

        Nullable<double> CpdRtEnd { get; set; }

        Nullable<double> CpdRtStart { get; set; }

        Nullable<int> SourceChromID { get; set; }

        Nullable<int> SourceChromPeakID { get; set; }

        bool IsAnyMs { get; }

        bool IsConfirmedFragment { get; set; }

        bool IsMsMs { get; }

        bool IsPeakSpectrumSource { get; set; }

        bool IsReferenceFragment { get; set; }

        bool IsUv { get; }

        Nullable<double> EicMz { get; set; }

        IRptEntity[] PeakList { get; set; } 

        RptEntityTypeChrom SubType { get; set; }

        IFXData Chromatogram { get; }
    }
#endif

    /// <summary>
    /// Chromatogram entity; the Is* flags are derived from SubType, so changing SubType changes
    /// IsAnyMs, IsMsMs and IsUv together.
    /// </summary>
    public class RptEntityChrom : RptEntity, IRptEntityChrom
    {
        private IRptEntityCpd m_cpdEntity;
        private Nullable<double> m_cpdRt;
        private Nullable<double> m_cpdRtStart;
        private Nullable<double> m_cpdRtEnd;
        private Nullable<int> m_srcChromId;
        private Nullable<int> m_srcChromPkId;
        private bool m_confirmedFragment;
        private bool m_peakSpectrumSource;
        private bool m_referenceFragment;
        private Nullable<double> m_fragEicMz;
        private IRptEntity[] m_pkList;
        private RptEntityTypeChrom m_subType;

        public RptEntityChrom()
        {
            m_cpdEntity = null;
            m_cpdRt = null;
            m_cpdRtEnd = null;
            m_cpdRtStart = null;
            m_srcChromId = null;
            m_srcChromPkId = null;
            m_confirmedFragment = false;
            m_fragEicMz = null;
            m_pkList = null;
            m_peakSpectrumSource = false;
            m_referenceFragment = false;
            m_subType = RptEntityTypeChrom.Unspecified;
        }

        /// <summary>
        /// The compound link is copied as a reference, so a clone and its source point to the same
        /// compound entity.
        /// </summary>
        public RptEntityChrom(RptEntityChrom src)
            : base(src)
        {
            m_cpdEntity = src.m_cpdEntity;
            m_cpdRt = src.m_cpdRt;
            m_cpdRtEnd = src.m_cpdRtEnd;
            m_cpdRtStart = src.m_cpdRtStart;
            m_srcChromId = src.m_srcChromId;
            m_srcChromPkId = src.m_srcChromPkId;
            m_confirmedFragment = src.m_confirmedFragment;
            m_fragEicMz = src.m_fragEicMz;
            m_peakSpectrumSource = src.m_peakSpectrumSource;
            m_referenceFragment = src.m_referenceFragment;
            m_subType = src.m_subType;

            // Peak entities are cloned one by one, so a copied chromatogram never shares peak
            // objects with its source. A null list stays null rather than becoming empty.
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
            return new RptEntityChrom(this);
        }

        IRptEntityCpd IRptEntityChrom.CompoundEntity { get => m_cpdEntity; set => m_cpdEntity = value; }

        /// <summary>
        /// Returns null when no compound is attached, so callers must handle a missing ID.
        /// </summary>
        Nullable<int> IRptEntityChrom.CompoundID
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

        Nullable<double> IRptEntityChrom.CpdRt { get => m_cpdRt; set => m_cpdRt = value; }

        Nullable<double> IRptEntityChrom.CpdRtEnd { get => m_cpdRtEnd; set => m_cpdRtEnd = value; }

        Nullable<double> IRptEntityChrom.CpdRtStart { get => m_cpdRtStart; set => m_cpdRtStart = value; }

        Nullable<int> IRptEntityChrom.SourceChromID { get => m_srcChromId; set => m_srcChromId = value; }

        Nullable<int> IRptEntityChrom.SourceChromPeakID { get => m_srcChromPkId; set => m_srcChromPkId = value; }

        /// <summary>
        /// True for every MS-based subtype, clean or raw, including fragment and MS/MS. UV and
        /// Unspecified give false.
        /// </summary>
        bool IRptEntityChrom.IsAnyMs
        {
            get
            {
                if ((m_subType == RptEntityTypeChrom.CleanMsChromatogram) ||
                    (m_subType == RptEntityTypeChrom.CleanMsMsChromatogram) ||
                    (m_subType == RptEntityTypeChrom.MsChromatogram) ||
                    (m_subType == RptEntityTypeChrom.MsFragmentChromatogram) ||
                    (m_subType == RptEntityTypeChrom.MsMsChromatogram))
                {
                    return true;
                }
                return false;
            }
        }

        bool IRptEntityChrom.IsConfirmedFragment { get => m_confirmedFragment; set => m_confirmedFragment = value; }

        /// <summary>
        /// Only MS/MS subtypes, clean or raw; these are a subset of IsAnyMs.
        /// </summary>
        bool IRptEntityChrom.IsMsMs
        {
            get
            {
                if ((m_subType == RptEntityTypeChrom.CleanMsMsChromatogram) ||
                    (m_subType == RptEntityTypeChrom.MsMsChromatogram))
                {
                    return true;
                }
                return false;
            }
        }

        bool IRptEntityChrom.IsPeakSpectrumSource { get => m_peakSpectrumSource; set => m_peakSpectrumSource = value; }

        bool IRptEntityChrom.IsReferenceFragment { get => m_referenceFragment; set => m_referenceFragment = value; }

        bool IRptEntityChrom.IsUv
        {
            get
            {
                if (m_subType == RptEntityTypeChrom.UVChromatogram)
                {
                    return true;
                }
                return false;
            }
        }

        Nullable<double> IRptEntityChrom.EicMz { get => m_fragEicMz; set => m_fragEicMz = value; }

        IRptEntity[] IRptEntityChrom.PeakList { get => m_pkList; set => m_pkList = value; }

        RptEntityTypeChrom IRptEntityChrom.SubType { get => m_subType; set => m_subType = value; }

        /// <summary>
        /// Returns null when there is no data item or when its object is not an IFXData.
        /// </summary>
        IFXData IRptEntityChrom.Chromatogram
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
    }
}
