// Stands in for the Quant main application's add-in contracts (UIScriptIF): the add-ins the main window loads
// and their manager, as the add-ins dialog lists and switches them.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    public interface IAddIn
    {
        /// <summary>The name the add-ins dialog lists.</summary>
        string DisplayName { get; }

        /// <summary>True while the add-in is switched on.</summary>
        bool Enabled { get; set; }
    }

    public interface IAddInManager
    {
        /// <summary>The IDs of the known add-ins.</summary>
        string[] GetIDs();

        /// <summary>The add-in of the ID, or null when there is none.</summary>
        IAddIn this[string id] { get; }
    }
}
