// Namespaces the batch files import but whose types live elsewhere (the TSV reader/writer and
// attributes in BrilaTro, the settings class BrilaTro.AppSettings); they stay empty.
namespace AppSettings { }
namespace BrilaTro.TextFile { }
namespace BrilaTro.Ms { }
namespace BrilaTro.Results { }
namespace BrilaTro.Resource { }
namespace DataTypes.Tsv.Attributes { }
namespace DataTypes.Tsv.FileReader { }
namespace DataTypes.Tsv.FileWriter { }
namespace DataTypes.DataProcessing.Batches { }
namespace DataTypes.Samples.Exceptions { }
