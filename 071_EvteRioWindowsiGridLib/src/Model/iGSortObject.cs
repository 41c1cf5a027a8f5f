using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>One column of a sort or group: its column and order.</summary>
	public class iGSortItem {
		private readonly iGSortObject fOwner;
		internal iGSortItem(iGSortObject owner, int colIndex) { fOwner = owner; fColIndex = colIndex; }
		internal int fColIndex;
		public int ColIndex { get { return fColIndex - 1; } }
		public iGSortOrder SortOrder { get { return fOwner.fParams[fColIndex].SortOrder; } set { fOwner.fParams[fColIndex].SortOrder = value; } }
		public iGSortType SortType { get { return fOwner.fParams[fColIndex].SortType; } set { fOwner.fParams[fColIndex].SortType = value; } }
	}

	/// <summary>
	/// The columns an iGrid is sorted (SortObject) or grouped (GroupObject) by, in priority order.
	/// fParams holds, per column index, its place in that order (-1: not in it), its order and the
	/// sort type taken from the column.
	/// </summary>
	public class iGSortObject {
		private readonly iGrid fGrid;
		private readonly List<int> fCols = new List<int>();
		public iGSortParam[] fParams;

		public iGSortObject(int colCount, iGrid grid, bool isGroupObject) {
			fGrid = grid;
			fParams = new iGSortParam[colCount];
			for (int i = 0; i < colCount; i++) fParams[i] = new iGSortParam();
		}

		/// <summary>The number of columns in the sort; a smaller value removes the last ones.</summary>
		public int Count {
			get { return fCols.Count; }
			set { while (fCols.Count > value) RemoveAt(fCols.Count - 1); }
		}

		public iGSortItem this[int index] { get { return new iGSortItem(this, fCols[index]); } }

		/// <summary>Adds the column (public index) to the sort.</summary>
		public iGSortItem Add(int colIndex, iGSortOrder order) { return InsertInternal(fCols.Count, colIndex + 1, order); }
		internal iGSortItem AddInternal(int colIndex, iGSortOrder order) { return InsertInternal(fCols.Count, colIndex, order); }
		public iGSortItem Add(string colKey, iGSortOrder order) { return AddInternal(fGrid.ColIndexFromKeyChecked(colKey), order); }
		public iGSortItem Add(string colKey) { return Add(colKey, iGSortOrder.Ascending); }

		internal iGSortItem InsertInternal(int index, int colIndex, iGSortOrder order) {
			if (IndexOfInternal(colIndex) >= 0) throw new ArgumentException("The column is already in the sort.");
			fCols.Insert(index, colIndex);
			iGSortType type = fGrid.fColDatas[colIndex].SortType;
			fParams[colIndex].SortType = type == iGSortType.None ? iGSortType.ByText : type;
			fParams[colIndex].SortOrder = order == iGSortOrder.None ? iGSortOrder.Ascending : order;
			Renumber();
			return this[index];
		}

		public int IndexOf(int colIndex) { return fCols.IndexOf(colIndex + 1); }
		public int IndexOf(string colKey) { return IndexOfInternal(fGrid.ColIndexFromKey(colKey)); }
		internal int IndexOfInternal(int colIndex) { return fCols.IndexOf(colIndex); }

		public void RemoveAt(int index) {
			int colIndex = fCols[index];
			fCols.RemoveAt(index);
			fParams[colIndex] = new iGSortParam();
			Renumber();
		}

		public void Clear() { while (fCols.Count > 0) RemoveAt(fCols.Count - 1); }

		private void Renumber() { for (int i = 0; i < fCols.Count; i++) fParams[fCols[i]].SortIndex = i; }

		public int GetColIndexFromSortIndex(int sortIndex) { return fCols[sortIndex]; }

		/// <summary>The order at sortIndex; None removes that column.</summary>
		public void SetSortOrder(int sortIndex, iGSortOrder order) {
			if (order == iGSortOrder.None) RemoveAt(sortIndex);
			else fParams[fCols[sortIndex]].SortOrder = order;
		}

		/// <summary>Moves the column colIndex to place index (at the end when index is past it).</summary>
		public void MoveGroupCol(int colIndex, int index) {
			iGSortOrder order = fParams[colIndex].SortOrder;
			int old = IndexOfInternal(colIndex);
			if (old >= 0) { fCols.RemoveAt(old); if (old < index) index--; }
			fCols.Insert(Math.Min(Math.Max(index, 0), fCols.Count), colIndex);
			fParams[colIndex].SortOrder = order == iGSortOrder.None ? iGSortOrder.Ascending : order;
			if (fParams[colIndex].SortType == iGSortType.None) fParams[colIndex].SortType = fGrid.fColDatas[colIndex].SortType == iGSortType.None ? iGSortType.ByText : fGrid.fColDatas[colIndex].SortType;
			Renumber();
		}

		/// <summary>Puts the visible columns colCount from colOrder at place index, in their display order.</summary>
		public void InsertVisibleCols(int index, int colOrder, int colCount) {
			for (int i = 0; i < colCount; i++) {
				int colIndex = fGrid.GetColIndex(colOrder + i);
				if (fGrid.fColDatas[colIndex].Visible) MoveGroupCol(colIndex, index++);
			}
		}

		public void CopyPropertiesTo(iGSortObject other) {
			other.fCols.Clear();
			other.fCols.AddRange(fCols);
			other.fParams = new iGSortParam[fParams.Length];
			for (int i = 0; i < fParams.Length; i++) other.fParams[i] = new iGSortParam { SortIndex = fParams[i].SortIndex, SortOrder = fParams[i].SortOrder, SortType = fParams[i].SortType };
		}

		public void OnGridAddColRange(int colBeforeIndex, int count) {
			List<iGSortParam> p = new List<iGSortParam>(fParams);
			for (int i = 0; i < count; i++) p.Insert(colBeforeIndex, new iGSortParam());
			fParams = p.ToArray();
			for (int i = 0; i < fCols.Count; i++) if (fCols[i] >= colBeforeIndex) fCols[i] += count;
		}

		public void OnGridRemoveColRange(int colIndex, int count) {
			fCols.RemoveAll(c => c >= colIndex && c < colIndex + count);
			for (int i = 0; i < fCols.Count; i++) if (fCols[i] >= colIndex + count) fCols[i] -= count;
			List<iGSortParam> p = new List<iGSortParam>(fParams);
			p.RemoveRange(colIndex, count);
			fParams = p.ToArray();
			Renumber();
		}

		/// <summary>The sort columns as the sort engine reads them.</summary>
		public static iGSortData[] GetData(iGSortObject sortObject) {
			if (sortObject == null) return new iGSortData[0];
			iGSortData[] data = new iGSortData[sortObject.fCols.Count];
			for (int i = 0; i < data.Length; i++) {
				int c = sortObject.fCols[i];
				data[i] = new iGSortData { ColIndex = c, Order = sortObject.fParams[c].SortOrder, Type = sortObject.fParams[c].SortType };
			}
			return data;
		}

		/// <summary>
		/// The group columns (groupData) and the full sort (sortData): the group columns first, then
		/// the sort columns that are not grouped.
		/// </summary>
		public static void GetData(iGSortObject groupObject, iGSortObject sortObject, bool includeSort, bool isGrouping, bool includeGroups, out iGSortData[] sortData, out iGSortData[] groupData) {
			groupData = GetData(groupObject);
			List<iGSortData> all = new List<iGSortData>(groupData);
			if (includeSort)
				foreach (iGSortData d in GetData(sortObject))
					if (all.FindIndex(x => x.ColIndex == d.ColIndex) < 0) all.Add(d);
			sortData = all.ToArray();
		}
	}
}
