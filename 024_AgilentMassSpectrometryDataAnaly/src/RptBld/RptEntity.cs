namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
    /// <summary>
    /// Views are systyms of .Net binded to an object.
    /// This class represents an item that can be displayed by one or more views.
    /// An entity identifies the data item and the view on it. So, several views can refer
    /// to the same entity.
    /// </summary>
    public class RptEntity : IRptEntity
    {
        /// <summary>
        /// Data Item this entity is based on
        /// </summary>
        protected IDataItem m_dataItem;
        /// <summary>
        /// textual identitiy of the view
        /// </summary>
        private string m_description;
        /// <summary>
        /// numeric identity of the view
        /// </summary>
        private int m_entityID;
        /// <summary>
        /// the type of view
        /// </summary>
        private RptEntityType m_entityType;
        /// <summary>
        /// flag: is this a compound chromatogram
        /// </summary>
        private bool m_isCpdSource;
        /// <summary>
        /// reference to the component of this entity
        /// </summary>
        private int? m_sampleEntityID;
        /// <summary>
        /// Each new entity takes the next ID from RptBldUtils.NewEntityID. Every other field starts
        /// null, false or Unassigned.
        /// </summary>
        public RptEntity()
        {
            m_dataItem = null;
            m_description = null;
            m_entityID = RptBldUtils.NewEntityID;
            m_entityType = RptEntityType.Unassigned;
            m_isCpdSource = false;
            m_sampleEntityID = null;
        }
        /// <summary>
        /// Every field is copied, including the entity ID, so a copy and its source share the same
        /// ID. The data item is shared by reference, not cloned.
        /// </summary>
        public RptEntity(RptEntity src)
        {
            m_dataItem = src.m_dataItem;
            m_description = src.m_description;
            m_entityID = src.m_entityID;
            m_entityType = src.m_entityType;
            m_isCpdSource = src.m_isCpdSource;
            m_sampleEntityID = src.m_sampleEntityID;
        }
        /// <summary>
        /// Derived entity types override this so that IRptEntity.Clone returns a copy of the most
        /// derived type. A subclass that does not override it clones as a plain RptEntity.
        /// </summary>
        protected virtual IRptEntity VClone()
        {
            return new RptEntity(this);
        }

        #region "interface"

        /// <summary>
        /// Members are implemented explicitly, so they are reachable only through an IRptEntity
        /// reference.
        /// </summary>
        IRptEntity IRptEntity.Clone()
        {
           return VClone();
        }
        IDataItem IRptEntity.DataItem
        {
            get
            {
                return m_dataItem;
            }
            set
            {
                m_dataItem = value;
            }
        }
        string IRptEntity.Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }
        int IRptEntity.EntityID
        {
            get
            {
                return m_entityID;
            }
            // Setting the ID here bypasses RptBldUtils, so keeping it unique is up to the caller.
            set
            {
                m_entityID = value;
            }
        }
        int IRptEntity.DataItemID
        {
            get
            {
                if (m_dataItem != null)
                {
                    return m_dataItem.ItemID;
                }
                // -1 is returned when no data item is assigned.
                return -1;
            }
        }
        RptEntityType IRptEntity.EntityType
        {
            get
            {
                return m_entityType;
            }
            set
            {
                m_entityType = value;
            }
        }
        bool IRptEntity.IsCpdSource
        {
            get
            {
                return m_isCpdSource;
            }
            set
            {
                m_isCpdSource = value;
            }
        }
        int? IRptEntity.SampleEntityID
        {
            get
            {
                return m_sampleEntityID;
            }
            set
            {
                m_sampleEntityID = value;
            }
        }
        #endregion
    } // end of class
} // end of namespace
