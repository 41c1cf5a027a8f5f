// Namespaces the dialog files import whose types live elsewhere (AppendLibrary in BrilaTro,
// LibraryPathService and the library types in AppSettingsCore and BrilaTro); they stay empty.
namespace Analyzer.Utils { }
namespace AppSettingsCore.MsLibraryData { }
namespace AppSettingsCore.Services { }
