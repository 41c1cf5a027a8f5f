// Namespaces that files of this folder name in using directives. Their assemblies are not part of this
// build and nothing in this folder uses a type from them, so they are declared here to let the directives bind.
namespace Agilent.MassSpectrometry.DataAnalysis.CommonAlgorithm { }
namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess.SharedUtils { }
namespace Agilent.MassSpectrometry.UnitManagement { }
namespace Agilent.MassSpectrometry.DataAnalysis.Database { }
namespace Agilent.MassSpectrometry.DataAnalysis.Utilities { }
namespace Agilent.MassSpectrometry.DataAnalysis.Ifx { }
namespace Agilent.MassSpectrometry.DataAnalysis.RawData { }
namespace Agilent.MassSpectrometry.DataAnalysis.DA { }
namespace Agilent.MassSpectrometry.DataAnalysis.Configuration { }
