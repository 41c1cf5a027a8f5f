using System;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityIonID is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityIonID : IRptEntity
    {
        Nullable<int> IonSpeciesID { get; set; }

        ICombineIsotope CombinedIsotopeRes { get; set; }
    }
#endif

    /// <summary>
    /// Ion identification entity linking an ion species ID to its combined isotope result.
    /// </summary>
    public class RptEntityIonID : RptEntity, IRptEntityIonID
    {
        private Nullable<int> m_ionSpeciesId;
        private ICombineIsotope m_combinedIsotope;

        public RptEntityIonID()
        {
            m_ionSpeciesId = null;
            m_combinedIsotope = null;
        }

        /// <summary>
        /// The isotope result is shared here, unlike RptEntitySpecPeak, which clones its isotope
        /// details.
        /// </summary>
        public RptEntityIonID(RptEntityIonID src): base(src)
        {
            m_ionSpeciesId = src.m_ionSpeciesId;
            m_combinedIsotope = src.m_combinedIsotope;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityIonID(this);
        }

        Nullable<int> IRptEntityIonID.IonSpeciesID { get => m_ionSpeciesId; set => m_ionSpeciesId = value; }

        ICombineIsotope IRptEntityIonID.CombinedIsotopeRes { get => m_combinedIsotope; set => m_combinedIsotope = value; }
    }

#if false // IRptEntityIonSpeciesID is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityIonSpeciesID : IRptEntity
    {
        Nullable<int> CombinedID { get; set; }

        ISpecies IonSpeciesPlus { get; set; }
    }
#endif

    /// <summary>
    /// Ion species identification entity carrying the combined ID and the species object.
    /// </summary>
    public class RptEntityIonSpeciesID : RptEntity, IRptEntityIonSpeciesID
    {
        private Nullable<int> m_combinedId;
        private ISpecies m_ionSpeciesPlus;

        public RptEntityIonSpeciesID()
        {
            m_combinedId = null;
            m_ionSpeciesPlus = null;
        }

        /// <summary>
        /// The species object is shared with the source, not cloned.
        /// </summary>
        public RptEntityIonSpeciesID(RptEntityIonSpeciesID src): base(src)
        {
            m_combinedId = src.m_combinedId;
            m_ionSpeciesPlus = src.m_ionSpeciesPlus;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntityIonSpeciesID(this);
        }

        Nullable<int> IRptEntityIonSpeciesID.CombinedID { get => m_combinedId; set => m_combinedId = value; }

        ISpecies IRptEntityIonSpeciesID.IonSpeciesPlus { get => m_ionSpeciesPlus; set => m_ionSpeciesPlus = value; }
    }
}
