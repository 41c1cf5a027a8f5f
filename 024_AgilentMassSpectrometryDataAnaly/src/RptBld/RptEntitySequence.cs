using System;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntitySequence is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySequence : IRptEntity
    {
        String SequenceName { get; set; }

        Nullable<double> TgtMass { get; set; }

        bool IsNullSequence { get; set; }

        bool IsMassTarget { get; set; }
    }
#endif

    /// <summary>
    /// Sequence entity; a new one defaults to a mass target with no name and no mass.
    /// </summary>
    public class RptEntitySequence : RptEntity, IRptEntitySequence
    {
        private bool m_isNullSequence;
        private bool m_isMassTarget;
        private String m_seqName;
        private Nullable<Double> m_tgtMass;

        public RptEntitySequence()
        {
            m_isNullSequence = false;
            m_seqName = null;
            m_isMassTarget = true;
            m_tgtMass = null;
        }

        public RptEntitySequence(RptEntitySequence src)
            : base(src)
        {
            m_isNullSequence = src.m_isNullSequence;
            m_seqName = src.m_seqName;
            m_isMassTarget = src.m_isMassTarget;
            m_tgtMass = src.m_tgtMass;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntitySequence(this);
        }

        string IRptEntitySequence.SequenceName { get => m_seqName; set => m_seqName = value; }

        Nullable<double> IRptEntitySequence.TgtMass { get => m_tgtMass; set => m_tgtMass = value; }

        bool IRptEntitySequence.IsNullSequence { get => m_isNullSequence; set => m_isNullSequence = value; }

        bool IRptEntitySequence.IsMassTarget { get => m_isMassTarget; set => m_isMassTarget = value; }
    }

#if false // IRptEntitySequenceTarget is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySequenceTarget : IRptEntity
    {
        Nullable<int> SequenceEntityId { get; set; }

        bool HasMatches { get; set; }

        bool IsNullTarget { get; set; }
    }
#endif

    /// <summary>
    /// Target within a sequence, linked to the sequence by its entity ID.
    /// </summary>
    public class RptEntitySequenceTarget : RptEntity, IRptEntitySequenceTarget
    {
        private bool m_isNullTarget;
        private Nullable<int> m_seqEntityId;
        private bool m_hasMatches;

        public RptEntitySequenceTarget()
        {
            m_seqEntityId = null;
            m_hasMatches = false;
            m_isNullTarget = false;
        }

        public RptEntitySequenceTarget(RptEntitySequenceTarget src)
            : base(src)
        {
            m_seqEntityId = src.m_seqEntityId;
            m_hasMatches = src.m_hasMatches;
            m_isNullTarget = src.m_isNullTarget;
        }

        Nullable<int> IRptEntitySequenceTarget.SequenceEntityId { get => m_seqEntityId; set => m_seqEntityId = value; }

        bool IRptEntitySequenceTarget.HasMatches { get => m_hasMatches; set => m_hasMatches = value; }

        bool IRptEntitySequenceTarget.IsNullTarget { get => m_isNullTarget; set => m_isNullTarget = value; }

        /// <summary>
        /// Cloned by implementing IRptEntity.Clone explicitly instead of overriding VClone like the
        /// other entities.
        /// </summary>
        IRptEntity
        IRptEntity.Clone()
        {
            return new RptEntitySequenceTarget(this);
        }
    }

#if false // IRptEntitySequenceMatch is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySequenceMatch : IRptEntity
    {
        Nullable<int> CpdEntityID { get; }

        IRptEntityCpd CpdEntity { get; }

        Nullable<int> SeqTargetEntityID { get; set; }
    }
#endif

    /// <summary>
    /// Links a compound entity to a sequence target; the compound is fixed at construction and
    /// cannot be set later.
    /// </summary>
    public class RptEntitySequenceMatch : RptEntity, IRptEntitySequenceMatch
    {
        private IRptEntityCpd m_cpdEntity;
        private Nullable<int> m_seqTargetEntityId;

        public RptEntitySequenceMatch(IRptEntityCpd cpdEntity)
        {
            m_cpdEntity = cpdEntity;
            m_seqTargetEntityId = null;
        }

        public RptEntitySequenceMatch(RptEntitySequenceMatch src)
            : base(src)
        {
            // The compound entity is shared with the source, not cloned.
            m_cpdEntity = src.m_cpdEntity;
            m_seqTargetEntityId = src.m_seqTargetEntityId;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntitySequenceMatch(this);
        }

        /// <summary>
        /// Null when constructed with a null compound.
        /// </summary>
        Nullable<int> IRptEntitySequenceMatch.CpdEntityID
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

        IRptEntityCpd IRptEntitySequenceMatch.CpdEntity => m_cpdEntity;

        Nullable<int> IRptEntitySequenceMatch.SeqTargetEntityID { get => m_seqTargetEntityId; set => m_seqTargetEntityId = value; }
    }

}
