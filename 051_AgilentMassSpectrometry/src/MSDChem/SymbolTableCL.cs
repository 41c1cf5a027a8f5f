using System;
using System.Collections.Generic;
using System.Collections;

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// Dictionary (Symbol Table class to store identifiers used in command processor interactions, e.g. builtin functions, macros and variables)
	/// </summary>
	public class CSymbolTable : SortedDictionary<string, OBJ_BASECLASS> {

		/// <summary>
		/// string comparison delegate to determine of two strings are equal
		/// </summary>
		/// <param name="key">string #1 to compare</param>
		/// <param name="test">string #2 to compare</param>
		/// <returns>result of comparison</returns>
		public delegate short Compare(string key, string test);

		/// <summary>
		/// delegate to evaluate the object associated with a key in the symbol table
		/// </summary>
		/// <param name="key">Symbol associated with object to evaluate</param>
		/// <returns>Object associated with the symbol</returns>
		public delegate OBJ_BASECLASS Evaluate(string key);

		protected bool m_fGlobal;
		protected CommandProcessor m_cp;
		protected bool m_bOverrideDelete;

		// SymbolTable wise locking object
		private object oSymbolTableSynchronizedAccess = new object();

		// Taken first by Swap so that two table locks are never acquired in opposite orders
		private static readonly object oSwapSynchronizedAccess = new object();

		/// <summary>
		/// Keys compare ordinal and case-insensitive, so "Abc" and "ABC" name the same symbol and
		/// enumeration is sorted on that basis.
		/// </summary>
		public CSymbolTable(CommandProcessor cp, bool fGlobal): base(StringComparer.OrdinalIgnoreCase) {
			m_fGlobal = fGlobal;
			m_cp = cp;
			m_bOverrideDelete = false;
		}

		/// <summary>
		/// Add a new symbol bound to an object to the symbol table
		/// </summary>
		/// <param name="name">Symbol associated with object</param>
		/// <param name="value">OBJ_BASECLASS object the symbol is bound to</param>
		public virtual void AddEntry(string name, OBJ_BASECLASS value) {

			// The tag is reset on every object entering the table, including re-added ones.
			value.tagValue = 0;
			lock (oSymbolTableSynchronizedAccess) {
				// Replacing a name destroys the old object before the new one is stored; callers
				// must not keep using the replaced object.
				if (ContainsKey(name)) {
					OBJ_BASECLASS objReplace;
					objReplace = this[name];
					Remove(name);
					if (objReplace != value) {
						objReplace.OBJOP_DESTROY();
					}
				}

				this.Add(name, value);
			}

			// if global table, then call all monitors...
			if (m_fGlobal) {
				m_cp.NotifyVarMonitors(name, value);
			}
		}

		/// <summary>
		/// Clear a symbol from the symbol table
		/// </summary>
		/// <param name="name">symbol to clear</param>
		/// <returns>true if symbol was deleted</returns>
		public virtual bool DelEntry(string name) {
			bool fFound;
			lock (oSymbolTableSynchronizedAccess) {
				// The presence check and the removal take the lock separately, so the removal
				// looks the name up again.
				fFound = ContainsKey(name);
			}

			if (fFound) {
				lock (oSymbolTableSynchronizedAccess) {
					OBJ_BASECLASS objBaseclassToDelete;
					fFound = TryGetValue(name, out objBaseclassToDelete);
					if (fFound) {
						Remove(name);
						objBaseclassToDelete.OBJOP_DESTROY();
					}
				}
				if (fFound && m_fGlobal) {
					// A null value tells monitors that the variable was deleted.
					m_cp.NotifyVarMonitors(name, null);
				}
			}
			return fFound;
		}
		/// <summary>
		/// Find the object bound to a identifier
		/// </summary>
		/// <param name="name">symbol to look-up</param>
		/// <param name="value">object bound to symbol</param>
		/// <returns>true if symbol found in table, false otherwise</returns>
		public virtual bool Lookup(string name, out OBJ_BASECLASS value) {
			lock (oSymbolTableSynchronizedAccess) {
				return TryGetValue(name, out value);
			}
		}

		/// <summary>
		/// Swap the entries bound to some symbols
		/// </summary>
		/// <param name="key1">symbol to swap with symbol key2</param>
		/// <param name="symTable2">symbol table that contains symbol key2</param>
		/// <param name="key2">symbol to swap with symbol key1</param>
		public virtual void Swap(string key1, CSymbolTable symTable2, string key2) {
			// Both tables' locks are held, taken under a shared swap lock.
			lock (oSwapSynchronizedAccess)
			lock (oSymbolTableSynchronizedAccess)
			lock (symTable2.oSymbolTableSynchronizedAccess) {
				OBJ_BASECLASS objectPointerUsed1 = null;
				OBJ_BASECLASS objectPointerUsed2 = null;

				// A missing key leaves its pointer null, so swapping with an absent symbol moves
				// one entry and deletes nothing.
				if (ContainsKey(key1)) {
					Lookup(key1, out objectPointerUsed1);
					Remove(key1);
				}

				if (symTable2.ContainsKey(key2)) {
					symTable2.Lookup(key2, out objectPointerUsed2);
					symTable2.Remove(key2);
				}

				if (objectPointerUsed1 != null) {
					// Each object is stored under the partner's key in the other table.
					symTable2[key2] = objectPointerUsed1;
				}

				if (objectPointerUsed2 != null) {
					this[key1] = objectPointerUsed2;
				}

			}
		}

		/// <summary>
		/// Find the symbol to that is used to identify a particular object
		/// </summary>
		/// <param name="pCPObj">object we are finding the identifer (symbol) that resolves to this object</param>
		/// <param name="name">Symbol that is used to identify the object</param>
		public virtual void GetObjectName(OBJ_BASECLASS pCPObj, out string name) {
			lock (oSymbolTableSynchronizedAccess) {
				IDictionaryEnumerator denum = this.GetEnumerator();
				name = null;
				// The loop does not stop on a match, so with the same object bound to several
				// names the last one in sort order wins; no match leaves name null.
				while (denum.MoveNext()) {
					if ((OBJ_BASECLASS)denum.Value == pCPObj) {
						name = denum.Key.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Method event upcalled when an object is deleted from the symbol table
		/// </summary>
		/// <param name="symbol">the symbol that is being deleted</param>
		/// <param name="dummy">a dummy argument for consistency with other method signatures that are upcalled </param>
		protected virtual void ClientDelete(string symbol, ushort dummy) {
		}
		/// <summary>
		/// Method event upcalled when the object bound to a symbol is changed
		/// </summary>
		/// <param name="oldVal">previous object bound to the symbol</param>
		/// <param name="newVal">new object bound to the symbol</param>
		protected virtual void ClientReplace(OBJ_BASECLASS oldVal, OBJ_BASECLASS newVal) {
		}

		/// <summary>
		/// Dump a list of symbols in the symbol table
		/// </summary>
		/// <returns>List of symbols</returns>
		public string[] DumpNames() {
			string[] saResult=null;
			lock (oSymbolTableSynchronizedAccess) {
				saResult = new string[Count];

				int iInsert = 0;
				foreach (var item in this.Keys) {
					saResult[iInsert++] = item;
				}
			}
			return saResult;
		}

		/// <summary>
		/// Dump a list of symbols and their associated values in the symbol table
		/// </summary>
		/// <returns>List of symbols</returns>
		public string[] DumpNamesAndValues() {
			string[] pArr=null;
			lock (oSymbolTableSynchronizedAccess) {
				// Two slots per entry: names at even indexes, value text at the following odd
				// index.
				pArr = new string[this.Count + this.Count];
				int k = 0;
				foreach (var item in this.Keys) {
					pArr[k++] = item;
					// Relies on each value's ToString; a string object with a null StringValue
					// puts null in the array.
					pArr[k++] = this[item].ToString();
				}
			}
			return pArr;
		}
	}

	/// <summary>
	/// A Macro line of text
	/// </summary>
	internal class MACSP_LINE {
		/// <summary>
		/// Kept as a raw field read through GOTOOFFSET; nothing shown here assigns it.
		/// </summary>
		internal ushort GotoOffset;
		private string _LineOfMacroText;


		internal string GetLineOfMacroText() {
			return _LineOfMacroText;
		}

		/// <summary>
		/// Size of the line of text in characters
		/// </summary>
		internal int SizeInCharacters {
			get {
				// A null line counts as zero characters, the same as an empty one.
				if (string.IsNullOrEmpty(_LineOfMacroText)) {
					return 0;
				}
				return _LineOfMacroText.Length;
			}
		}

		/// <summary>
		/// Set the macro text as a line
		/// </summary>
		/// <param name="strLine">text to set</param>
		internal void SetLineOfMacroText(string strLine) {
			_LineOfMacroText = strLine;
		}

		internal ushort GOTOOFFSET() {
			return GotoOffset;
		}
	}

	/// <summary>
	/// A macro -- implemented as a list of lines of macro text
	/// </summary>
	internal class MACSP_MACRO_HDR {
		internal int Offset1 {
			get;
			private set;
		}
		internal int Offset2 {
			get;
			private set;
		}

		private ushort LastLineOffset;

		/// <summary>
		/// Get the total size in ASCII characters of all the macro text lines
		/// </summary>
		/// <returns>text size in characters</returns>
		internal int GetSizeInCharacters() {
			int lineSize = 0;
			// Sum of line lengths only; no line separators are counted.
			foreach (var item in lines) {
				lineSize += item.SizeInCharacters;
			}
			return lineSize;
		}

		private List<MACSP_LINE> lines;

		/// <summary>
		/// Gets a specific line of macro text by line index (ie offset)
		/// </summary>
		/// <param name="uLine">line index (in lines)</param>
		/// <returns>line of macro text</returns>
		internal MACSP_LINE GetLine(ushort uLine) {
			// uLine is a 0-based index into the stored lines; out of range throws
			// ArgumentOutOfRangeException.
			return lines[uLine];
		}

		internal ushort LASTLINEOFFSET() {
			return LastLineOffset;
		}

		/// <summary>
		/// Add a line of text to the macro
		/// </summary>
		/// <param name="line">line of macro text to add</param>
		internal void AddLine(MACSP_LINE line) {
			lines.Add(line);
		}


		internal MACSP_MACRO_HDR(int i32Offset1, int i32Offset2) {
			this.Offset1 = i32Offset1;
			this.Offset2 = i32Offset2;
			this.lines = new List<MACSP_LINE>();
		}

		internal void SetLastLineOffset(ushort iLine) {
			this.LastLineOffset = iLine;
		}

		
	}
}
