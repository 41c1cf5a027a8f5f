// Namespaces the plot files import whose types live elsewhere (Analyzer in BrilaTro.Analyzer's
// namespace BrilaTro, the batch types in BrilaTro, AppSettings as BrilaTro.AppSettings); they stay empty.
namespace Analyzer { }
namespace BatchData { }
namespace DataObjects { }
namespace DataTypes { }
namespace DataTypes.Library { }
namespace Grid { }
namespace QuantitationEngine.Data { }
namespace Quantitation.Enumerations { }
namespace AppSettings { }
namespace BrilaTro.Properties { }
