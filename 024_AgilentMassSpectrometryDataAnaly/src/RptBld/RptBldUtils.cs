using System;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
    /// <summary>
    /// Provides generic services like globally unique entity ids
    /// </summary>
    internal static class RptBldUtils
    {
        /// <summary>
        /// Globally unique ID
        /// </summary>
        static private int m_lastEntityID = 0;
        static public int NewEntityID
        {
            get
            {
                // The pre-increment makes 1 the first ID. At Int32.MaxValue it throws instead of
                // wrapping to a negative ID.
                if (m_lastEntityID == Int32.MaxValue)
                {
                    throw new Exception(@"RptBldUtils: ID overflow");
                }
                return ++m_lastEntityID;
            }
        }
    }   // end of class
}   // end of namespace
