using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// Column configuration.
    /// </summary>
    public class ColumnConfig
    {
        #region Fields

        private string m_name;
        private bool m_hidden;
        private string m_caption;

        #endregion

        #region Constructor, Destructor & Dispose

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Column name.</param>
        public ColumnConfig(string name)
        {
            m_name = name;
        }

        ~ColumnConfig()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the column name.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the column is hidden.
        /// </summary>
        public bool Hidden
        {
            // Read-only; it changes only through SetDefault or CopyFrom.
            get
            {
                return m_hidden;
            }
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get
            {
                return m_caption;
            }

            set
            {
                m_caption = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies from another instance.
        /// </summary>
        public void CopyFrom(ColumnConfig config)
        {
            // The name is not copied; the target keeps the name it was constructed with.
            m_hidden = config.m_hidden;
            m_caption = config.m_caption;
        }

        public void SetDefault(string sectionName, string bandName, InstrumentType instrumentType)
        {
            // The hidden state is looked up by band and column name alone, while the caption
            // lookup also takes the section name.
            m_hidden = GridConfiguration.IsColumnHidden(bandName, m_name, instrumentType);
            m_caption = GridConfiguration.GetColumnCaption(sectionName, bandName, m_name, instrumentType);
        }

        #endregion
    }
}
