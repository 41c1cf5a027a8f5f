namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// How FillWithData fills the grid: which data rows (all by default), whether the
	/// current columns are kept, the key/level columns and whether rows are appended.
	/// </summary>
	public class iGFillWithDataOptions {
		public int DataStartRow { get; set; }
		public int DataRowCount { get; set; } = int.MaxValue;
		public bool CloseDataReader { get; set; } = true;
		public bool UseCurColSet { get; set; }
		public string RowKeyCol { get; set; }
		public string RowLevelCol { get; set; }
		public bool AddRowKeyCol { get; set; }
		public bool AddRowLevelCol { get; set; }
		public bool AddTreeButtons { get; set; }
		public bool AppendRows { get; set; }
	}
}
