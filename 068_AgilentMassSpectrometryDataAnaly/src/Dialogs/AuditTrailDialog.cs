/*
 * Shows the entries of an audit trail in a filterable grid with a context menu for printing, print
 * preview, exporting and grouping by name. The constructor keeps the IAuditTrail and sets column
 * captions and formats. OnShown locks the trail, binds the returned data set and sets wrapping and
 * widths. OnClosing ends any cell edit, drops the data set and unlocks the trail, so a lock taken
 * on show is always paired with an unlock on close. Menu clicks pass each item's string Tag
 * through ExecuteTool to _ExecuteTool, and row filtering refreshes the row count in the status
 * bar.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  public class AuditTrailDialog : System.Windows.Forms.Form
  {
     #region Private member variables
     /// <summary>
     /// Category passed to Trace.WriteLineIf when ExportGrid logs an exception.
     /// </summary>
     private const string CatError = "[ERROR] AuditTrailDialog";

    /// <summary>
    /// Trail locked in OnShown and unlocked in OnClosing.
    /// </summary>
    private IAuditTrail m_auditTrail = null;
    /// <summary>
    /// Holds the data set returned by LockAuditTrail; it is null before OnShown and after
    /// OnClosing.
    /// </summary>
    private AuditTrailDataSet m_dataset = null;
    /// <summary>
    /// Re-entrancy flag for UpdateStatusBar.
    /// </summary>
    private bool m_updatingStatusbar = false;

    private System.ComponentModel.IContainer components;
    private BindingSource m_entryBindingSource;
    private AuditTrailGrid m_grid;
    private ContextMenuStrip m_contextMenuStrip;
    private ToolStripMenuItem printToolStripMenuItem;
    private ToolStripMenuItem exportToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem groupByNameToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem printPreviewToolStripMenuItem;
    private ToolStripStatusLabel m_toolStripStatusLabel;
    private ToolStripStatusLabel m_statusLabelCount;
    private StatusStrip m_statusStrip;
    private Button buttonClose;
    #endregion Private member variables

    #region Constructors
    /// <summary>
    /// Only stores the trail; no data is loaded until the form is shown.
    /// </summary>
    public AuditTrailDialog( IAuditTrail auditTrail )
    {
      this.m_auditTrail = auditTrail;

      this.InitializeComponent();

      #region Columns
      // The keys used below must match the column keys added to the "Entry" band in
      // InitializeComponent.
      UltraGridBand g = m_grid.DisplayLayout.Bands[0];

      g.Columns["ID"].Header.Caption = Resources.AuditTrailColumn_ID;
      g.Columns["Name"].Header.Caption = Resources.AuditTrailColumn_Name;
      g.Columns["User"].Header.Caption = Resources.AuditTrailColumn_User;
      g.Columns["Time"].Header.Caption = Resources.AuditTrailColumn_Time;
      g.Columns["Action"].Header.Caption = Resources.AuditTrailColumn_Action;
      g.Columns["Reason"].Header.Caption = Resources.AuditTrailColumn_Reason;
      g.Columns["Comment"].Header.Caption = Resources.AuditTrailColumn_Comment;
      g.Columns["Succeeded"].Header.Caption = Resources.AuditTrailColumn_Succeeded;
      g.Columns["Message"].Header.Caption = Resources.AuditTrailColumn_Message;
      g.Columns["Exception"].Header.Caption = Resources.AuditTrailColumn_Exception;
      g.Columns["InSession"].Header.Caption = Resources.AuditTrailColumn_InSession;


      // Using Info for formation for DateTime so that time zone offset is used in format string
      // Derived from calling DateTime.ToString() 
      //
      DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;
      // The culture's short date and time patterns are joined with "zzz", which adds the UTC
      // offset; for en-US this gives "M/d/yyyy h:mm tt zzz", e.g. "3/4/2020 1:05 PM -05:00".
      g.Columns["Time"].Format = string.Format( CultureInfo.InvariantCulture, "{0} {1} zzz", info.ShortDatePattern, info.ShortTimePattern );

      foreach( var col in g.Columns )
        col.CellMultiLine = DefaultableBoolean.True;

      #endregion Columns

      // These settings override the designer values: row selectors become visible, and AutoFree
      // lets each row take its own height so wrapped text can fit.
      m_grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
      m_grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
    }
    #endregion Constructors

    #region Overrides
    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );

      this.Update();
    }

    /// <summary>
    /// Skips a column name that is not in the band instead of failing.
    /// </summary>
    private static void SetColumnWidth( UltraGridBand band, string name, int width )
    {
      if( band.Columns.Exists( name ) )
      {
        var col = band.Columns[name];
        col.Width = width;
      }
    }

    protected override void OnShown( EventArgs e )
    {
      base.OnShown( e );

      using( new UIUtils.ShowWaitCursor( this ) )
      {
        // The wait cursor covers both locking and binding. Binding the real data set replaces the
        // designer's type-only DataSource, and only then does the grid get rows.
        this.m_dataset = this.m_auditTrail.LockAuditTrail();
        this.m_entryBindingSource.DataSource = m_dataset;

        // 
        // Trick to show very long strings wrapped in row
        // 
        if( 0 < m_grid.DisplayLayout.Bands.Count )
        {
          var band = m_grid.DisplayLayout.Bands[0];

          foreach( var column in band.Columns )
          {
            // Together with CellMultiLine and AutoFree row sizing, WrapText lets long strings wrap
            // inside the row instead of being cut off.
            if( typeof( string ) == column.DataType )
              column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.WrapText;
          }

          // Widths are looked up by the data set's column names, so a renamed column is skipped
          // rather than causing an error.
          SetColumnWidth( band, m_dataset.Entry.ActionColumn.ColumnName, 400 );
          SetColumnWidth( band, m_dataset.Entry.MessageColumn.ColumnName, 200 );
        }
      }
     }

    protected override void OnClosing( CancelEventArgs e )
    {
      // Comment is the only column not marked NoEdit; leaving edit mode here ends any edit in
      // progress before the data set is released and the trail is unlocked.
      if( 0 != (m_grid.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InEdit) )
        m_grid.PerformAction( Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode );

      this.m_dataset = null;
      // Pairs with LockAuditTrail in OnShown.
      this.m_auditTrail.UnlockAuditTrail();

      base.OnClosing( e );
    }
    #endregion Overrides

    /// <summary>
    /// BeginInvoke queues the action, so it runs after the ItemClicked handler has returned; the
    /// tag travels as the sender argument.
    /// </summary>
    private void ExecuteTool( string tag )
    {
      this.BeginInvoke( new EventHandler( _ExecuteTool ), tag, null );
    }

    private void _ExecuteTool( object sender, EventArgs e )
    {
      // A null or unknown key matches no case and does nothing.
      string toolKey = sender as string;
      switch( toolKey )
      {
        case "Print":
          Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.PrintUtils.PrintGrid( true, m_grid );
          break;

        case "PrintPreview":
          Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.PrintUtils.PrintPreviewGrid( m_grid );
          break;

        case "Export":
          this.ExportGrid();
          break;

        case "GroupByName":
          // Toggles grouping: when already grouped, return to the vertical view and remove the
          // Name sort, which also removes the group.
          if( ViewStyleBand.OutlookGroupBy == m_grid.DisplayLayout.ViewStyleBand )
          {
            m_grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
            UltraGridBand band = m_grid.DisplayLayout.Bands["Entry"];
            if( band.SortedColumns.Exists( "Name" ) )
              band.SortedColumns.Remove( "Name" );
          }
          else
          {
            // The group-by box stays hidden, so grouping can be changed only from this menu item.
            m_grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            m_grid.DisplayLayout.GroupByBox.Hidden = true;
            UltraGridBand band = m_grid.DisplayLayout.Bands["Entry"];

            // Keeps any existing Name sort direction; e.g. a descending Name sort is re-added as a
            // descending group (the third argument makes it a group-by column).
            bool descending = false;
            if( band.SortedColumns.Exists( "Name" ) )
            {
              descending = SortIndicator.Descending == band.SortedColumns["Name"].SortIndicator;
              band.SortedColumns.Remove( "Name" );
            }
            band.SortedColumns.Add( "Name", descending, true );
          }
          
          break;
      }
    }

    /// <summary>
    /// Sets an item's check mark from the grid's current view style, for either a menu item or a
    /// tool strip button; other tags are left unchanged.
    /// </summary>
    private void SetToolState( ToolStripItem item )
    {
      string toolKey = item.Tag as string;
      switch( toolKey )
      {
        case "GroupByName":
          {
            bool check = ViewStyleBand.OutlookGroupBy == m_grid.DisplayLayout.ViewStyleBand;
            var menuItem = item as ToolStripMenuItem;
            var button = item as ToolStripButton;

            if( null != menuItem )
              menuItem.Checked = check;

            if( null != button )
              button.Checked = check;
          }
          break;
      }
    }

    /// <summary>
    /// Refreshes the row count each time the grid raises FilterRow.
    /// </summary>
    private void OnGridFilterRow( object sender, FilterRowEventArgs e )
    {
      this.UpdateStatusBar();
    }

    private void UpdateStatusBar()
    {
      // A nested call while the flag is set returns at once; finally clears the flag even if
      // formatting throws.
      if( !m_updatingStatusbar )
      {
        try
        {
          m_updatingStatusbar = true;

          // Counts only the rows that remain visible after filtering.
          int count = m_grid.Rows.VisibleRowCount;

          m_statusLabelCount.Text = string.Format( CultureInfo.CurrentUICulture, Resources.AuditTrailStatus_Count, count );
        }
        finally
        {
          m_updatingStatusbar = false;
        }
      }
    }

    /// <summary>
    /// Updates check marks just before the menu is shown, so they match the current grid state.
    /// </summary>
    private void OnContextMenuOpening( object sender, CancelEventArgs e )
    {
      foreach( ToolStripItem item in m_contextMenuStrip.Items )
        SetToolState( item );
    }

    private void OnContextMenuItemClicked( object sender, ToolStripItemClickedEventArgs e )
    {
      ExecuteTool( e.ClickedItem.Tag as string );
    }

    private void ExportGrid()
    {
      using( var dialog = new SaveFileDialog() )
      {
        StringBuilder filter = new StringBuilder();
        // The order of this filter sets FilterIndex: 1 xlsx, 2 csv, 3 txt, 4 xml.
        filter.AppendFormat( CultureInfo.CurrentUICulture, "{0} (*.xlsx)|*.xlsx|{1} (*.csv)|*.csv|{2} (*.txt)|*.txt|{3} (*.xml)|*.xml",
                                                            Resources.Label_ExcelFiles, 
                                                            Resources.Label_CSVFiles, 
                                                            Resources.Label_TabDelimitedFiles, 
                                                            Resources.Label_XMLFiles );

        dialog.Title = Resources.Title_Export;
        dialog.Filter = filter.ToString();

        string lastFolder = UIConfiguration.LastFileFolder;
        if( !string.IsNullOrEmpty( lastFolder ) && Directory.Exists( lastFolder ) )
          dialog.InitialDirectory = lastFolder;

        if( DialogResult.OK != dialog.ShowDialog( this ) )
          return;

        // The folder is saved as soon as a file is chosen, even if the export that follows fails.
        UIConfiguration.LastFileFolder = Path.GetDirectoryName( dialog.FileName );

        StreamWriter writer = null;
        try
        {
          GridExporter exporter = null;
          // FilterIndex is 1-based and matches the filter order above.
          switch( dialog.FilterIndex )
          {
            // Excel
            case 1:
              exporter = new GridExcelExporter( dialog.FileName );
              break;

            // CSV
            case 2:
              // Only the text exports create a StreamWriter here; the finally block flushes and
              // disposes it.
              writer = new StreamWriter( new FileStream( dialog.FileName, FileMode.Create, FileAccess.Write ), System.Text.Encoding.Default );
              exporter = new GridTextExporter( writer, "," );
              break;

            // Tabbed
            case 3:
              writer = new StreamWriter( new FileStream( dialog.FileName, FileMode.Create, FileAccess.Write ), System.Text.Encoding.Default );
              exporter = new GridTextExporter( writer, "\t" );
              break;


            case 4:
              exporter = new GridXmlExporter( new XmlTextWriter( new FileStream( dialog.FileName, FileMode.Create, FileAccess.Write ), System.Text.Encoding.UTF8 ) { Formatting = Formatting.Indented }, "AuditTrail" );
              break;

            default:
              // Returning inside try still runs finally; writer is null at that point, so nothing
              // is disposed.
              return;
          }

          // Exports every row, not just the filtered ones.
          exporter.Export( m_grid, GridExportMode.AllRows );
          exporter.Dispose();
        }
        catch( IOException ioException )
        {
          // IO, access and security failures are traced and shown to the user; any other exception
          // is traced and then rethrown.
          Trace.WriteLineIf( ts.TraceError, ioException, CatError );
          UIUtils.Utilities.ShowExceptionMessage( this, ioException );
        }
        catch( UnauthorizedAccessException unauthorizedAccessException )
        {
          Trace.WriteLineIf( ts.TraceError, unauthorizedAccessException, CatError );
          UIUtils.Utilities.ShowExceptionMessage( this, unauthorizedAccessException );
        }
        catch( System.Security.SecurityException securityException )
        {
          Trace.WriteLineIf( ts.TraceError, securityException, CatError );
          UIUtils.Utilities.ShowExceptionMessage( this, securityException );
        }
        catch( Exception exception )
        {
          Trace.WriteLineIf( ts.TraceError, exception, CatError );
          throw;
        }
        finally
        {
          if( null != writer )
          {
            writer.Flush();
            writer.Dispose();
          }
        }
      }
    }

    private void OnGridBeforeCustomRowFilterDialog( object sender, BeforeCustomRowFilterDialogEventArgs e )
    {
      // Turns on the help button of the custom filter dialog; the help button and a help request
      // both open the same help topic.
      e.CustomRowFiltersDialog.HelpButton = true;
      e.CustomRowFiltersDialog.HelpButtonClicked += new System.ComponentModel.CancelEventHandler( CustomRowFilterDialogHelpButtonClicked );
      e.CustomRowFiltersDialog.HelpRequested += new System.Windows.Forms.HelpEventHandler( CustomRowFilterDialogHelpRequested );
    }

    private static void CustomRowFilterDialogHelpButtonClicked( object sender, System.ComponentModel.CancelEventArgs e )
    {
      ShowCustomRowFilterDialogHelp( sender );
    }

    private static void CustomRowFilterDialogHelpRequested( object sender, System.Windows.Forms.HelpEventArgs e )
    {
      ShowCustomRowFilterDialogHelp( sender );
    }

    /// <summary>
    /// The sender is not used; the topic is always the same.
    /// </summary>
    private static void ShowCustomRowFilterDialogHelp( object sender )
    {
      UIUtils.HelpUtils.ShowQuantHtmlHelp( UIUtils.HelpUtils.enter_filter_criteria_dialog_box );
    }



    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // components holds the binding source and the context menu created in InitializeComponent.
      if( disposing && ( null != components ) )
        components.Dispose();

      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AuditTrailDialog ) );
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand( "Entry", -1 );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "ID" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Name" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "User" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Time", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Action" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Reason" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Comment" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Succeeded" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Message" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "Exception" );
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn( "InSession" );
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.m_entryBindingSource = new System.Windows.Forms.BindingSource( this.components );
      this.m_grid = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.AuditTrailGrid();
      this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
      this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.groupByNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_statusLabelCount = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_statusStrip = new System.Windows.Forms.StatusStrip();
      this.buttonClose = new System.Windows.Forms.Button();
      ( (System.ComponentModel.ISupportInitialize)( this.m_entryBindingSource ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_grid ) ).BeginInit();
      this.m_contextMenuStrip.SuspendLayout();
      this.m_statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_entryBindingSource
      // 
      this.m_entryBindingSource.DataMember = "Entry";
      this.m_entryBindingSource.DataSource = typeof( Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.AuditTrailDataSet );
      // 
      // m_grid
      // 
      resources.ApplyResources( this.m_grid, "m_grid" );
      this.m_grid.ContextMenuStrip = this.m_contextMenuStrip;
      this.m_grid.DataSource = this.m_entryBindingSource;
      appearance1.TextTrimming = Infragistics.Win.TextTrimming.Word;
      this.m_grid.DisplayLayout.BandsSerializer.Add( ultraGridBand1 );
      this.m_grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.m_grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
      this.m_grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.m_grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
      this.m_grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
      this.m_grid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
      this.m_grid.DisplayLayout.Override.HeaderAppearance = appearance1;
      this.m_grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.m_grid.DisplayLayout.Override.MaxSelectedRows = 1;
      this.m_grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.m_grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.m_grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.InGroupByRows;
      this.m_grid.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
      this.m_grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
      this.m_grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.m_grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
      this.m_grid.Exporting = false;
      this.m_grid.LastRawBandName = null;
      this.m_grid.LastRawColumnName = null;
      this.m_grid.Name = "m_grid";
      ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn1.Header.VisiblePosition = 0;
      ultraGridColumn1.Hidden = true;
      ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn2.Header.VisiblePosition = 1;
      ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn3.Header.VisiblePosition = 2;
      ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      resources.ApplyResources( ultraGridColumn4, "ultraGridColumn4" );
      ultraGridColumn4.Header.VisiblePosition = 3;
      ultraGridColumn4.Width = 143;
      ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn5.Header.VisiblePosition = 4;
      ultraGridColumn5.Width = 156;
      ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn6.Header.VisiblePosition = 5;
      ultraGridColumn6.Width = 150;
      ultraGridColumn7.Header.VisiblePosition = 6;
      ultraGridColumn7.Width = 156;
      ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn8.Header.VisiblePosition = 7;
      ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn9.Header.VisiblePosition = 8;
      ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn10.Header.VisiblePosition = 9;
      ultraGridColumn10.Hidden = true;
      ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn11.Header.VisiblePosition = 10;
      ultraGridBand1.Columns.AddRange( new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11} );
      resources.ApplyResources( ultraGridBand1, "ultraGridBand1" );
      this.m_grid.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler( this.OnGridBeforeCustomRowFilterDialog );
      this.m_grid.FilterRow += new Infragistics.Win.UltraWinGrid.FilterRowEventHandler( this.OnGridFilterRow );
      // 
      // m_contextMenuStrip
      // 
      this.m_contextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.toolStripMenuItem1,
            this.groupByNameToolStripMenuItem,
            this.toolStripMenuItem2,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem} );
      this.m_contextMenuStrip.Name = "m_contextMenuStrip";
      resources.ApplyResources( this.m_contextMenuStrip, "m_contextMenuStrip" );
      this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler( this.OnContextMenuOpening );
      this.m_contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler( this.OnContextMenuItemClicked );
      // 
      // exportToolStripMenuItem
      // 
      this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
      resources.ApplyResources( this.exportToolStripMenuItem, "exportToolStripMenuItem" );
      this.exportToolStripMenuItem.Tag = "Export";
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources( this.toolStripMenuItem1, "toolStripMenuItem1" );
      // 
      // groupByNameToolStripMenuItem
      // 
      this.groupByNameToolStripMenuItem.Name = "groupByNameToolStripMenuItem";
      resources.ApplyResources( this.groupByNameToolStripMenuItem, "groupByNameToolStripMenuItem" );
      this.groupByNameToolStripMenuItem.Tag = "GroupByName";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources( this.toolStripMenuItem2, "toolStripMenuItem2" );
      // 
      // printToolStripMenuItem
      // 
      this.printToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.PRINT;
      resources.ApplyResources( this.printToolStripMenuItem, "printToolStripMenuItem" );
      this.printToolStripMenuItem.Name = "printToolStripMenuItem";
      this.printToolStripMenuItem.Tag = "Print";
      // 
      // printPreviewToolStripMenuItem
      // 
      this.printPreviewToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.PRINTPREVIEW;
      resources.ApplyResources( this.printPreviewToolStripMenuItem, "printPreviewToolStripMenuItem" );
      this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
      this.printPreviewToolStripMenuItem.Tag = "PrintPreview";
      // 
      // m_toolStripStatusLabel
      // 
      this.m_toolStripStatusLabel.Name = "m_toolStripStatusLabel";
      resources.ApplyResources( this.m_toolStripStatusLabel, "m_toolStripStatusLabel" );
      this.m_toolStripStatusLabel.Spring = true;
      // 
      // m_statusLabelCount
      // 
      this.m_statusLabelCount.Name = "m_statusLabelCount";
      resources.ApplyResources( this.m_statusLabelCount, "m_statusLabelCount" );
      // 
      // m_statusStrip
      // 
      this.m_statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripStatusLabel,
            this.m_statusLabelCount} );
      resources.ApplyResources( this.m_statusStrip, "m_statusStrip" );
      this.m_statusStrip.Name = "m_statusStrip";
      // 
      // buttonClose
      // 
      resources.ApplyResources( this.buttonClose, "buttonClose" );
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.UseVisualStyleBackColor = true;
      // 
      // AuditTrailDialog
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonClose;
      this.Controls.Add( this.buttonClose );
      this.Controls.Add( this.m_grid );
      this.Controls.Add( this.m_statusStrip );
      this.MinimizeBox = false;
      this.Name = "AuditTrailDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      ( (System.ComponentModel.ISupportInitialize)( this.m_entryBindingSource ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.m_grid ) ).EndInit();
      this.m_contextMenuStrip.ResumeLayout( false );
      this.m_statusStrip.ResumeLayout( false );
      this.m_statusStrip.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();

    }
    #endregion
  }
}
