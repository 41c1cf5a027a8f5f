/*
 * Declares modification and modification-profile contracts for sequences. IModification and
 * IModificationProfile build on base interfaces giving display and identifier names, an item type,
 * a read-only sequence type and XML read and write; the oligo interfaces share those bases.
 * IModificationCategory groups modification names with a display order, and ILink describes a
 * linkage by delta masses and gain and loss formulas.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.MassSpectrometry.XmlHandling;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.DataAnalysis.Science;
using Agilent.CyvaVik.Framework.Message;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IModificationBase
    {
        String DisplayName { get; }
        String IdentifierName { get; }
        E_ITEMTYPE ModificationType { get; set; }
        E_SEQUENCE_TYPE SequenceType { get; }
        /// <summary>
        /// isMethodType defaults to true, so calls that omit it pass true; WriteToXml has the same
        /// default.
        /// </summary>
        void ReadFromXml(XmlReader reader, Boolean isMethodType = true);
        void WriteToXml(XmlWriter writer, Boolean isMethodType = true);
    }

    public interface IModification : IModificationBase
    {
        /// <summary>
        /// Delta mass and delta average mass are separate settable values beside the gain and loss
        /// formulas.
        /// </summary>
        double ModificationDeltaMass { get; set; }
        String ModificationGainFormula { get; set; }
        String ModificationLossFormula { get; set; }
        String ModificationName { get; set; }
        String ModificationSpecificity { get; set; }
        double ModificationDeltaAvgMass { get; set; }
        Boolean ModificationNGlycoConsensus { get; set; }
        String ConsensusSequenceRegularExpression { get; set; } 
        /// <summary>
        /// Migrate is read-only, unlike the other flags here.
        /// </summary>
        Boolean Migrate { get; }
        Boolean ApplyModLimits { get; set; }
        Int64 MaxModLimit { get; set; }
        /// <summary>
        /// ignoreType is optional and false when omitted.
        /// </summary>
        Boolean Equals(IModification other, Boolean ignoreType = false);
    }
    public interface IModificationProfileBase
    {
        String DisplayName { get; }
        String IdentifierName { get; }
        /// <summary>
        /// Profiles refer to modifications by name strings, not by object.
        /// </summary>
        String[] ModificationNames { get; set; }
        E_ITEMTYPE ModificationProfileType { get; set; }
        E_SEQUENCE_TYPE SequenceType { get; }
        void ReadFromXml(XmlReader reader, Boolean isMethodType = true);
        void WriteToXml(XmlWriter writer, Boolean isMethodType = true);
    }
    
    public interface IModificationProfile : IModificationProfileBase
    {
        Guid ModificationProfileID { get; set; } 
        String ModificationProfileName { get; set; }        
        Boolean Equals(IModificationProfile other, Boolean ignoreType = false);
    }

    public interface IModificationCategory
    {
        String ModificationCategoryName { get; set; }
        Int32 DisplayOrder { get; set; }
        String[] ModificationNames { get; set; }
        E_SEQUENCE_TYPE SequenceType { get; set; }
    }

    public interface ILink
    {
        double LinkDeltaMass { get; set; }
        String LinkGainFormula { get; set; }
        String LinkLossFormula { get; set; }
        String LinkName { get; set; }
        String LinkSpecificity { get; set; }
        E_ITEMTYPE LinkType { get; set; }
        double LinkDeltaAvgMass { get; set; }
    }
}
