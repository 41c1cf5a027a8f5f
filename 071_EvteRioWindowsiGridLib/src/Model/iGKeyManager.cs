using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGKeyManager {
		public iGKeyManager(int p0) { }
		internal void AfterItemIndexesChanged(int srcIndex, int count, int dstIndex) { throw new NotImplementedException(); }
		internal static bool IsKeySpecified(string key) { throw new NotImplementedException(); }
		internal void SetItemKey(int rowIndex, string key, object key2, int rowCount) { throw new NotImplementedException(); }
		internal Int32 GetItemIndexFromKey(string key) { throw new NotImplementedException(); }
		internal static bool IsKeySpecified(object key) { throw new NotImplementedException(); }
		internal int GetItemIndexFromKey(object key) { throw new NotImplementedException(); }
		internal void BeforeAddItems(int rowBefore, int count) { throw new NotImplementedException(); }
		internal void SetItemKey(int countToAdd2, object key, object p2, int rowCount) { throw new NotImplementedException(); }
		internal void BeforeRemoveItems(int rowIndex, int count) { throw new NotImplementedException(); }
		internal void Clear() { throw new NotImplementedException(); }
		internal bool SomeKeysDefined() { throw new NotImplementedException(); }
		internal void SetItemIndexForKey(int i, string key) { throw new NotImplementedException(); }
	}
}
