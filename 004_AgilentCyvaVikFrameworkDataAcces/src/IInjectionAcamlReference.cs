namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;

    /// <summary>
    /// Pairs an injection file name with its meas data id. IInjectionAcamlPart extends this with
    /// the stream to save, and IAcamlWriter keys those parts by Guid.
    /// </summary>
    public interface IInjectionAcamlReference
    {
        /// <summary>
        /// Gets injection file name.
        /// </summary>
        string InjectionFileName { get; }

        /// <summary>
        /// Gets meas data id of the injection.
        /// </summary>
        Guid InjectionMeasDataId { get; }
    }
}
