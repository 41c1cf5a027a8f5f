/*
 * Models manual identification: each hit holds a compound name, formula, species, charge, database
 * ids, structure and score with a Best flag; the result holds the hits, its parameter set and
 * attribute definitions, returns the best hit, marks one as best by id and exports a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IManualIdHitPlus : ICloneable
    {
        long ID { get; set; }
        bool Best { get; set; }
        string CompoundName { get; set; }
        string MolecularFormula { get; set; }
        string IonSpecies { get; set; }
        Int32 ChargeState { get; set; }
        string Notes { get; set; }
        string Structure { get; set; }
        string CasId { get; set; }
        string KeggId { get; set; }
        string HmpId { get; set; }
        string LipidId { get; set; }
        string SwissProtId { get; set; }
        double Score { get; set; }
        string StructurePath { get; set; }
    }

    public interface IManualIdResultPlus : ICloneable
    {
        IPSetManualIDResult ManualIdPSet { get; }
        IList<IManualIdHitPlus> Hits { get; }
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        IManualIdHitPlus GetBest();
        DataSet GetDataSet();
        /// <summary>
        /// Takes a hit's ID value, not its position in Hits.
        /// </summary>
        void SetAsBest(long hitId);
    }
}
