namespace EvteRio.Windows.iGridLib {
	/// <summary>A row's storage place together with the grid row index it had before a sort.</summary>
	public struct iGRowNavigatorMapItem {
		public iGRowNavigator Navigator;
		public int InitialRowIndex;

		public static iGRowNavigatorMapItem[] FromRowNavigatorArray(iGRowNavigator[] rowsMap, int rowIndex, int rowCount) {
			iGRowNavigatorMapItem[] map = new iGRowNavigatorMapItem[rowCount];
			for (int i = 0; i < rowCount; i++) {
				map[i].Navigator = rowsMap[rowIndex + i];
				map[i].InitialRowIndex = rowIndex + i;
			}
			return map;
		}

		public static void SetRowNavigatorArray(iGRowNavigatorMapItem[] map, iGRowNavigator[] rowsMap, int rowIndex) {
			for (int i = 0; i < map.Length; i++)
				rowsMap[rowIndex + i] = map[i].Navigator;
		}
	}
}
