// Stands in for the Quant utilities' SetResourceCulture: while it lives, a resource class (its static Culture
// property) gives its texts in the given culture; Dispose gives the former culture back.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public sealed class SetResourceCulture : IDisposable
    {
        private readonly PropertyInfo m_culture;
        private readonly object m_previous;

        public SetResourceCulture(Type resourceType, CultureInfo culture)
        {
            m_culture = resourceType.GetProperty("Culture", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (m_culture != null)
            {
                m_previous = m_culture.GetValue(null, null);
                m_culture.SetValue(null, culture, null);
            }
        }

        public void Dispose()
        {
            if (m_culture != null)
                m_culture.SetValue(null, m_previous, null);
        }
    }

    /// <summary>The kind of chromatogram a method is made from (read by the method-from-chromatographic-data command).</summary>
    public enum PeakFilterType
    {
        TotalIonChromatogram,
        ExtractedIonChromatogram,
    }
}
