// Namespaces the analysis files import whose types live elsewhere (IProgress and StorageCulture in
// BrilaTro and BrilaTro.Utils); they stay empty.
namespace BrilaTro.Base { }
namespace DataObjects { }
