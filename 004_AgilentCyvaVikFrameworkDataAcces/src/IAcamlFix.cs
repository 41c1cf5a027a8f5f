/*
 * Contract for an ACAML correction, where NeedsFix tests whether it applies and Apply performs it,
 * both given a path helper.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    public interface IAcamlFix
    {
        int OrderNumber { get; }

        bool Apply(IPathHelper pathHelper, IACAML acaml);

        bool NeedsFix(IPathHelper pathHelper, IACAML acaml);
    }
}
