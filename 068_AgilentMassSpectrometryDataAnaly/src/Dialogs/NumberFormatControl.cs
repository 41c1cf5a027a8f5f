#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Resources;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Contains controls to display numeric formats.
    /// </summary>
    public class NumberFormatControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initialize a new instance.
        /// </summary>
        public NumberFormatControl()
        {
            InitializeComponent( );

            m_formats = new List<NumberFormatColumn>();
            m_grid.AfterCellUpdate += new CellEventHandler( UltraGrid_AfterCellUpdate );

            if ( !DesignMode )
                InitGrid();
        }

        #endregion

        #region Class public methods

        /// <summary>
        /// Causes the grid to redraw its contents.
        /// </summary>
        public void InvalidateContent()
        {
            // Repaints only; nothing is rebound.
            m_grid.Invalidate();
        }
            
        #endregion
            
        #region Class public properties

        /// <summary>
        /// Sets whether the content is read-only.
        /// </summary>
  
        public bool ReadOnly
        {
            set
            {
                // Only cell editing is blocked; sorting, column sizing and moving remain
                // available.
                if ( value )
                    m_grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                else
                    m_grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Returns the number format columns.
        /// </summary>
        public IEnumerable<NumberFormatColumn> Formats
        {
            get
            {
                // A snapshot array: adding or removing entries through it does not change the
                // grid's rows.
                return m_formats.ToArray( );
            }
            set
            {
                // The list is refilled in place because the grid is bound to this same instance; a
                // null value leaves it empty.
                m_formats.Clear();
                if ( value != null )
                    m_formats.AddRange( value );
                m_grid.Rows.Refresh( RefreshRow.ReloadData );
                }
        }   

        #endregion

        #region Class public methods

        /// <summary>
        /// Resizes all visible columns in the grid to accommodate their current
        /// content in each row.
        /// </summary>
        public void PerformAutoResizeColumns()
        {
            // autosize columns
            m_grid.DisplayLayout.PerformAutoResizeColumns(
                true, PerformAutoSizeType.VisibleRows );
        }

        /// <summary>
        /// Sets the format to display a particular columns.
        /// </summary>
        /// <param name="column">The name of the column.</param>
        /// <param name="pattern">The format pattern.</param>
        /// <param name="precision">The precision of the format.</param>
        public void SetFormat( string column, NumberFormatPattern pattern, int? precision )
        {
            for ( int i = 0; i < m_formats.Count; i++ )
            {
                NumberFormatColumn formatColumn = m_formats[ i ];
                // Exact, case-sensitive name match; only the first match is changed, and an
                // unknown name changes nothing.
                if ( column == formatColumn.Name )
                {
                    formatColumn.FormatPattern = pattern;
                    formatColumn.Precision = precision;
                    // The item is changed directly rather than through a cell, so no
                    // AfterCellUpdate fires and ValueChanged is not raised; the repaint shows the
                    // new values.
                    m_grid.Invalidate();
                    return;
                }
            }
        }

        /// <summary>
        /// Switch the appearance to display numbers.
        /// </summary>
        public void SetNumberMode()
        {
            UltraGridBand groupBand = m_grid.DisplayLayout.Bands[ 0 ];
            groupBand.Columns[ "Format" ].Hidden = true;
            groupBand.Columns[ "FormatPattern" ].Hidden = false;
            groupBand.Columns[ "Precision" ].Hidden = false;
            // Hides DateTime rows; like the date mode, this replaces earlier conditions on Category.
            groupBand.ColumnFilters[ "Category" ].FilterConditions.Clear();
            groupBand.ColumnFilters[ "Category" ].FilterConditions.Add(
                FilterComparisionOperator.NotEquals, "DateTime" );
        }

        /// <summary>
        /// Switch the appearance to display dates.
        /// </summary>
        public void SetDateTimeMode()
        {
            UltraGridBand groupBand = m_grid.DisplayLayout.Bands[ 0 ];
            groupBand.Columns[ "Format" ].Hidden = false;
            groupBand.Columns[ "FormatPattern" ].Hidden = true;
            groupBand.Columns[ "Precision" ].Hidden = true;
            // Each call replaces the existing Category conditions, so only the current mode's
            // condition applies.
            groupBand.ColumnFilters[ "Category" ].FilterConditions.Clear();
            groupBand.ColumnFilters[ "Category" ].FilterConditions.Add(
                FilterComparisionOperator.Equals, "DateTime" );

            // populate a value list of available date time formats
            ValueList valueList = new ValueList();
            string[] formats = UIConfiguration.AvailableDateTimeFormats ?? new string[0];
            // A fixed sample moment for the previews: day 25 cannot be mistaken for a month and
            // hour 17 cannot be mistaken for a 12-hour value, so each format's field order and
            // clock style show in the text.
            DateTime dateTime = new DateTime( 2012, 2, 25, 17, 40, 35, 000 );
            HashSet<string> displayStrings = new HashSet<string>( );
            for ( int i = 0; i < formats.Length; i++ )
            {
                INumericCustomFormat format = NumericFormatUtils.FromFormatString( formats[ i ] );
                string displayString = NumericFormatUtils.ToString( dateTime, format, CultureInfo.CurrentCulture );

                // avoid duplicates
                if ( !displayStrings.Contains( displayString ) )
                {
                    displayStrings.Add( displayString );
                    // The item's data value is the format object itself and the preview string is
                    // only its label.
                    valueList.ValueListItems.Add( format, displayString );
                }
            }

            groupBand.Columns[ "Format" ].ValueList = valueList;
            // DropDownList limits entries to the listed previews, so free text cannot be typed.
            groupBand.Columns[ "Format" ].Style = ColumnStyle.DropDownList;
        }

        #endregion

        #region Class public fields

        /// <summary>
        /// Occurs when the value of the control is changed.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                Events.AddHandler( Evt_ValueChanged, value );
            }
            remove
            {
                Events.RemoveHandler( Evt_ValueChanged, value );
            }
        }

        #endregion

        #region Class private methods

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="e">Event data.</param>
        private void OnValueChanged( EventArgs e )
        {
            // Handlers are stored in the component's event list under the same constant key used
            // by add and remove.
            EventHandler handler = Events[ Evt_ValueChanged ] as EventHandler;
            if ( handler != null )
                handler( this, e );
        }

        /// <summary>
        /// Starts the grid.
        /// </summary>
        private void InitGrid()
        {
            m_grid.InitializeGroupByRow += new InitializeGroupByRowEventHandler( UltraGrid_InitializeGroupByRow );
            
            // configure the layout
            m_grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            // Grouping by column needs the OutlookGroupBy band style; the group-by box is hidden
            // below, so users cannot change the grouping.
            m_grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            m_grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            m_grid.DisplayLayout.Override.SelectTypeCell = SelectType.Extended;
            m_grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.WithinBand;
            m_grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            m_grid.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
            m_grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            m_grid.DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;
            m_grid.DisplayLayout.Override.HeaderAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
            m_grid.DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
            m_grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.Synchronized;
            m_grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            m_grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            m_grid.DisplayLayout.GroupByBox.Hidden = true;           

            // populate columns
            UltraGridBand groupBand = m_grid.DisplayLayout.Bands[ 0 ];
            UltraGridColumn column;

            // hidden column to store the number format columns name
            column = groupBand.Columns.Add( "Name" );
            column.Hidden = true;

            column = groupBand.Columns.Add( "DisplayText", Resources.NumberFormatColumn_DisplayText );
            column = groupBand.Columns.Add( "Format", Resources.NumberFormatColumn_Format );
            column.Hidden = true;

            // hidden column to display the content type
            column = groupBand.Columns.Add( "Category" );
            column.Hidden = true;

            // hidden column to display the content type
            column = groupBand.Columns.Add( "CategoryDisplayText" );
            column.Hidden = true;

            column = groupBand.Columns.Add( "FormatPattern", Resources.NumberFormatColumn_FormatPattern );
            ValueList valueList = new ValueList();
            ResourceManager resources = Resources.ResourceManager;
            foreach ( NumberFormatPattern pattern in Enum.GetValues( typeof( NumberFormatPattern ) ) )
            {
                // date time not supported yet
                if ( NumberFormatPattern.DateTime == pattern )
                    continue;
                // Labels are looked up by the resource key "NumberFormatPattern_" plus the enum
                // name; a missing key gives a null label.
                valueList.ValueListItems.Add( pattern, resources.GetString( "NumberFormatPattern_" + pattern.ToString( ) ) );
            }
            column.ValueList = valueList;
            column.Style = ColumnStyle.DropDownList;
            column = groupBand.Columns.Add( "Precision", Resources.NumberFormatColumn_Precision );
            // The spin style keeps precision non-negative, and MaxValue caps it at 20, giving a
            // range of 0 to 20.
            column.Style = ColumnStyle.IntegerNonNegativeWithSpin;
            // A click selects the row instead of opening the editor immediately.
            column.CellClickAction = CellClickAction.RowSelect;
            column.MaxValue = 20;
            
            // Groups rows by the category text shown in the group header, then sorts by display
            // text within each group.
            groupBand.SortedColumns.Add( "CategoryDisplayText", false, true );
            groupBand.SortedColumns.Add( "DisplayText", false );

            m_grid.DataSource = m_formats;
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Provides a <see cref="UltraGrid"/> to the <see cref="InitializeGroupByRow"/>
        /// event handler.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void UltraGrid_InitializeGroupByRow( object sender, InitializeGroupByRowEventArgs e )
        {
            // A null group value is formatted as an empty string in the category description.
            string value = ( e.Row.Value != null ) ? e.Row.Value.ToString( ) : null;
            e.Row.Description = String.Format(
                CultureInfo.CurrentCulture, Resources.NumberFormat_Category, value );
            // Every group starts expanded so all columns are visible without clicking.
            e.Row.Expanded = true;
        }

        /// <summary>
        /// Provides a <see cref="UltraGrid"/> to the <see cref="AfterCellUpdate"/>
        /// event handler.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void UltraGrid_AfterCellUpdate( object sender, CellEventArgs e )
        {
            // Raised once per committed cell edit, whichever column changed, with no batching.
            OnValueChanged( EventArgs.Empty );
        }

        #endregion
        private const string Evt_ValueChanged = "ValueChanged";

        #region Nested class private fields

        /// <summary>
        /// Formating columns.
        /// </summary>
        private List<NumberFormatColumn> m_formats;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The grid displaying the formats.
        /// </summary>
        private UltraGrid m_grid;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( NumberFormatControl ) );
            m_grid = new UltraGrid();
            ( (ISupportInitialize)m_grid ).BeginInit();
            SuspendLayout();
            // 
            // m_grid
            // 
            resources.ApplyResources( m_grid, "m_grid" );
            m_grid.Name = "m_grid";
            // 
            // NumberFormatControl
            // 
            resources.ApplyResources( this, "$this" );
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add( m_grid );
            Name = "NumberFormatControl";
            ( (ISupportInitialize)m_grid ).EndInit();
            ResumeLayout( false );
        }

        #endregion
    }
}
