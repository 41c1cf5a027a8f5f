namespace MFE2005.Properties {
    /// <summary>
    /// Settings for code modules.
    /// </summary>
    public class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings m_Value;
        private static object m_SyncObject = new object();

        public static Settings Value
        {
            get
            {
                if( m_Value == null )
                {
                    System.Threading.Monitor.Enter( m_SyncObject );
                    try
                    {
                        if( m_Value == null )
                        {
                            m_Value = new Settings();
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit( m_SyncObject );
                    }
                }
                return m_Value;
            }
        }
    }
}
