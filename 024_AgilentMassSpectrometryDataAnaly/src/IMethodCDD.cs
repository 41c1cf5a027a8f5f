/*
 * Holds a method's protein modifications and profiles, its oligo modifications, profiles and
 * building blocks, and the sequence type; the UpdateMethodDD overloads change these from name
 * lists, building blocks or an update action with extra info.
 */
using System;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.CyvaVik.Framework.Common;
using Agilent.MassSpectrometry.XmlHandling;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMethodCDD : ICloneable
    {
        List<IModification> AllMethodModifications { get; set; }
        List<IModificationProfile> AllMethodProfiles { get; set; }
        List<IOligoModification> AllMethodOligoModifications { get; set; }
        List<IOligoModificationProfile> AllMethodOligoModificationProfiles { get; set; }
        List<IBuildingBlock> AllMethodOligoBuildingBlocks { get; set; }
        E_SEQUENCE_TYPE SequenceType { get; set; }
        void UpdateMethodDDForProteins(List<String> methodModifications, List<string> modProfiles);
        /// <summary>
        /// additionalInfo is an untyped Object passed with the action.
        /// </summary>
        void UpdateMethodDDForProteins(CDDUpdateAction updateAction, Object additionalInfo);
        void UpdateMethodDDForOligos(List<string> methodModifications, List<string> modProfiles);
        void UpdateMethodDDForOligos(List<IBuildingBlock> buildingBlocks);
        void UpdateMethodDDForOligos(CDDUpdateAction updateAction, Object additionalInfo);
        /// <summary>
        /// Typed Equals beside Object.Equals.
        /// </summary>
        bool Equals(IMethodCDD other);
    }
}
