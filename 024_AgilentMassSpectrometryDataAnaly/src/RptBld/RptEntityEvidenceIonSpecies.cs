namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
    /// <summary>
    /// Entity to identify a view on a chromatogram that represents a project of a formula onto
    /// the chromatogram.  
    /// </summary>
    public class RptEntityEvidenceIonSpecies : RptEntity, IRptEntityEvidenceIonSpecies
    {
        /// <summary>
        /// Id (of IRptEvidenceIonDiagram)
        /// </summary>
        private int? m_cpdId;
        /// <summary>
        /// Arbitrary ordering of species of evdence of compound
        /// </summary>
        private int? m_abundanceOrder;
        /// <summary>
        /// Ordering of ion species by m/z
        /// </summary>
        private int? m_mzOrder;
        /// <summary>
        /// Order by score of ion species
        /// </summary>
        private int? m_scoreOrder;
        /// <summary>
        /// Ordering of sort by prodIon name
        /// </summary>
        private int? m_prodIonOrder;
        /// <summary>
        /// Chemical species asociated with this evidence of a compound
        /// </summary>
        private ISpecies m_iSpecies;
        /// <summary>
        /// The base constructor runs first and assigns a new entity ID. All ordering values and the
        /// species start null.
        /// </summary>
        public RptEntityEvidenceIonSpecies()
        {
            m_mzOrder = null;
            m_scoreOrder = null;
            m_abundanceOrder = null;
            m_iSpecies = null;
            m_prodIonOrder = null;
        }
        /// <summary>
        /// The base copy constructor copies the common fields, including the entity ID. The species
        /// is shared by reference, not cloned.
        /// </summary>
        public RptEntityEvidenceIonSpecies(RptEntityEvidenceIonSpecies src)
            : base(src)
        {
            m_cpdId = src.m_cpdId;
            m_abundanceOrder = src.m_abundanceOrder;
            m_mzOrder = src.m_mzOrder;
            m_scoreOrder = src.m_scoreOrder;
            m_iSpecies = src.m_iSpecies;
            m_prodIonOrder = src.m_prodIonOrder;
        }
        /// <summary>
        /// This overrides RptEntity.VClone so that cloning through IRptEntity keeps this type and
        /// its ordering values.
        /// </summary>
        protected override IRptEntity VClone()
        {
            return new RptEntityEvidenceIonSpecies(this);
        }

        #region "interface"
        /// <summary>
        /// Members are implemented explicitly, so they are reachable only through an
        /// IRptEntityEvidenceIonSpecies reference.
        /// </summary>
        int? IRptEntityEvidenceIonSpecies.CpdID
        {
            get
            {
                return m_cpdId;
            }
            set
            {  m_cpdId = value; }
        }
        /// <summary>
        /// The four orderings are independent, and each stays null until set.
        /// </summary>
        int? IRptEntityEvidenceIonSpecies.AbundanceOrder
        {
            get
            {
                return m_abundanceOrder;
            }
            set
            {
                m_abundanceOrder = value;
            }
        }
        int? IRptEntityEvidenceIonSpecies.MzOrder
        {
            get
            {
                return m_mzOrder;
            }
            set
            {
                m_mzOrder = value;
            }
        }
        int? IRptEntityEvidenceIonSpecies.ProdIonNameOrder
        {
            get
            {
                return m_prodIonOrder;
            }
            set
            {
                m_prodIonOrder = value;
            }
        }
        int? IRptEntityEvidenceIonSpecies.ScoreOrder
        {
            get
            {
                return m_scoreOrder;
            }
            set
            {
                m_scoreOrder = value;
            }
        }
        ISpecies IRptEntityEvidenceIonSpecies.IonSpecies
        {
            get
            {
                return m_iSpecies;
            }
            set
            {
                m_iSpecies = value;
            }
        }
        #endregion
    } // end of class 
} // end of namespace
