/*
 * Keeps one grid ValueList and ColumnStyle per table-and-column pair. Add stores a fresh key and
 * wrapper for each pair, replacing any earlier entry for the same pair. The lookups Contains,
 * GetValueList, GetColumnStyle and SetColumnStyle reuse a single probe key whose fields are
 * overwritten on each call. Dispose releases each stored ValueList that is not already disposed,
 * then drops the dictionary.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    public class ValueListSet : IDisposable
    {
		#region ValueListItem

		/// <summary>
		/// Composite dictionary key. Equals compares table and column with ordinal string equality,
		/// and GetHashCode calls each string's GetHashCode, so neither string may be null. The
		/// setters exist so the shared probe key can be retargeted.
		/// </summary>
		private class ItemKey : IComparable <ItemKey>
		{
			private string m_table;
			private string m_column;
			
			internal ItemKey (string table, string column)
			{
				m_table = table;
				m_column = column;
			}

			internal string Table
			{
				set { m_table = value; }
			}

			internal string Column
			{
				set { m_column = value; }
			}

			#region IComparable Members

			/// <summary>
			/// Orders by table first, then by column; the dictionary itself uses only Equals and
			/// GetHashCode.
			/// </summary>
			int IComparable<ItemKey>.CompareTo(ItemKey item)
			{
				int result = m_table.CompareTo(item.m_table);
				if (0 == result)
				{
					result = m_column.CompareTo(item.m_column);
				}
				return result;
			}

			#endregion

			public override int GetHashCode()
			{
				// Shifts the table hash left 16 bits and ORs in the column hash. Equal pairs
				// always give equal hashes, which is what the dictionary needs.
				return (m_table.GetHashCode() << 16) | m_column.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				ItemKey that = obj as ItemKey;
				if (null == that)
				{
					return false;
				}

				return m_table == that.m_table && m_column == that.m_column;
			}
		}

		private class ItemValue
		{
			private ValueList m_valueList;
			private ColumnStyle m_style;
		
			internal ItemValue (ValueList valueList) : this (valueList, ColumnStyle.Default)
			{
			}

			internal ItemValue (ValueList valueList, ColumnStyle style)
			{
				m_valueList = valueList;
				m_style = style;
			}

			~ItemValue()
			{
			}

			#region IDispose Members

			/// <summary>
			/// Disposes the list only if it is not disposed already, then clears the reference so a
			/// second call does nothing.
			/// </summary>
			internal void Dispose()
			{
				if (null != m_valueList)
				{
					if (!m_valueList.Disposed)
					{
						m_valueList.Dispose();
					}
					m_valueList = null;
				}
				GC.SuppressFinalize (this);
			}

			#endregion

			internal ValueList ValueList
			{
				get	{return m_valueList;}
			}

			internal ColumnStyle ColumnStyle
			{
				get { return m_style; }
				set { m_style = value; } 
			}
		}
		#endregion

        private Dictionary<ItemKey, ItemValue> m_valueLists;
		/// <summary>
		/// This reusable lookup key is assigned only by the lookup methods, never by Add. A key
		/// stored in the dictionary and changed afterwards could no longer be found.
		/// </summary>
		private ItemKey m_key;

		public ValueListSet ()
        {
			m_valueLists = new Dictionary<ItemKey, ItemValue>();
			m_key = new ItemKey (string.Empty, string.Empty);
        }

		~ValueListSet()
		{
			Dispose (false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the disposing path releases the value lists; from the finalizer nothing is touched.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
			if (disposing && null != m_valueLists)
			{
				foreach (ItemValue item in m_valueLists.Values)
				{
					item.Dispose();
				}
				m_valueLists.Clear();
				m_valueLists = null;
			}
		}

		#endregion

		public bool Contains (string table, string column)
		{
			m_key.Table = table;
			m_key.Column = column;
			return m_valueLists.ContainsKey(m_key);
		}

		/// <summary>
		/// Throws KeyNotFoundException when the pair was never added, so check Contains first.
		/// GetColumnStyle and SetColumnStyle behave the same way.
		/// </summary>
		public ValueList GetValueList (string table, string column)
        {
			m_key.Table = table;
			m_key.Column = column;
			return m_valueLists[m_key].ValueList;
        }

		public ColumnStyle GetColumnStyle (string table, string column)
		{
			m_key.Table = table;
			m_key.Column = column;
			return m_valueLists[m_key].ColumnStyle;
		}

		public void SetColumnStyle (string table, string column, ColumnStyle style)
		{
			m_key.Table = table;
			m_key.Column = column;
			m_valueLists[m_key].ColumnStyle = style;
		}

		/// <summary>
		/// This overload stores ColumnStyle.Default.
		/// </summary>
		public void Add (string table, string column, ValueList valueList)
        {
			ItemKey key = new ItemKey (table, column);
			m_valueLists[key] = new ItemValue (valueList);
       }

		public void Add (string table, string column, ValueList valueList, ColumnStyle style)
		{
			ItemKey key = new ItemKey (table, column);
			m_valueLists[key] = new ItemValue (valueList, style);
		}
	}
}
