using System;

using Agilent.MassSpectrometry.CoreLib.DataStructure;
using Agilent.MassSpectrometry.CoreLib.ResultsValue;

using Agilent.MassSpectrometry.DataAccessLib;
using Agilent.MassSpectrometry.DataAccessLib.Audit;
using Agilent.MassSpectrometry.GraphicControl;


namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
#if false // IRptEntityHistogram is declared in IRptEntity.cs; that fuller declaration is the one built
    public interface IRptEntityHistogram : IRptEntity
    {
        Nullable<Int32> SampleID { get; set; }

        string HistogramName { get; set; }
    }
#endif

    /// <summary>
    /// Histogram entity identified by sample ID and name.
    /// </summary>
    public class RptEntityHistogram : RptEntity, IRptEntityHistogram
    {
        private Nullable<Int32> m_sampleID;
        private string m_histogramName;

        /// <summary>
        /// No copy constructor or VClone override here, so cloning uses whatever RptEntity
        /// provides.
        /// </summary>
        public RptEntityHistogram()
        { }

        Nullable<int> IRptEntityHistogram.SampleID { get => m_sampleID; set => m_sampleID = value; }

        string IRptEntityHistogram.HistogramName { get => m_histogramName; set => m_histogramName = value; }
    }
}
