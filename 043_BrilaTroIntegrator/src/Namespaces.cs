// The namespaces the integrator's files import from the C sources they were ported from; their
// types were folded into the Integrator class, so the namespaces stay empty.
namespace BrilaTro.DataTypes
{
    /// <summary>The accessor functions of the port live in Integrator itself.</summary>
    public static class DataFacadeKt
    {
    }
}
namespace BrilaTroDataTypes { }
namespace BrilaTro.Types { }
namespace BrilaTro.TimedData { }
namespace BrilaTro.Globals { }
namespace BrilaTro.Baseline { }
namespace DataTypes.ActionRecord { }
namespace DataTypes.BaselineRecord { }
namespace DataTypes.TimedEventRecord { }
namespace DataTypes.AdaptationDataRecord { }
namespace DataTypes.NonPeakRecord { }
