using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Specifices a modification as a chemical formula and number of that modification.
    /// </summary>
    public interface IMolModification
    {
        /// <summary>
        /// Formula of the modification.
        /// </summary>
        IMolModificationUnit ModificationUnit { get; }
        /// <summary>
        /// How many times is this formula added to the base species.
        /// </summary>
        int Count { get; }
    }

    /// <summary>
    /// contains a modification formula (eg ATP or Br) and a count. H- might be a -1 modi, for example
    /// </summary>
    public interface IMolModificationUnit
    {
        /// <summary>
        /// Formula oif the Unit. 
        /// </summary>
        string Formula { get; }
        /// <summary>
        /// Charge Number of the Unit. 
        /// </summary>
        short Z { get; }
    }


    /// <summary>
    /// Specifices a molecular species that contains a base molecule (BaseCount), modifications each with a count, such as phosphorylation/nitration, and a charge state.
    /// </summary>
    public interface IMolModificationSpecies
    {
        /// <summary>
        /// Base molecule count. The count can be positive or negative to represent subtraction.
        /// </summary>
        int BaseCount { get; }
        /// <summary>
        /// Owned modification list. Each modification (e.g. H, NH4) may have a count associated to it.
        /// </summary>
        IList<IMolModification> Modifications { get; }

    }

}
