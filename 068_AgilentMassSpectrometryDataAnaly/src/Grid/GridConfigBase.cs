/*
 * Keeps a per-band set of column settings for Infragistics grids, applies them to a grid's bands,
 * reads them back and saves or restores column visibility and widths as XML. Settings are held as
 * BandConfig objects keyed by band name; ApplyTo rebuilds columns under BeginUpdate and calls
 * UpdateBandColumns for each band, and the BandConfig calls back into UpdateColumnAttributes per
 * column. UpdateColumnAttributes sets alignment, number or date format, a drop-down value list and
 * any registered column action. The value lists are built lazily on the first column update from
 * InstrumentType and ApplicationType, which subclasses supply along with NumberFormats, defaults
 * and cloning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
	public abstract class GridConfigBase : IDisposable
	{
		/// <summary>
		/// Category strings passed to Trace.WriteLine so entry, exit and verbose messages can be
		/// told apart in the trace output.
		/// </summary>
		private const string CatEnter = "[ENTER] GridConfigBase";
		private const string CatFinish = "[FINISH] GridConfigBase";
		private const string CatVerbose = "[VERBOSE] GridConfigBase";
		/// <summary>
		/// Band settings keyed by band name; a relation band's key is the relation name. Set to
		/// null by Dispose.
		/// </summary>
		private Dictionary<string, BandConfig> m_bandConfigs;
		/// <summary>
		/// Created on the first UpdateColumnAttributes call and reused after that; Dispose releases
		/// it, so the next use after disposal would build it again.
		/// </summary>
		private ValueListSet m_valueListSet;


		protected GridConfigBase()
		{
			m_bandConfigs = new Dictionary<string, BandConfig>();
		}

        /// <summary>
        /// Dispose(false) does nothing in this class, so the finalizer releases no managed objects.
        /// </summary>
        ~GridConfigBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the value list set and the band configs. Afterwards
        /// m_bandConfigs is null; Clear checks for that, but the indexer, Contains and the read,
        /// write and copy methods do not, so the object must not be used after Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
			if ( disposing )
			{
				if ( m_valueListSet != null )
				{
					m_valueListSet.Dispose();
					m_valueListSet = null;
				}

				this.Clear();
				m_bandConfigs = null;
			}
		}

		/// <summary>
		/// Throws KeyNotFoundException for an unknown band; call Contains first when the band may
		/// be absent.
		/// </summary>
		public BandConfig this[string bandName]
		{
			get	{ return m_bandConfigs[bandName]; }
		}

		protected Dictionary<string, BandConfig> BandConfigs
		{
			get { return m_bandConfigs; }
		}

		public ValueListSet ValueListSet
		{
			get { return m_valueListSet; }
		}

		public bool Contains(string bandName)
		{
			return m_bandConfigs.ContainsKey(bandName);
		}

		#region Key configuration save and restore

		/// <summary>
		/// Each BandConfig writes its own settings under the given section name, in dictionary
		/// order.
		/// </summary>
		protected void SaveToConfigFile( string sectionName )
		{
			foreach (BandConfig bc in this.BandConfigs.Values )
			{
				bc.SaveToConfigFile(sectionName);
			}
		}

		#endregion

		/// <summary>
		/// Each BandConfig is disposed before the dictionary is emptied, so configs removed here
		/// must not be used afterwards.
		/// </summary>
		public void Clear()
		{
			if ( m_bandConfigs != null)
			{
				foreach ( BandConfig bc in m_bandConfigs.Values )
					bc.Dispose();

				m_bandConfigs.Clear();
			}
		}

		/// <summary>
		/// Records where each row and column scroll region was before the columns are rebuilt, then
		/// puts them back afterwards so the view stays where the user had scrolled.
		/// </summary>
		public virtual void ApplyTo(UltraGridBase grid)
		{
			TraceEnter("ApplyTo");

			UltraGridLayout layout = grid.DisplayLayout;

			List<UltraGridRow> rowFirstRows = new List<UltraGridRow>();
			for (int i = 0; i < layout.RowScrollRegions.Count; i++)
			{
				rowFirstRows.Add(layout.RowScrollRegions[i].FirstRow);
			}

			List<int> colScrollRegionPositions = new List<int>();
			for (int ii = 0; ii < layout.ColScrollRegions.Count; ii++)
			{
				colScrollRegionPositions.Add(layout.ColScrollRegions[ii].Position);
			}

			try
			{
				// BeginUpdate and EndUpdate bracket the rebuild so the grid repaints once. The
				// finally block ensures EndUpdate still runs if UpdateColumns throws.
				grid.BeginUpdate();

				UpdateColumns(grid);

			}
			finally
			{
				grid.EndUpdate();
			}

			// A region whose first row was null when captured is left as the rebuild set it.
			for (int ii = 0; ii < layout.RowScrollRegions.Count; ii++)
			{
				//reset firstrow for row scroll regions
				if (rowFirstRows[ii] != null)
				{
					layout.RowScrollRegions[ii].FirstRow = rowFirstRows[ii];
				}
			}

			for (int ii = 0; ii < layout.ColScrollRegions.Count; ii++)
			{
				//reset left position for col scroll regions
				layout.ColScrollRegions[ii].Position = colScrollRegionPositions[ii];
			}

			TraceFinish("ApplyTo");
		}

		/// <summary>
		/// Goes through every band of the layout and applies the BandConfig stored under its key.
		/// Bands with no config are only reported in a verbose trace.
		/// </summary>
		protected virtual void UpdateColumns(UltraGridBase grid)
		{
			TraceEnter("UpdateColumns");

			if ( grid == null )
				throw new ArgumentNullException("grid");

			foreach ( UltraGridBand band in grid.DisplayLayout.Bands )
			{
				string bandKey = band.Key;
				// The peak-to-peak-qualifier relation band has no config of its own; it uses the
				// config stored under the target-qualifier relation, so both bands get the same
				// column settings.
				if ( SchemaConsts.RelationFkPeakPeakQualifier == bandKey )
					bandKey = SchemaConsts.RelationFkTargetQualifierPeakQualifier;
				if ( m_bandConfigs.ContainsKey( bandKey ) )
				{
					BandConfig bc = m_bandConfigs[bandKey];
					this.UpdateBandColumns(band, bc);
				}
				else
				{
					Trace.WriteLineIf(ts.TraceVerbose,
						"UpdateColumns-Internal error: band not found-bandKey", CatVerbose);
				}
			}

			TraceFinish("UpdateColumns");
		}

        /// <summary>
        /// Resolves a band name to a table name. A table name is returned as is, a relation name
        /// yields the relation's child table, and any other name returns null.
        /// </summary>
        public virtual string GetTableName( DataSet dataset, string name )
        {
            if ( dataset == null )
                throw new ArgumentNullException("dataset");
            if ( dataset.Tables.Contains( name ) )
                return name;
            else if ( dataset.Relations.Contains( name ) )
                return dataset.Relations[name].ChildTable.TableName;
            return null;
        }

		/// <summary>
		/// Always shows a left-aligned band header, then hands the band to its BandConfig, which
		/// calls back into UpdateColumnAttributes for the columns.
		/// </summary>
		protected virtual void UpdateBandColumns(UltraGridBand band, BandConfig bandConfig)
		{
			band.HeaderVisible = true;
			band.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

			bandConfig.UpdateColumns(this, band);
		}

		/// <summary>
		/// Replaces this object's band configs with new BandConfig objects copied from the source's
		/// configs, so later edits to one object do not change the other's BandConfig instances.
		/// The value list set is not copied; it is built again on demand.
		/// </summary>
		public virtual void CopyFrom(GridConfigBase config)
		{
			TraceEnter("CopyFrom");

			this.Clear();

			foreach (BandConfig bc in config.m_bandConfigs.Values)
			{
				BandConfig bc2 = new BandConfig(bc.Name);
				bc2.CopyFrom(bc);
				m_bandConfigs.Add(bc2.Name, bc2);
			}

			TraceFinish("CopyFrom");
		}

		/// <summary>
		/// Stores the current state of each grid band into the matching BandConfig. Bands are
		/// matched on band.Key as it stands, and bands without an entry are skipped.
		/// </summary>
		public virtual void ReadFromGrid(UltraGridBase grid)
		{
			TraceEnter("ReadFromGrid");

			if ( grid == null )
				throw new ArgumentNullException("grid");

			foreach ( UltraGridBand band in grid.DisplayLayout.Bands )
			{
				if (m_bandConfigs.ContainsKey(band.Key))
				{
						m_bandConfigs[band.Key].ReadFromBand(band);
				}
			}

			TraceFinish("ReadFromGrid");
		}

		/// <summary>
		/// Called for each column while its band is configured. The culture is set first as a
		/// default, and the later branches override it for floating-point and date columns.
		/// </summary>
		public virtual void UpdateColumnAttributes(UltraGridColumn column)
		{
			if ( column == null )
				throw new ArgumentNullException("column");

			column.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;
			PropertyDescriptor desc = column.PropertyDescriptor;
			// An unbound column without a property descriptor keeps only the culture setting; it
			// gets no alignment, format, value list or action.
			if ( desc == null )
				return;
			string propertyName = GetPropertyName(desc);

			// Integer types are right-aligned with the grid's default format; only double and
			// float also take the per-property number format from NumberFormats for the current
			// instrument type.
			if ( IsNumericType(desc.PropertyType) )
			{
				column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                if (typeof(double) == desc.PropertyType ||
                    typeof(float) == desc.PropertyType)
                {
                    INumericCustomFormat numFormat = this.NumberFormats.GetColumnNumberFormat(this.InstrumentType, propertyName);
                    column.Format = numFormat.FormatString;
                    column.FormatInfo = numFormat.FormatProvider;
                }
            }
            else if (typeof(DateTime) == desc.PropertyType || typeof(DateTimeOffset) == desc.PropertyType)
            {
                INumericCustomFormat numFormat = this.NumberFormats.GetColumnNumberFormat(this.InstrumentType, propertyName);
                column.Format = numFormat.FormatString;
                column.FormatInfo = numFormat.FormatProvider;
                column.Style = ColumnStyle.DateTime;
            }
            else
			{
				column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			}

			// The value lists are built once, from the InstrumentType and ApplicationType in
			// effect at this first call; later changes to those values do not rebuild them.
			if ( m_valueListSet == null )
			{
				m_valueListSet = new ValueListSet();
				this.InitValueLists(
					m_valueListSet, this.InstrumentType, this.ApplicationType);
			}
			string bandName = GetBandKeyForValueListSearch(column);
			// A value list also sets the column style, which replaces the DateTime style set above
			// if a date column has a list.
			if (m_valueListSet.Contains(bandName, propertyName))
			{
				column.ValueList = m_valueListSet.GetValueList(bandName, propertyName);
				column.Style = m_valueListSet.GetColumnStyle( bandName, propertyName );
			}

			// An action text from the configuration is parsed; text that does not parse to an
			// action (null result) is ignored, and anything else is registered on the column.
			string action = GridConfiguration.GetColumnAction(bandName,propertyName);
			if ( false == string.IsNullOrEmpty(action) )
			{
				ColumnAction columnAction = ColumnAction.ParseAction( action );
				if ( columnAction != null )
				{
					columnAction.Register( column );
				}
			}
		}

		/// <summary>
		/// Refreshes only the format of float, double, DateTime and DateTimeOffset columns from
		/// NumberFormats. Alignment, styles, value lists and integer columns are left as they are.
		/// </summary>
		public virtual void UpdateNumericFormats(UltraGrid grid)
		{
			foreach (UltraGridBand band in grid.DisplayLayout.Bands )
			{
				foreach ( UltraGridColumn column in band.Columns )
				{
					PropertyDescriptor desc = column.PropertyDescriptor;
					if ( desc == null )
						continue;
					if (typeof(float) == desc.PropertyType ||
                        typeof(double) == desc.PropertyType ||
                        typeof(System.DateTime) == desc.PropertyType ||
                        typeof(System.DateTimeOffset) == desc.PropertyType)
                    {
						string propertyName = GetPropertyName(desc);
                        INumericCustomFormat numFormat = this.NumberFormats.GetColumnNumberFormat(this.InstrumentType, propertyName );
                        column.Format = numFormat.FormatString;
                        column.FormatInfo = numFormat.FormatProvider;
                    }
				}
			}
		}

		/// <summary>
		/// The band key used to look up value lists. By default this is the band's own key, which
		/// for a child band is the relation name; this is why InitValueLists registers lists under
		/// both table and relation names.
		/// </summary>
		protected virtual string GetBandKeyForValueListSearch(UltraGridColumn column)
		{
			return column.Band.Key;
		}



		#region Schema object name helpers

		/// <summary>
		/// Returns an empty string for a null descriptor so lookups by property name get no null.
		/// </summary>
		protected virtual string GetPropertyName(MemberDescriptor desc)
		{
			if ( desc == null )
				return string.Empty;
			return desc.Name;
		}

		#endregion

		#region Column visibility and width settings I/O

		/// <summary>
		/// Output shape: ColumnSettings with Version="1.0", holding VisibleColumns then
		/// ColumnWidths, each with one element per band named after the band. ReadColumnSettings
		/// expects the same shape.
		/// </summary>
		public virtual void WriteColumnSettings(XmlWriter writer)
		{
			if ( writer == null )
				throw new ArgumentNullException("writer");

			writer.WriteStartDocument();
			writer.WriteStartElement("ColumnSettings");
			writer.WriteAttributeString("Version", "1.0");

			WriteVisibleColumns(writer);
			WriteColumnWidths(writer);

			writer.WriteEndElement();
		}


		protected virtual void WriteVisibleColumns(XmlWriter writer)
		{
			writer.WriteStartElement("VisibleColumns");

			foreach (BandConfig bc in m_bandConfigs.Values)
			{
				WriteVisibleColumns(writer, bc);
			}

			writer.WriteEndElement();
		}

		protected virtual void WriteColumnWidths(XmlWriter writer)
		{
			writer.WriteStartElement("ColumnWidths");

			foreach (BandConfig bc in m_bandConfigs.Values)
			{
				WriteColumnWidths(writer, bc);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Each visible column becomes an empty element named after the column, so column and band
		/// names must be valid XML element names.
		/// </summary>
		protected virtual void WriteVisibleColumns(XmlWriter writer, BandConfig bc)
		{
			writer.WriteStartElement(bc.Name);

			foreach (string colName in bc.GetVisibleColumnNames())
				writer.WriteElementString(colName, "");

			writer.WriteEndElement();
		}

		/// <summary>
		/// Each width is written as &lt;Column name="..." width="..."/&gt; with the invariant
		/// culture, so a width of 1200 is written "1200" with no group separator whatever the
		/// user's locale.
		/// </summary>
		protected virtual void WriteColumnWidths(XmlWriter writer, BandConfig bc)
		{
			writer.WriteStartElement(bc.Name);

			foreach (string colName in bc.GetColumnWidthNames())
			{
				int width = bc.GetColumnWidth(colName);

				writer.WriteStartElement("Column");
				writer.WriteAttributeString("name", colName);
				writer.WriteAttributeString("width",
					width.ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}


		/// <summary>
		/// An empty ColumnSettings element is consumed and changes nothing. Otherwise the loop
		/// skips whitespace and dispatches VisibleColumns and ColumnWidths in any order. It stops
		/// after consuming the closing tag, or at any other element or node, which it leaves
		/// unread.
		/// </summary>
		public virtual void ReadColumnSettings(XmlReader reader)
		{
			if ( reader == null )
				throw new ArgumentNullException("reader");

			if ( reader.IsEmptyElement )
			{
				reader.ReadStartElement("ColumnSettings");
				return;
			}

			string version = reader.GetAttribute("Version");
			Trace.WriteLineIf(false, version);
			reader.ReadStartElement("ColumnSettings");

			bool bContinue = true;
			while (bContinue)
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Whitespace:
						bContinue = reader.Read();
						break;

					case XmlNodeType.Element:
						if ("VisibleColumns" == reader.LocalName)
						{
							ReadVisibleColumns(reader);
						}
						else if ("ColumnWidths" == reader.LocalName)
						{
							ReadColumnWidths(reader);
						}
						else
						{
							bContinue = false;
						}
						break;

					case XmlNodeType.EndElement:
						reader.ReadEndElement();
						bContinue = false;
						break;

					default:
						bContinue = false;
						break;
				}
			}
		}

		/// <summary>
		/// Each child element's local name is taken as a band name. A name with no stored config
		/// still gets a new BandConfig so its content is read and the reader moves past it; that
		/// BandConfig is not added to m_bandConfigs.
		/// </summary>
		protected virtual void ReadVisibleColumns(XmlReader reader)
		{
			if ( reader.IsEmptyElement )
			{
				reader.ReadStartElement("VisibleColumns");
				return;
			}

			reader.ReadStartElement("VisibleColumns");

			bool bContinue = true;
			while (bContinue)
			{
				XmlNodeType nodeType = reader.NodeType;
				switch (nodeType)
				{
					case XmlNodeType.Whitespace:
						bContinue = reader.Read();
						break;
					case XmlNodeType.Element:
							string bandName = reader.LocalName;
							BandConfig bc = m_bandConfigs.ContainsKey(bandName) ?
								m_bandConfigs[bandName] : new BandConfig(bandName);
							ReadVisibleColumns(reader, bc);

						break;

					case XmlNodeType.EndElement:
						reader.ReadEndElement();
						bContinue = false;
						break;

					default:
						bContinue = false;
						break;
				}
			}
		}

		/// <summary>
		/// Replaces the band's visible column list with the names read here, in document order. An
		/// empty band element therefore sets an empty list rather than leaving the old one.
		/// </summary>
		protected virtual void ReadVisibleColumns(XmlReader reader, BandConfig bc)
		{
			List<string> columnNames = new List<string>();

			if ( reader.IsEmptyElement )
			{
				reader.ReadStartElement(bc.Name);
				bc.SetVisibleColumnNames(columnNames);
				return;
			}


			reader.ReadStartElement(bc.Name);

			bool bContinue = true;
			while (bContinue)
			{
				XmlNodeType nodeType = reader.NodeType;
				switch (nodeType)
				{
					case XmlNodeType.Whitespace:
						bContinue = reader.Read();
						break;

					case XmlNodeType.Element:
						string colName = reader.LocalName;
						columnNames.Add(colName);
						// WriteVisibleColumns writes each column as an empty element, which
						// ReadStartElement consumes in one step.
						if ( reader.IsEmptyElement )
							reader.ReadStartElement();
						else
							reader.ReadEndElement();
						break;

					case XmlNodeType.EndElement:
						reader.ReadEndElement();
						bContinue = false;
						break;

					default:
						bContinue = false;
						break;
				}
			}

			bc.SetVisibleColumnNames(columnNames);
		}

		protected virtual void ReadColumnWidths(XmlReader reader)
		{
			if ( reader.IsEmptyElement )
			{
				reader.ReadStartElement("ColumnWidths");
				return;
			}

			reader.ReadStartElement("ColumnWidths");

			bool bContinue = true;
			while (bContinue)
			{
				XmlNodeType nodeType = reader.NodeType;
				switch (nodeType)
				{
					case XmlNodeType.Whitespace:
						bContinue = reader.Read();
						break;
					case XmlNodeType.Element:
						string bandName = reader.LocalName;
						BandConfig bc = m_bandConfigs.ContainsKey(bandName) ?
							m_bandConfigs[bandName] : new BandConfig(bandName);
						ReadColumnWidths(reader, bc);

						break;

					case XmlNodeType.EndElement:
						reader.ReadEndElement();
						bContinue = false;
						break;

					default:
						bContinue = false;
						break;
				}
			}
		}

		/// <summary>
		/// Widths are cleared before reading, so the band ends up with only the widths in this
		/// element. An empty element leaves it with none.
		/// </summary>
		protected virtual void ReadColumnWidths(XmlReader reader, BandConfig bc)
		{
			bc.ClearColumnWidths();

			if ( reader.IsEmptyElement )
			{
				reader.ReadStartElement(bc.Name);
				return;
			}

			reader.ReadStartElement(bc.Name);

			bool bContinue = true;
			while (bContinue)
			{
				XmlNodeType nodeType = reader.NodeType;
				switch (nodeType)
				{
					case XmlNodeType.Whitespace:
						bContinue = reader.Read();
						break;

					case XmlNodeType.Element:
						string name = reader.GetAttribute("name");
						string widthValue = reader.GetAttribute("width");
						// A Column element missing either attribute is skipped. For example,
						// name="Area" width="95" sets Area to 95, while width="wide" throws
						// FormatException, which is swallowed so only that column is skipped.
						if (false == string.IsNullOrEmpty(name) &&
							false == string.IsNullOrEmpty(widthValue))
						{
							try
							{
								int width = int.Parse(widthValue,
									System.Globalization.CultureInfo.InvariantCulture);
								bc.SetColumnWidth(name, width);
							}
							catch (FormatException)
							{
							}
							catch (ArgumentException)
							{
							}
						}
						// Assumes each Column element is empty, as WriteColumnWidths writes it,
						// and steps past it.
						reader.ReadStartElement();
						break;

					case XmlNodeType.EndElement:
						reader.ReadEndElement();
						bContinue = false;
						break;

					default:
						bContinue = false;
						break;
				}
			}
		}

		#endregion

		#region Column validation

		protected static void InitValueListByEnum(ValueList valueList, System.Type type)
		{
			InitValueListByEnum(valueList, type, false);
		}

		/// <summary>
		/// Clears the list and then fills it in enum order. For each member, DataValue is the
		/// member's name as a string and DisplayText its localized text. With addNullItem, a first
		/// item with DBNull.Value and no text lets the cell be set back to null.
		/// </summary>
		protected static void InitValueListByEnum(ValueList valueList, System.Type type, bool addNullItem )
		{
			if ( valueList == null )
				throw new ArgumentNullException("valueList");

			valueList.ValueListItems.Clear();
			if ( addNullItem )
			{
					ValueListItem item = new ValueListItem();
					item.DataValue = DBNull.Value;
					item.DisplayText = null;
					valueList.ValueListItems.Add(item);
			}

			Array enumValues = System.Enum.GetValues(type);
			foreach (System.Enum enumValue in enumValues)
			{
				ValueListItem item = new ValueListItem();
				item.DataValue = enumValue.ToString();
				item.DisplayText = EnumUtils.LocalizeEnumString(enumValue);
				valueList.ValueListItems.Add(item);
			}
		}

		protected static void SetupEnumValueList(
			ValueListSet valueLists,
			string table,
			string table2,
			string column,
			System.Type enumType,
			ColumnStyle style )
		{
			SetupEnumValueList(valueLists, table, table2, column, enumType, style, false);
		}

		/// <summary>
		/// Adds a list for table/column if none exists and gives table2/column the list returned
		/// for table/column when table2 is non-null and has none. The style is applied only when an
		/// entry is first added. The items are then refilled on every call, so repeated calls do
		/// not duplicate them.
		/// </summary>
		protected static void SetupEnumValueList(
			ValueListSet valueLists,
			string table,
			string table2,
			string column,
			System.Type enumType,
			ColumnStyle style,
			bool addNullItem )
		{
			if ( valueLists == null )
				throw new ArgumentNullException("valueLists");

			if ( false == valueLists.Contains( table, column ) )
			{
				valueLists.Add(table, column, new ValueList());
				valueLists.SetColumnStyle( table, column, style );
			}
			if ( table2 != null && false == valueLists.Contains( table2, column ) )
			{
				valueLists.Add(table2, column, valueLists.GetValueList(table, column));
				valueLists.SetColumnStyle( table2, column, style );
			}
			InitValueListByEnum(
				valueLists.GetValueList( table, column ), enumType, addNullItem);

		}

		/// <summary>
		/// Fills the lookup lists used by UpdateColumnAttributes. Most lists are registered under
		/// both a table name and the relation name of the band that shows that table as a child, so
		/// a column finds its list whichever band it appears in.
		/// </summary>
		public virtual void InitValueLists(ValueListSet valueLists, InstrumentType instrumentType,string applicationType)
		{
			// The sample-type list is built only if absent, and sample types the configuration
			// marks hidden are left out of the drop-down.
			if (false == valueLists.Contains(SchemaConsts.BatchTableName,SchemaConsts.BatchSampleType))
			{
				ValueList sampleTypes = new ValueList();
				string[] availableSampleTypes = GridConfiguration.GetAvailableSampleTypes();
				for ( int i = 0; i < availableSampleTypes.Length;  ++i )
				{
					if ( false == GridConfiguration.IsSampleTypeHidden( availableSampleTypes[i] ) )
					{
						sampleTypes.ValueListItems.Add(
							availableSampleTypes[i],
							GridConfiguration.GetSampleTypeCaption(availableSampleTypes[i],applicationType)
							);
					}
				}

				valueLists.Add(SchemaConsts.BatchTableName,SchemaConsts.BatchSampleType,
					sampleTypes, ColumnStyle.DropDownValidate);
			}

			// The scan-type list is built fresh for each call from the instrument type's scan
			// types and registered under the table and both relation keys.
			ValueList valueList = new ValueList();

			ScanType[] scanTypes = GridConfiguration.GetScanTypes( instrumentType );

			for ( int i = 0; i < scanTypes.Length;  ++i )
			{
				valueList.ValueListItems.Add(scanTypes[i].ToString(),
					GridConfiguration.GetScanTypeCaption( instrumentType, scanTypes[i] ));
			}

			valueLists.Add("TargetCompound", "ScanType", valueList, ColumnStyle.DropDownValidate);
			valueLists.Add("FK_TargetCompound_TargetQualifier", "ScanType", valueList, ColumnStyle.DropDownValidate);
			valueLists.Add("FK_Batch_TargetCompound", "ScanType", valueList, ColumnStyle.DropDownValidate);

			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				SchemaConsts.TargetCompoundCompoundType, typeof(CompoundType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"Integrator", typeof(IntegratorType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				SchemaConsts.TargetCompoundCurveFit, typeof(CurveFitType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				SchemaConsts.TargetCompoundCurveFitWeight, typeof(CurveFitWeighting), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"CurveFitStatus", typeof(CurveFitStatus), ColumnStyle.DropDown );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				SchemaConsts.TargetCompoundCurveFitOrigin, typeof(CurveFitOrigin), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.CalibrationTableName,SchemaConsts.RelationFkTargetCompoundCalibration,
				"CalibrationType", typeof(CalibrationType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"RetentionTimeWindowUnits", typeof(RTRecognitionWindowUnits), ColumnStyle.DropDownValidate );

			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"NoiseAlgorithmType", typeof(NoiseType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"IonPolarity", typeof(IonPolarity), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetQualifier", "FK_TargetCompound_TargetQualifier",
				"IonPolarity", typeof(IonPolarity), ColumnStyle.DropDownValidate );

			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"UncertaintyRelativeOrAbsolute", typeof(UncertaintyMode), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"PeakSelectionCriterion", typeof(PeakSelectionCriterion), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
				"RetentionTimeDeltaUnits", typeof(RTRecognitionWindowUnits), ColumnStyle.DropDownValidate );

			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"AlternativePeakCriteria", typeof(AlternativePeakCriteria), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"ResolutionCalculationType", typeof(ResolutionCalculationType), ColumnStyle.DropDownValidate, true);
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"SymmetryCalculationType", typeof(SymmetryCalculationType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"PlatesCalculationType", typeof(PlatesCalculationType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"NoiseReference", typeof(NoiseReferenceSignal), ColumnStyle.DropDownValidate );

			// The bracketing list is kept across calls and refilled. Unlike the lists from
			// InitValueListByEnum, its DataValue is the enum value itself rather than its name.
			if (false == valueLists.Contains("Globals","BracketingType"))
			{
				valueLists.Add("Globals","BracketingType", new ValueList());
				valueLists.SetColumnStyle("Globals","BracketingType", ColumnStyle.DropDownValidate);
			}
			ValueList bracketingTypes = valueLists.GetValueList("Globals","BracketingType");
			bracketingTypes.ValueListItems.Clear();

			foreach (BracketingType bracketing in System.Enum.GetValues(typeof(BracketingType)))
			{
				// skip "NotSupported", it is used internally only
				if (BracketingType.NotSupported == bracketing)
					continue;
				ValueListItem item = new ValueListItem();
				item.DataValue = bracketing;
				item.DisplayText = EnumUtils.LocalizeEnumString(bracketing);
				bracketingTypes.ValueListItems.Add(item);
			}

			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"MZExtractionWindowUnits", typeof(MZDeltaUnits), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetQualifier", "FK_TargetCompound_TargetQualifier",
				"MZExtractionWindowUnits", typeof(MZDeltaUnits), ColumnStyle.DropDownValidate );

			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"Smoothing", typeof(SmoothingType), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"SpectrumScanInclusion", typeof(SpectrumScanInclusion), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"SpectrumExtractionOverride", typeof(SpectrumExtractionOverride), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"CalibrationRangeFilter", typeof(CalibrationRangeFilter), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"CompoundMath", typeof(CompoundMath), ColumnStyle.DropDownValidate );
			SetupEnumValueList(valueLists, "TargetCompound", "FK_Batch_TargetCompound",
				"VerifiedIonType", typeof(VerifiedIonType), ColumnStyle.DropDownValidate );
		}

		#endregion

		#region Static helpers

		/// <summary>
		/// Only int, uint, short, ushort, float and double count as numeric. For example, long,
		/// decimal and byte return false, so UpdateColumnAttributes left-aligns such columns.
		/// </summary>
		public static bool IsNumericType(Type type)
		{
			if (typeof(int) == type ||	typeof(uint)  == type ||
				typeof(short) == type ||typeof(ushort) == type ||
				typeof(float) == type ||typeof(double) == type
				)
				return true;
			return false;
		}

		#endregion

		#region Tracing

		/// <summary>
		/// Returns at once unless ts.TraceInfo is true, so the message is built only when it will
		/// be written.
		/// </summary>
		private static void TraceEnter(string methodName)
		{
			if ( false == ts.TraceInfo )
				return;

			StringBuilder traceMessage = new StringBuilder();
			traceMessage.AppendFormat("Enter - {0}", methodName);

			Trace.WriteLine(traceMessage.ToString(), CatEnter);
		}

		/// <summary>
		/// Same check as TraceEnter; the message goes out under the FINISH category.
		/// </summary>
		private static void TraceFinish(string methodName)
		{
			if ( false == ts.TraceInfo )
				return;

			StringBuilder traceMessage = new StringBuilder();
			traceMessage.AppendFormat("Finish - {0}", methodName);

			Trace.WriteLine(traceMessage.ToString(), CatFinish);
		}

		#endregion

		#region Abstract methods

		/// <summary>
		/// Restores default settings; the flag tells the subclass whether to read the configuration
		/// file.
		/// </summary>
		public abstract void SetDefault( bool readConfigFile );
		public abstract GridConfigBase Clone();
		/// <summary>
		/// Read when the value lists are first built and for every number-format lookup, so it must
		/// be ready before the first column update.
		/// </summary>
		protected abstract InstrumentType InstrumentType { get; }
		protected abstract string ApplicationType { get; }
        /// <summary>
        /// Gives the format string and provider for float, double and date columns, looked up by
        /// instrument type and property name.
        /// </summary>
        protected abstract NumberFormats NumberFormats { get; }

		#endregion

	}

}
