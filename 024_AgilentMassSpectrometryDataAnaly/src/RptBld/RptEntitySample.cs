using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntitySample is declared in RptEnityTypes.cs; that fuller declaration is the one built
    public interface IRptEntitySample : IRptEntity
    {
        string CurrentAppMethodName { get; set; }
        string GlycanTag { get; set; }
    }
#endif

    /// <summary>
    /// Report entity for one sample; adds the current method name and a glycan tag to the base
    /// entity data.
    /// </summary>
    public class RptEntitySample : RptEntity, IRptEntitySample
    {
        private string m_currentMethod;
        private string m_glycanTag;

        public RptEntitySample()
        {
            m_currentMethod = null;
            m_glycanTag = null;
        }

        /// <summary>
        /// Copy constructor used by VClone; both strings are shared, which is harmless because
        /// strings are immutable.
        /// </summary>
        public RptEntitySample(RptEntitySample src)
            : base(src)
        {
            m_currentMethod = src.m_currentMethod;
            m_glycanTag = src.m_glycanTag;
        }

        protected override IRptEntity
        VClone()
        {
            return new RptEntitySample(this);
        }

        string IRptEntitySample.CurrentAppMethodName { get => m_currentMethod; set => m_currentMethod = value; }
        string IRptEntitySample.GlycanTag { get => m_glycanTag; set => m_glycanTag = value; }
    }
}
