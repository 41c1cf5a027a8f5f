namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Rows a grid export writes: the grid exporters read All and SelectedCellRows, ExportFileDialog offers
	/// EntireGrid and Selected, the audit trail exports AllRows.
	/// </summary>
	public enum GridExportMode
	{
		All,
		SelectedCellRows,
		AllRows = All,
		EntireGrid = All,
		Selected = SelectedCellRows
	}
}
