/*
 * Declares a mutable peak record with get/set properties. The start, apex (retention) and end
 * points each carry a time, a height and a baseline value. Beside these sit the area, width,
 * symmetry and classification fields. GetCopy and Reset complete the contract.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces
{
    /// <summary>An integrated peak: its times, heights, baseline, area and type.</summary>
    public interface IPeak
    {
        IPeak GetCopy();
        void Reset();
        double Area { get; set; }
        IBaseline Base { get; set; }
        double EndBase { get; set; }
        double EndHeight { get; set; }
        double EndTime { get; set; }
        double RetentionBase { get; set; }
        double RetentionHeight { get; set; }
        double RetentionTime { get; set; }
        double StartBase { get; set; }
        double StartHeight { get; set; }
        double StartTime { get; set; }
        double Symmetrie { get; set; }
        double Width { get; set; }
        object Label { get; set; }
        bool MainPeak { get; set; }
        int BaseLineModel { get; set; }
        string Name { get; set; }
        string PeakCode { get; set; }
        int PeakFlags { get; set; }
        /// <summary>
        /// PeakType holds the separation kind; PeakFlags and PeakCode are separate int and string
        /// fields.
        /// </summary>
        PeakTypeEnum PeakType { get; set; }
        object Tag { get; set; }
    }
}
