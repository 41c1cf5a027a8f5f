// Stands in for the Quant main application's UI state contract (UIScriptIF): the members the Quant UI dialogs read.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    public interface IUIState
    {
        /// <summary>True while the method (not the batch) is being edited.</summary>
        bool EditingMethod { get; }

        /// <summary>The instrument type of the open batch or method.</summary>
        InstrumentType InstrumentType { get; }

        /// <summary>The column number formats of the Quant UI.</summary>
        Configuration.NumberFormats NumericFormat { get; }
    }
}
