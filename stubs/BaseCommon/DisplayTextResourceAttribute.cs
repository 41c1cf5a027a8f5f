// Stands in for the data-system base attribute that names the resource key of a member's display text.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DisplayTextResourceAttribute : Attribute
    {
        private readonly string m_resourceKey;

        public DisplayTextResourceAttribute(string resourceKey)
        {
            m_resourceKey = resourceKey;
        }

        public string ResourceKey
        {
            get { return m_resourceKey; }
        }
    }
}
