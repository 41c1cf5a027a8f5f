using System;
using System.Data;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Raised by FillWithData after a row is filled: the grid row and its data row or reader.</summary>
	public class iGFillWithDataRowAddedEventArgs : EventArgs {
		public iGFillWithDataRowAddedEventArgs(int rowIndex, DataRow dataRow, IDataReader dataReader) { RowIndex = rowIndex; DataRow = dataRow; DataReader = dataReader; }
		public int RowIndex { get; }
		public DataRow DataRow { get; }
		public IDataReader DataReader { get; }
	}
}
