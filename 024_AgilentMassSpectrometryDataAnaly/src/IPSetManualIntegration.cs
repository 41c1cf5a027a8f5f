namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameters of a manually drawn peak: the two baseline points and whether baselines that cut the signal
    /// are rejected.
    /// </summary>
    public interface IPSetManualIntegration : IParameterSet
    {
        double Baseline1X { get; set; }

        double Baseline1Y { get; set; }

        double Baseline2X { get; set; }

        double Baseline2Y { get; set; }

        bool TestForBadBaselines { get; set; }
    }
}
