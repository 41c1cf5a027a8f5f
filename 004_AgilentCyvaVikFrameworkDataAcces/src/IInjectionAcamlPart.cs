namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.IO;

    /// <summary>
    /// Holds a part of ACAML, which have to be stored as an own ACAML file.
    /// </summary>
    public interface IInjectionAcamlPart : IInjectionAcamlReference
    {
        /// <summary>
        /// Gets stream containing up-to-date ACAML of M_INJECTION.
        /// </summary>
        Stream InjectionAcamlStream { get; }

        /// <summary>
        /// Used after saving to mark ACAML as actual version.
        /// </summary>
        void SetSaved();
    }
}
