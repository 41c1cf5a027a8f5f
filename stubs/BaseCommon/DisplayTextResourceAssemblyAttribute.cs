// Stands in for the data-system base attribute that names the resource table (base name) holding a type's display texts.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DisplayTextResourceAssemblyAttribute : Attribute
    {
        private readonly string m_resourceBaseName;

        public DisplayTextResourceAssemblyAttribute(string resourceBaseName)
        {
            m_resourceBaseName = resourceBaseName;
        }

        public string ResourceBaseName
        {
            get { return m_resourceBaseName; }
        }
    }
}
