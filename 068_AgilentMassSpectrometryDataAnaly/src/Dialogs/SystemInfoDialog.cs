/*
 * Shows a grid of the process's loaded modules and of loaded assemblies, with version and assembly
 * details, and can export the grid as tab-separated text. ShowSystemInfo creates the dialog inside
 * a new AppDomain, pairs it with a SystemInfoLoader, shows it modally and then unloads the domain.
 * The loader fills the dialog when it is first shown and again on F5. Each load clears the list,
 * adds one row per process module with any assembly whose lowercased path matches, then adds the
 * assemblies that no module matched. Clear and AddItem share one lock around the item collection
 * the grid is bound to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// 显示系统信息
  /// </summary>
  public class SystemInfoDialog : Form
  {
    private const String CatBase = "SystemInfoDialog";
    private const String CatError = "[ERROR] " + CatBase;
    private const String CatEnter = "[ENTER] " + CatBase;
    private const String CatFinish = "[FINISH] " + CatBase;

    /// <summary>
    /// 静态函数 直接弹出系统信息窗口
    /// </summary>
    public static void ShowSystemInfo(IWin32Window parent)
    {
      // Both are declared outside the try so that finally can unload the domain even when creation
      // or the dialog throws.
      AppDomain domain = null;
      SystemInfoDialog dlg = null;
      try
      {
        using (new UIUtils.ShowWaitCursor())
        {
          // Creating the form in its own domain lets the Unload in finally discard it. The wait
          // cursor covers only domain and form creation, not the modal display.
          domain = AppDomain.CreateDomain("System Info");
          // Form derives from MarshalByRefObject, so this returns a proxy to a dialog living in
          // the new domain. If the as cast yields null, nothing is shown.
          dlg = domain.CreateInstanceAndUnwrap(
            typeof(SystemInfoDialog).Assembly.FullName,
            typeof(SystemInfoDialog).FullName
            ) as SystemInfoDialog;
        }
        if (dlg != null)
        {
          // The loader is created here, in the calling domain, and is reached from the dialog by
          // proxy, so the assemblies it enumerates are this domain's. It must be assigned before
          // ShowDialog, because OnShown calls it at once.
          using (SystemInfoLoader loader = new SystemInfoLoader(dlg))
          {
            dlg.Loader = loader;
            dlg.ShowDialog(parent);
          }
        }
      }
      catch (Exception ex)
      {
        // Logged under the error category and rethrown unchanged; finally still unloads the
        // domain.
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;
      }
      finally
      {
        if (domain != null)
        {
          AppDomain.Unload(domain);
        }
      }
    }

    /// <summary>
    /// Assigned by ShowSystemInfo before the dialog is shown; OnShown and the F5 handler call it
    /// directly.
    /// </summary>
    private SystemInfoLoader m_loader;

    // 锁用于遍历和添加
    private Object m_lock = new object();

    /// <summary>
    /// 构造函数
    /// </summary>
    public SystemInfoDialog()
    {
      InitializeComponent();
    }

    protected override void Dispose(Boolean disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
        components = null;
      }
      base.Dispose(disposing);
    }

    internal SystemInfoLoader Loader
    {
      get { return m_loader; }
      set { m_loader = value; }
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      m_loader.StartLoad();
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      base.OnClosing(e);
    }

    internal void Clear()
    {
      // Clear and AddItem take the same lock, so clearing for a reload cannot interleave with an
      // add to the bound collection.
      lock (m_lock)
      {
        m_items.Clear();
      }
    }

    internal void AddItem(SystemInfoItem item)
    {
      lock (m_lock)
      {
        m_items.Add(item);
      }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      // KeyPreview is set in InitializeComponent, so F5 reaches the form even while the grid has
      // focus, and it reruns the whole load, which clears the list first.
      if (Keys.F5 == e.KeyCode)
      {
        m_loader.StartLoad();
      }
    }

    private void OnButtonOk(object sender, EventArgs e)
    {
      // Setting OK as the result closes the modal dialog.
      DialogResult = DialogResult.OK;
    }

    private void OnButtonExportClick(object sender, EventArgs e)
    {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
        saveFileDialog.DefaultExt = "txt";

        // Cancelling the file picker writes nothing.
        if (DialogResult.OK != saveFileDialog.ShowDialog(this))
        {
          return;
        }

        try
        {
          // The output is one header line of column header texts, then one line per grid row. A
          // null cell becomes an empty field, so with three columns a row whose middle cell is
          // null is written as "a\t\tc" and the columns stay aligned.
          using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName))
          {
            for (int i = 0; i < m_gridView.Columns.Count; i++)
            {
              // The tab is written before each column after the first, so lines carry no trailing
              // tab.
              if (0 < i)
              {
                writer.Write('\t');
              }
              writer.Write(m_gridView.Columns[i].HeaderText);
            }
            writer.WriteLine();

            // write each line
            DataGridViewRowCollection rowCollection = m_gridView.Rows;
            for (int iRow = 0; iRow < rowCollection.Count; iRow++)
            {
              DataGridViewRow dgRow = rowCollection[iRow];
              // loop for the columns
              for (int i = 0; i < m_gridView.Columns.Count; i++)
              {
                if (0 < i)
                {
                  writer.Write('\t');
                }
                object value = dgRow.Cells[i].Value;
                if (value != null)
                {
                  writer.Write(value.ToString());
                }
              }
              writer.WriteLine();
            }
          }
        }
        catch (Exception ex)
        {
          // A failed write is logged and rethrown out of the click handler.
          Trace.WriteLineIf(ts.TraceError, ex, CatError);
          throw;
        }
      }
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemInfoDialog));
      this.m_buttonOk = new System.Windows.Forms.Button();
      this.m_buttonExport = new System.Windows.Forms.Button();
      this.m_gridView = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.fileVersionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.productNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.productVersionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.companyNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.fileDescriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Language = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.commentsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.internalNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.legalCopyrightDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.legalTrademarksDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IsPathced = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.IsDebug = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.IsSpecialBuild = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.IsPrivateBuild = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.privateBuildDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.specialBuildDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AssemblyTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AssemblyConfiguration = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AssemblyCulture = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Guid = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ComVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.m_items = new SystemInfoItemCollection(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
      this.SuspendLayout();
      // 
      // m_buttonOk
      // 
      resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
      this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_buttonOk.Name = "m_buttonOk";
      this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOk);
      // 
      // m_buttonExport
      // 
      resources.ApplyResources(this.m_buttonExport, "m_buttonExport");
      this.m_buttonExport.Name = "m_buttonExport";
      this.m_buttonExport.UseVisualStyleBackColor = true;
      this.m_buttonExport.Click += new System.EventHandler(this.OnButtonExportClick);
      // 
      // m_gridView
      // 
      this.m_gridView.AllowUserToAddRows = false;
      this.m_gridView.AllowUserToDeleteRows = false;
      this.m_gridView.AllowUserToResizeRows = false;
      resources.ApplyResources(this.m_gridView, "m_gridView");
      this.m_gridView.AutoGenerateColumns = false;
      this.m_gridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.m_gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.dataGridViewTextBoxColumn3,
        this.fileVersionDataGridViewTextBoxColumn,
        this.productNameDataGridViewTextBoxColumn,
        this.productVersionDataGridViewTextBoxColumn,
        this.companyNameDataGridViewTextBoxColumn,
        this.fileDescriptionDataGridViewTextBoxColumn,
        this.Language,
        this.dataGridViewTextBoxColumn6,
        this.commentsDataGridViewTextBoxColumn,
        this.internalNameDataGridViewTextBoxColumn,
        this.legalCopyrightDataGridViewTextBoxColumn,
        this.legalTrademarksDataGridViewTextBoxColumn,
        this.IsPathced,
        this.IsDebug,
        this.IsSpecialBuild,
        this.IsPrivateBuild,
        this.privateBuildDataGridViewTextBoxColumn,
        this.specialBuildDataGridViewTextBoxColumn,
        this.AssemblyTitle,
        this.AssemblyConfiguration,
        this.AssemblyCulture,
        this.Guid,
        this.ComVisible});
      this.m_gridView.DataSource = this.m_items;
      this.m_gridView.Name = "m_gridView";
      this.m_gridView.RowHeadersVisible = false;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.DataPropertyName = "Name";
      resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      // 
      // fileVersionDataGridViewTextBoxColumn
      // 
      this.fileVersionDataGridViewTextBoxColumn.DataPropertyName = "FileVersion";
      resources.ApplyResources(this.fileVersionDataGridViewTextBoxColumn, "fileVersionDataGridViewTextBoxColumn");
      this.fileVersionDataGridViewTextBoxColumn.Name = "fileVersionDataGridViewTextBoxColumn";
      this.fileVersionDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // productNameDataGridViewTextBoxColumn
      // 
      this.productNameDataGridViewTextBoxColumn.DataPropertyName = "ProductName";
      resources.ApplyResources(this.productNameDataGridViewTextBoxColumn, "productNameDataGridViewTextBoxColumn");
      this.productNameDataGridViewTextBoxColumn.Name = "productNameDataGridViewTextBoxColumn";
      this.productNameDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // productVersionDataGridViewTextBoxColumn
      // 
      this.productVersionDataGridViewTextBoxColumn.DataPropertyName = "ProductVersion";
      resources.ApplyResources(this.productVersionDataGridViewTextBoxColumn, "productVersionDataGridViewTextBoxColumn");
      this.productVersionDataGridViewTextBoxColumn.Name = "productVersionDataGridViewTextBoxColumn";
      this.productVersionDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // companyNameDataGridViewTextBoxColumn
      // 
      this.companyNameDataGridViewTextBoxColumn.DataPropertyName = "CompanyName";
      resources.ApplyResources(this.companyNameDataGridViewTextBoxColumn, "companyNameDataGridViewTextBoxColumn");
      this.companyNameDataGridViewTextBoxColumn.Name = "companyNameDataGridViewTextBoxColumn";
      this.companyNameDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // fileDescriptionDataGridViewTextBoxColumn
      // 
      this.fileDescriptionDataGridViewTextBoxColumn.DataPropertyName = "FileDescription";
      resources.ApplyResources(this.fileDescriptionDataGridViewTextBoxColumn, "fileDescriptionDataGridViewTextBoxColumn");
      this.fileDescriptionDataGridViewTextBoxColumn.Name = "fileDescriptionDataGridViewTextBoxColumn";
      this.fileDescriptionDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // Language
      // 
      this.Language.DataPropertyName = "Language";
      resources.ApplyResources(this.Language, "Language");
      this.Language.Name = "Language";
      this.Language.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn6
      // 
      this.dataGridViewTextBoxColumn6.DataPropertyName = "Location";
      resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
      this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
      this.dataGridViewTextBoxColumn6.ReadOnly = true;
      // 
      // commentsDataGridViewTextBoxColumn
      // 
      this.commentsDataGridViewTextBoxColumn.DataPropertyName = "Comments";
      resources.ApplyResources(this.commentsDataGridViewTextBoxColumn, "commentsDataGridViewTextBoxColumn");
      this.commentsDataGridViewTextBoxColumn.Name = "commentsDataGridViewTextBoxColumn";
      this.commentsDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // internalNameDataGridViewTextBoxColumn
      // 
      this.internalNameDataGridViewTextBoxColumn.DataPropertyName = "InternalName";
      resources.ApplyResources(this.internalNameDataGridViewTextBoxColumn, "internalNameDataGridViewTextBoxColumn");
      this.internalNameDataGridViewTextBoxColumn.Name = "internalNameDataGridViewTextBoxColumn";
      this.internalNameDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // legalCopyrightDataGridViewTextBoxColumn
      // 
      this.legalCopyrightDataGridViewTextBoxColumn.DataPropertyName = "LegalCopyright";
      resources.ApplyResources(this.legalCopyrightDataGridViewTextBoxColumn, "legalCopyrightDataGridViewTextBoxColumn");
      this.legalCopyrightDataGridViewTextBoxColumn.Name = "legalCopyrightDataGridViewTextBoxColumn";
      this.legalCopyrightDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // legalTrademarksDataGridViewTextBoxColumn
      // 
      this.legalTrademarksDataGridViewTextBoxColumn.DataPropertyName = "LegalTrademarks";
      resources.ApplyResources(this.legalTrademarksDataGridViewTextBoxColumn, "legalTrademarksDataGridViewTextBoxColumn");
      this.legalTrademarksDataGridViewTextBoxColumn.Name = "legalTrademarksDataGridViewTextBoxColumn";
      this.legalTrademarksDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // IsPathced
      // 
      this.IsPathced.DataPropertyName = "IsPathced";
      resources.ApplyResources(this.IsPathced, "IsPathced");
      this.IsPathced.Name = "IsPathced";
      this.IsPathced.ReadOnly = true;
      this.IsPathced.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // IsDebug
      // 
      this.IsDebug.DataPropertyName = "IsDebug";
      resources.ApplyResources(this.IsDebug, "IsDebug");
      this.IsDebug.Name = "IsDebug";
      this.IsDebug.ReadOnly = true;
      this.IsDebug.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // IsSpecialBuild
      // 
      this.IsSpecialBuild.DataPropertyName = "IsSpecialBuild";
      resources.ApplyResources(this.IsSpecialBuild, "IsSpecialBuild");
      this.IsSpecialBuild.Name = "IsSpecialBuild";
      this.IsSpecialBuild.ReadOnly = true;
      this.IsSpecialBuild.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // IsPrivateBuild
      // 
      this.IsPrivateBuild.DataPropertyName = "IsPrivateBuild";
      resources.ApplyResources(this.IsPrivateBuild, "IsPrivateBuild");
      this.IsPrivateBuild.Name = "IsPrivateBuild";
      this.IsPrivateBuild.ReadOnly = true;
      this.IsPrivateBuild.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // privateBuildDataGridViewTextBoxColumn
      // 
      this.privateBuildDataGridViewTextBoxColumn.DataPropertyName = "PrivateBuild";
      resources.ApplyResources(this.privateBuildDataGridViewTextBoxColumn, "privateBuildDataGridViewTextBoxColumn");
      this.privateBuildDataGridViewTextBoxColumn.Name = "privateBuildDataGridViewTextBoxColumn";
      this.privateBuildDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // specialBuildDataGridViewTextBoxColumn
      // 
      this.specialBuildDataGridViewTextBoxColumn.DataPropertyName = "SpecialBuild";
      resources.ApplyResources(this.specialBuildDataGridViewTextBoxColumn, "specialBuildDataGridViewTextBoxColumn");
      this.specialBuildDataGridViewTextBoxColumn.Name = "specialBuildDataGridViewTextBoxColumn";
      this.specialBuildDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // AssemblyTitle
      // 
      this.AssemblyTitle.DataPropertyName = "AssemblyTitle";
      resources.ApplyResources(this.AssemblyTitle, "AssemblyTitle");
      this.AssemblyTitle.Name = "AssemblyTitle";
      this.AssemblyTitle.ReadOnly = true;
      // 
      // AssemblyConfiguration
      // 
      this.AssemblyConfiguration.DataPropertyName = "AssemblyConfiguration";
      resources.ApplyResources(this.AssemblyConfiguration, "AssemblyConfiguration");
      this.AssemblyConfiguration.Name = "AssemblyConfiguration";
      this.AssemblyConfiguration.ReadOnly = true;
      // 
      // AssemblyCulture
      // 
      this.AssemblyCulture.DataPropertyName = "AssemblyCulture";
      resources.ApplyResources(this.AssemblyCulture, "AssemblyCulture");
      this.AssemblyCulture.Name = "AssemblyCulture";
      this.AssemblyCulture.ReadOnly = true;
      // 
      // Guid
      // 
      this.Guid.DataPropertyName = "Guid";
      resources.ApplyResources(this.Guid, "Guid");
      this.Guid.Name = "Guid";
      this.Guid.ReadOnly = true;
      // 
      // ComVisible
      // 
      this.ComVisible.DataPropertyName = "ComVisible";
      resources.ApplyResources(this.ComVisible, "ComVisible");
      this.ComVisible.Name = "ComVisible";
      this.ComVisible.ReadOnly = true;
      // 
      // m_items
      // 
      this.m_items.AllowEdit = true;
      this.m_items.AllowNew = true;
      this.m_items.AllowRemove = true;
      this.m_items.RaiseListChangedEvents = true;
      this.m_items.SynchronizeInvoke = this;
      // 
      // SystemInfoDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_buttonExport);
      this.Controls.Add(this.m_buttonOk);
      this.Controls.Add(this.m_gridView);
      this.KeyPreview = true;
      this.MinimizeBox = false;
      this.Name = "SystemInfoDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button m_buttonOk;
    private System.Windows.Forms.DataGridView m_gridView;
    /// <summary>
    /// The grid's data source, changed by Clear and AddItem under m_lock.
    /// </summary>
    private SystemInfoItemCollection m_items;
    private System.Windows.Forms.Button m_buttonExport;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewTextBoxColumn fileVersionDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn productNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn productVersionDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn companyNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn fileDescriptionDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn Language;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private System.Windows.Forms.DataGridViewTextBoxColumn commentsDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn internalNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn legalCopyrightDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn legalTrademarksDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsPathced;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsDebug;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsSpecialBuild;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsPrivateBuild;
    private System.Windows.Forms.DataGridViewTextBoxColumn privateBuildDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn specialBuildDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn AssemblyTitle;
    private System.Windows.Forms.DataGridViewTextBoxColumn AssemblyConfiguration;
    private System.Windows.Forms.DataGridViewTextBoxColumn AssemblyCulture;
    private System.Windows.Forms.DataGridViewTextBoxColumn Guid;
    private System.Windows.Forms.DataGridViewCheckBoxColumn ComVisible;
  }

  /// <summary>
  /// A MarshalByRefObject, so the dialog in the other domain calls it through a proxy and its
  /// loading code runs in the domain that created it.
  /// </summary>
  internal class SystemInfoLoader : MarshalByRefObject, IDisposable
  {
    private SystemInfoDialog m_dialog;

    internal SystemInfoLoader(SystemInfoDialog dialog)
    {
      m_dialog = dialog;
    }

    void IDisposable.Dispose()
    {

    }

    internal void StartLoad()
    {
      _StartLoad();
    }

    private void _StartLoad()
    {
      // Any exception ends the load silently, and the rows added before the failure stay in the
      // list.
      try
      {
        // Each load starts from an empty list, so F5 replaces the rows rather than appending to
        // them.
        m_dialog.Clear();
        // Invariant lowercasing gives assembly locations and module file names the same key form,
        // so the path match further down ignores case.
        CultureInfo culture = CultureInfo.InvariantCulture;
        Dictionary<String, Assembly> assemblies = new Dictionary<String, Assembly>();

        // 将其加入可以获得加载的程序集（省得重复添加）
        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        {
          // Dynamic assemblies have no file location, so they are keyed by full name and repeats
          // are skipped. File-backed ones are keyed by lowercased path, and repeated paths are
          // skipped as well.
          if (a.IsDynamic)
          {
            if (!assemblies.ContainsKey(a.FullName))
            {
              assemblies.Add(a.FullName, a);
            }
          }
          else if (!assemblies.ContainsKey(a.Location.ToLower(culture)))
          {
            assemblies.Add(a.Location.ToLower(culture), a);
          }
        }

        // 将所有加载的模块加入
        Process process = Process.GetCurrentProcess();
        // Each module gets a row built from its file version info. When its lowercased path
        // matches an assembly, that assembly is attached and removed from the dictionary, so a
        // managed DLL that is both a module and an assembly yields one row, and a DLL with no
        // matching assembly yields a row without assembly data.
        foreach (ProcessModule pm in process.Modules)
        {
          String fn = pm.FileName.ToLower(culture);
          Assembly asm = assemblies.ContainsKey(fn) ? assemblies[fn] : null;
          SystemInfoItem item = new SystemInfoItem(pm.FileVersionInfo, asm);
          m_dialog.AddItem(item);
          if (null != asm)
          {
            assemblies.Remove(fn);
          }
        }

        // 将剩余的程序集（在添加模块时未加入的程序集）全部加入
        foreach (Assembly a in assemblies.Values)
        {
          // Assemblies with no matching module, including dynamic ones keyed by full name, get a
          // row without file version info.
          SystemInfoItem item = new SystemInfoItem(null, a);
          Object[] attributes = a.GetCustomAttributes(false);
          m_dialog.AddItem(item);
        }
      }
      catch
      {
        // don't care
      }
    }
  }
}
