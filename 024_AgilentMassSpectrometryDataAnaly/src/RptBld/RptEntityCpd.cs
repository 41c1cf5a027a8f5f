using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityCpd is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityCpd : IRptEntity
    {
        ICompound Compound { get; }

        string Structure { get; set; }

        IRptEntity[] ChildEntities { get; set; }

        Nullable<bool> FromHighestPeak { get; set; }

        Nullable<bool> HasIdMatch { get; set; }

        Nullable<int> SourceChromID { get; set; }

        Nullable<int> SourceChromPeakID { get; set; }

        Nullable<int> SourceDeconSpecID { get; set; }

        Nullable<int> SourceDeconSpecPeakID { get; set; }

        Type[] MiningAlgorithmTypes { get; }

        IRange EvidenceIonMzRange { get; set; }
    }
#endif

    /// <summary>
    /// Compound entity that records its source chromatogram or deconvoluted spectrum, its child
    /// entities and the evidence ion m/z range.
    /// </summary>
    public class RptEntityCpd : RptEntity, IRptEntityCpd
    {
        private Nullable<int> m_srcChromId;
        private Nullable<int> m_srcChromPeakId;
        private Nullable<int> m_srcDeconSpecId;
        private Nullable<int> m_srcDeconSpecPeakId;
        private Nullable<bool> m_fromHighestPeak;
        private Nullable<bool> m_hasIdMatch;
        private IRange m_evidenceIonMzRange;
        private string m_srcStructure;
        private IRptEntity[] m_children;

        public RptEntityCpd()
        {
            m_children = null;
            m_srcChromId = null;
            m_srcChromPeakId = null;
            m_srcDeconSpecId = null;
            m_srcDeconSpecPeakId = null;
            m_fromHighestPeak = null;
            m_hasIdMatch = null;
            m_evidenceIonMzRange = null;
        }

        public RptEntityCpd(RptEntityCpd src)
            : base(src)
        {
            m_srcChromId = src.m_srcChromId;
            m_fromHighestPeak = src.m_fromHighestPeak;
            m_hasIdMatch = src.m_hasIdMatch;

            m_srcChromPeakId = src.m_srcChromPeakId;
            m_srcDeconSpecId = src.m_srcDeconSpecId;
            m_srcDeconSpecPeakId = src.m_srcDeconSpecPeakId;
            // The m/z range is cloned when present, so changing the copy's range leaves the source
            // untouched.
            m_evidenceIonMzRange = null;

            if (src.m_evidenceIonMzRange != null)
            {
                m_evidenceIonMzRange = src.m_evidenceIonMzRange.Clone();
            }

            m_srcStructure = src.m_srcStructure;

            // Only the array is new; its child entities are the same objects as in the source,
            // unlike the cloned peak lists elsewhere.
            m_children = null;
            if (src.m_children != null)
            {
                m_children = new IRptEntity[src.m_children.Length];
                for (int ctr = 0; ctr < m_children.Length; ctr++)
                {
                    m_children[ctr] = src.m_children[ctr];
                }
            }
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityCpd(this);
        }

        /// <summary>
        /// Null when there is no data item or its object is not an ICompound.
        /// </summary>
        ICompound IRptEntityCpd.Compound
        {
            get
            {
                ICompound result = null;
                if (m_dataItem != null)
                {
                    result = m_dataItem.DataObj as ICompound;
                }
                return result;
                }
        }

        string IRptEntityCpd.Structure { get => m_srcStructure; set => m_srcStructure = value; }

        IRptEntity[] IRptEntityCpd.ChildEntities { get => m_children; set => m_children = value; }

        Nullable<bool> IRptEntityCpd.FromHighestPeak { get => m_fromHighestPeak; set => m_fromHighestPeak = value; }

        Nullable<bool> IRptEntityCpd.HasIdMatch { get => m_hasIdMatch; set => m_hasIdMatch = value; }

        Nullable<int> IRptEntityCpd.SourceChromID { get => m_srcChromId; set => m_srcChromId = value; }

        Nullable<int> IRptEntityCpd.SourceChromPeakID { get => m_srcChromPeakId; set => m_srcChromPeakId = value; }

        Nullable<int> IRptEntityCpd.SourceDeconSpecID { get => m_srcDeconSpecId; set => m_srcDeconSpecId = value; }

        Nullable<int> IRptEntityCpd.SourceDeconSpecPeakID { get => m_srcDeconSpecPeakId; set => m_srcDeconSpecPeakId = value; }

        /// <summary>
        /// Null when there is no compound or no algorithm types. An empty list is reported as null,
        /// never as an empty array.
        /// </summary>
        Type[] IRptEntityCpd.MiningAlgorithmTypes
        {
            get
            {
                // Goes through the interface because Compound is implemented explicitly.
                ICompound cpd = ((IRptEntityCpd)this).Compound;
                if (cpd != null)
                {
                    List<Type> algTypes = cpd.GetFindCompoundAlgorithmTypes();
                    if ((algTypes != null) && (algTypes.Count > 0))
                    {
                        return algTypes.ToArray();
                    }
                }
                return null;
            }
        }

        IRange IRptEntityCpd.EvidenceIonMzRange { get => m_evidenceIonMzRange; set => m_evidenceIonMzRange = value; }
    }
}
