/*
 * Oligo counterparts of IModification and IModificationProfile, sharing their base interfaces for
 * names, item type, sequence type and XML read and write.
 */
using Agilent.CyvaVik.Framework.Common;
using System;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IOligoModification : IModificationBase
    {
        String ModificationCode { get; set; }
        String ModificationName{get; set;}
        /// <summary>
        /// LossGainType sits beside separate loss and gain building blocks, formulas and delta
        /// masses.
        /// </summary>
        LossGainType ModificationLossGainType{get; set;}
        String ModificationBBLoss{get; set;}
        String ModificationBBGain{get; set;}
        String ModificationFormulaLoss{get; set;}
        String ModificationFormulaGain{get; set;}
        Double ModificationDeltaMassLoss{get; set;}
        Double ModificationDeltaMassGain{get; set;}
        Boolean UseModificationSpecificity{get; set;}
        String ModificationSpecificity{get; set;}
        /// <summary>
        /// Int32 here, whereas IModification.MaxModLimit is Int64.
        /// </summary>
        Int32 MaxModLimit { get; set; }
        Boolean Equals(IOligoModification other, Boolean ignoreType = false);
    }
    
    public interface IOligoModificationProfile : IModificationProfileBase
    {
        String ModificationProfileName { get; set; }
        /// <summary>
        /// Type is separate from the ModificationProfileType inherited from the base.
        /// </summary>
        E_ITEMTYPE Type { get; set; }
        Boolean Equals(IOligoModificationProfile other, Boolean ignoreType = false);
    }
}
