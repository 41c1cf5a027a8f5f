using System;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Grows, shrinks and moves ranges inside the grid's parallel arrays.</summary>
	public static class iGArrayManager {
		/// <summary>
		/// Opens count new elements at index in an array whose first usedCount elements are in use.
		/// The array is reallocated (to at least double) when it is too small; with exactSize it gets
		/// exactly usedCount + count elements.
		/// </summary>
		public static Array ExtendArray(Array array, Type elementType, int index, int count, int usedCount, bool exactSize) {
			int length = array == null ? 0 : array.Length;
			Array result = array;
			if (array == null || usedCount + count > length || exactSize && usedCount + count != length) {
				int newLength = exactSize ? usedCount + count : Math.Max(usedCount + count, 2 * length);
				result = Array.CreateInstance(elementType, newLength);
				if (array != null)
					Array.Copy(array, 0, result, 0, Math.Min(index, length));
			}
			if (array != null && usedCount > index)
				Array.Copy(array, index, result, index + count, usedCount - index);
			Array.Clear(result, index, count);
			return result;
		}

		/// <summary>Removes count elements at index; with exactSize the array is reallocated to its new length.</summary>
		public static Array ShortenArray(Array array, Type elementType, int index, int count, int usedCount, bool exactSize) {
			Array result = array;
			if (exactSize) {
				result = Array.CreateInstance(elementType, usedCount - count);
				Array.Copy(array, 0, result, 0, index);
			}
			Array.Copy(array, index + count, result, index, usedCount - index - count);
			if (!exactSize)
				Array.Clear(result, usedCount - count, count);
			return result;
		}

		/// <summary>Moves count elements from srcIndex so that they start at dstIndex, shifting the ones between.</summary>
		public static void MoveElement(Array array, int srcIndex, int dstIndex, int count) {
			if (srcIndex == dstIndex || count <= 0) return;
			Array moved = Array.CreateInstance(array.GetType().GetElementType(), count);
			Array.Copy(array, srcIndex, moved, 0, count);
			if (dstIndex < srcIndex)
				Array.Copy(array, dstIndex, array, dstIndex + count, srcIndex - dstIndex);
			else
				Array.Copy(array, srcIndex + count, array, srcIndex, dstIndex - srcIndex);
			Array.Copy(moved, 0, array, dstIndex, count);
		}
	}
}
