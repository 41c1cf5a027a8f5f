// Stands in for the Quant application class: the schema version of the batch and method files it writes
// (equal to BatchAttributes.APP_SCHEMA_VERSION; a const, as CalibrationRecord uses it in a case label).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class QuantitativeAnalysisApp
    {
        public const int SchemaVersion = 65616;
    }
}
