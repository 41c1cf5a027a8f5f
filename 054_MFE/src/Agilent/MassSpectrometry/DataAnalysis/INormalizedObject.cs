namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface INormalizedObject
    {       
        /// <summary>
        /// The original precursor or product
        /// </summary>
        ICorrelatableObject InputObject { get; }

        /// <summary>
        /// Mass after any update, which may differ from InputObject's mass.
        /// </summary>
        double Mass { get; } // updated mass
        /// <summary>
        /// Gives either the normalized or the raw intensity, as the flag selects.
        /// </summary>
        float GetIntensity(bool useNormalizedIntensity);
        float GetTime(bool useCorrectedTime);

    }

}
