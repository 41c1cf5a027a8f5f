/*
 * Contract for a rule applied to an ACAML with storage file access, returning a bool and exposing
 * messages, a throw-on-failure flag and an order number.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    public interface IAcamlBusinessRule
    {
        IEnumerable<string> Messages { get; }

        bool ThrowIfFailed { get; }

        int OrderNumber { get; }

        bool Apply(IStorageFileAccess storageFileAccess, IACAML acaml);
    }
}
