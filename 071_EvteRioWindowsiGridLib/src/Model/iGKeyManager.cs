using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// Maps the string keys of rows or columns to their indexes and keeps the map right when items
	/// are added, removed or moved. A null or empty key is no key; keys are unique.
	/// </summary>
	public class iGKeyManager {
		private readonly Dictionary<string, int> fIndexes = new Dictionary<string, int>();

		public iGKeyManager(int capacity) { }

		public static bool IsKeySpecified(string key) { return !string.IsNullOrEmpty(key); }
		public static bool IsKeySpecified(object key) { return IsKeySpecified(key as string); }

		public bool SomeKeysDefined() { return fIndexes.Count > 0; }
		public void Clear() { fIndexes.Clear(); }

		public int GetItemIndexFromKey(string key) {
			int index;
			return key != null && fIndexes.TryGetValue(key, out index) ? index : -1;
		}

		/// <summary>Gives the item at index the key newKey instead of oldKey; a key another item has throws.</summary>
		public void SetItemKey(int index, string newKey, string oldKey, int itemCount) {
			if (newKey == oldKey && (!IsKeySpecified(newKey) || GetItemIndexFromKey(newKey) == index))
				return;
			if (IsKeySpecified(newKey)) {
				int other = GetItemIndexFromKey(newKey);
				if (other != -1 && other != index)
					throw new ArgumentException(string.Format("The key '{0}' is already used.", newKey));
			}
			if (IsKeySpecified(oldKey) && GetItemIndexFromKey(oldKey) == index)
				fIndexes.Remove(oldKey);
			if (IsKeySpecified(newKey))
				fIndexes[newKey] = index;
		}
		public void SetItemKey(int index, object newKey, object oldKey, int itemCount) { SetItemKey(index, newKey as string, oldKey as string, itemCount); }

		public void SetItemIndexForKey(int index, string key) { fIndexes[key] = index; }

		private void Shift(Func<int, int> newIndex) {
			foreach (string key in new List<string>(fIndexes.Keys)) {
				int i = newIndex(fIndexes[key]);
				if (i < 0) fIndexes.Remove(key); else fIndexes[key] = i;
			}
		}

		public void BeforeAddItems(int indexBefore, int count) { Shift(i => i >= indexBefore ? i + count : i); }

		public void BeforeRemoveItems(int index, int count) { Shift(i => i < index ? i : i < index + count ? -1 : i - count); }

		/// <summary>count items moved from srcIndex so that they start at dstIndex.</summary>
		public void AfterItemIndexesChanged(int srcIndex, int count, int dstIndex) {
			Shift(i => {
				if (i >= srcIndex && i < srcIndex + count) return dstIndex + (i - srcIndex);
				if (dstIndex < srcIndex && i >= dstIndex && i < srcIndex) return i + count;
				if (dstIndex > srcIndex && i >= srcIndex + count && i < dstIndex + count) return i - count;
				return i;
			});
		}
	}
}
