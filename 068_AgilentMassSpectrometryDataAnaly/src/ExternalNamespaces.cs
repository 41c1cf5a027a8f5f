// Namespaces of the Quant main application that the dialogs import without using any of their types
// (an empty declaration lets the using directive compile).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIModel { }
namespace Agilent.MassHunter.Quantitative.Configuration { }
