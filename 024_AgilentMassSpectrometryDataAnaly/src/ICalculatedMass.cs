namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Calculated Mass interface
    /// </summary>
    public interface ICalculatedMass : IConvertibleValueContainer
    {
        /// <summary>
        /// Gets or sets the calculated m/z value.
        /// </summary>
        /// <value>The calculated m/z value.</value>
        double CalculatedMz { get; set; }

        /// <summary>
        /// Gets the difference.
        /// </summary>
        /// <value>The difference.</value>
        double Difference { get; }

        /// <summary>
        /// Gets or sets the mass defect.
        /// </summary>
        /// <value>The mass defect.</value>
        double MassDefect { get; set; }

        /// <summary>
        /// Gets or sets the exact mass value.
        /// </summary>
        /// <value>The exact mass value.</value>
        double MonoisotopicMz { get; set; }

        /// <summary>
        /// Gets or sets the reference m/z value.
        /// </summary>
        /// <value>The reference m/z value.</value>
        double ReferenceMz { get; set; }

        /// <summary>
        /// Gets the relative difference.
        /// </summary>
        /// <value>The relative difference.</value>
        double RelativeDifference { get; }

        /// <summary>
        /// Gets or sets the ion species.
        /// </summary>
        /// <value>The ion species.</value>
        string IonSpecies { get; set; }
    }
}
