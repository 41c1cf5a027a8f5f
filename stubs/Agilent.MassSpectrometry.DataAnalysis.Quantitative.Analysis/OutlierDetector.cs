// Stands in for the Quant analysis engine's outlier detector: one per data set; turning automatic outlier updates
// on or off changes nothing here (the outlier checks themselves are engine work that is not here).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
    using System;
    using System.Runtime.CompilerServices;

    public class OutlierDetector
    {
        private static readonly ConditionalWeakTable<QuantitationDataSet, OutlierDetector> s_instances = new ConditionalWeakTable<QuantitationDataSet, OutlierDetector>();

        public static OutlierDetector GetInstance(QuantitationDataSet dataSet)
        {
            return s_instances.GetValue(dataSet, ds => new OutlierDetector());
        }

        public void EnableAutoUpdates()
        {
        }

        public void DisableAutoUpdates()
        {
        }

        public void AutoUpdateCCTime()
        {
        }
    }
}
