/*
 * Lets the user edit an unknowns-analysis method, either loaded from the compliance storage or
 * started from defaults, and then save it back. Initialize or InitNew must run before the dialog
 * is shown. Either one fills the owned dataset and binds it to the embedded MethodControl. Save
 * copies the control's values into that dataset, writes it to a local method folder, and uploads
 * it under the remembered path and revision. If no path is set, it first asks the user for one.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities; // not the DataAnalysis.Utilities namespace
  public class LibraryMethodDialog : Form
  {
    #region locals
    private const string CatError = "[ERROR] LibraryMethodDialog";
    private ICompliance m_compliance;
    /// <summary>
    /// A null path marks an unsaved method, so saving shows a file-save dialog instead of
    /// overwriting.
    /// </summary>
    private string m_methodPath = null;
    private string m_revisionNumber = null;
    /// <summary>
    /// The dialog owns this dataset: it is disposed before a reload and whenever Initialize fails.
    /// </summary>
    private UnknownsAnalysisDataSet m_dataSet = null;
    #endregion

    #region ctor
    public LibraryMethodDialog(ICompliance compliance)
    {
      InitializeComponent();
      m_compliance = compliance;
    }
    #endregion

    #region public accessors
    public string MethodPath { get { return m_methodPath; } }
    public MethodControl MethodControl { get { return m_methodControl; } }
    #endregion

    #region public operations
    public void Initialize(string methodPath, string revisionNumber, string referenceSampleFilePath)
    {
      try
      {
        // Dropping the old dataset first keeps a repeated Initialize from leaking it, and lets the
        // null check further down start fresh.
        if (null != m_dataSet)
        {
          m_dataSet.Dispose();
          m_dataSet = null;
        }

        IDataStorage dataStorage = m_compliance.DataStorage;
        IBatchFileService batchFileService = m_compliance.BatchFileService;
        // The existence check runs before impersonation, and its message names only the file name
        // of the path.
        if (!batchFileService.MethodExists(methodPath))
          throw new UnknownsAnalysisException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Msg_MethodNotExists, dataStorage.GetFileName(methodPath)));

        using (m_compliance.Impersonate())
        {
          // An empty revision resolves to the latest one, and that resolved value is what gets
          // stored for later saves.
          if (string.IsNullOrEmpty(revisionNumber))
            revisionNumber = batchFileService.GetLatestMethodRevisionNumber(methodPath);

          batchFileService.PrepareMethod(methodPath, revisionNumber);
          string methodDir = batchFileService.TranslateMethodToLocalPath(methodPath, revisionNumber);
          // An existing local folder without the unified method file gets the default method. A
          // missing folder still goes on to LoadMethod.
          if (System.IO.Directory.Exists(methodDir) && !System.IO.File.Exists(MethodUtils.UnifiedMethodFilePath(methodDir)))
            m_dataSet = MethodUtils.GetDefaultMethod();

          if (null == m_dataSet)
          {
            m_dataSet = new UnknownsAnalysisDataSet();
            MethodUtils.LoadMethod(methodDir, m_dataSet);
          }
        }

        // The first sample supplies the batch and sample IDs. With no samples, both are passed as
        // 0.
        var sample = (0 < m_dataSet.Sample.Count) ? m_dataSet.Sample[0] : null;
        m_methodControl.Initialize(m_compliance, m_dataSet, sample != null ? sample.BatchID : 0, sample != null ? sample.SampleID : 0, referenceSampleFilePath);

        // Path and revision are recorded only after every step succeeded, so a failed call leaves
        // them unchanged.
        m_methodPath = methodPath;
        m_revisionNumber = revisionNumber;
      }
      catch (Exception e)
      {
        Trace.WriteLineIf(ts.TraceError, e, CatError);
        // A partly built dataset is released before the exception is rethrown to the caller.
        if (null != m_dataSet)
        {
          m_dataSet.Dispose();
          m_dataSet = null;
        }

        throw;
      }
    }

    /// <summary>
    /// Starts from the default method with no path or revision, so the first save asks where to
    /// store it.
    /// </summary>
    public void InitNew(string referenceSampleFilePath)
    {
      m_dataSet = MethodUtils.GetDefaultMethod();
      m_methodControl.Initialize(m_compliance, m_dataSet, 0, 0, referenceSampleFilePath);

      m_methodPath = null;
      m_revisionNumber = null;
    }
    #endregion

    #region private operations
    private void ButtonSaveAndExit_Click(object sender, EventArgs e)
    {
      var dataStorage = m_compliance.DataStorage;
      var batchFileService = m_compliance.BatchFileService;
      try
      {
        // transfer from UI to method dataset
        m_methodControl.ApplyTo(m_dataSet);

        if (string.IsNullOrEmpty(m_methodPath))
        {
          using (var methodDialog = m_compliance.GetUI<IComplianceUI>().CreateMethodDialog(FileDialogMode.FileSave))
          {
            methodDialog.IndividualFileExtensions = new[] { "uamethod.xml" };
            string initialFolder = UIConfiguration.LastMethodFolder;
            if (!string.IsNullOrEmpty(initialFolder) && dataStorage.FolderExists(initialFolder))
              methodDialog.InitialFolder = initialFolder;
            // Cancelling the file dialog returns and leaves this dialog open. The dataset already
            // holds the applied UI values.
            if (DialogResult.OK != methodDialog.ShowDialog(this))
              return;

            string methodPath = methodDialog.PathName;
            // A newly named method is stored under the storage's initial revision number.
            string revisionNumber = m_compliance.DataStorage.InitialRevisionNumber;
            string methodDir = batchFileService.TranslateMethodToLocalPath(methodPath, revisionNumber);

            using (m_compliance.Impersonate())
            {
              using (new ShowWaitCursor(this))
              {
                // The method is written to the local folder first, and that folder is then
                // uploaded to the storage.
                MethodUtils.SaveMethod(m_dataSet, methodDir);
                m_compliance.BatchFileService.UploadMethod(methodPath, revisionNumber);
              }
            }

            // State changes only after the upload, so a failed upload leaves the path empty and
            // the next click prompts again.
            m_methodPath = methodPath;
            m_revisionNumber = m_compliance.DataStorage.InitialRevisionNumber;
            UIConfiguration.LastMethodFolder = dataStorage.GetFolderPathName(methodPath);
          }
        }
        else
        {
          using (m_compliance.Impersonate())
          {
            using (new ShowWaitCursor(this))
            {
              string methodDir = batchFileService.TranslateMethodToLocalPath(m_methodPath, m_revisionNumber);
              MethodUtils.SaveMethod(m_dataSet, methodDir);
              m_compliance.BatchFileService.UploadMethod(m_methodPath, m_revisionNumber);
            }
          }
        }

        // Setting the result closes the modal dialog, but only when saving succeeded.
        DialogResult = System.Windows.Forms.DialogResult.OK;
      }
      catch (UnknownsAnalysisException ex)
      {
        // Known method and compliance errors are shown to the user and keep the dialog open for
        // another try. Any other error is traced and rethrown.
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        Utilities.ShowExceptionMessage(this, ex);
      }
      catch (ComplianceException ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        Utilities.ShowExceptionMessage(this, ex);
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;
      }
    }

    private void ButtonDefault_Click(object sender, EventArgs e)
    {
      // Resets only the control's values. The dataset changes only when a later save applies them.
      m_methodControl.Default();
    }
    #endregion

    #region designer
    private System.ComponentModel.IContainer components = null;
    private MethodControl m_methodControl;
    private Button m_buttonCancel;
    private Button m_buttonSaveExit;
    private Button m_buttonDefault;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryMethodDialog));
      this.m_buttonCancel = new System.Windows.Forms.Button();
      this.m_buttonSaveExit = new System.Windows.Forms.Button();
      this.m_methodControl = new MethodControl();
      this.m_buttonDefault = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      // 
      // m_buttonSaveExit
      // 
      resources.ApplyResources(this.m_buttonSaveExit, "m_buttonSaveExit");
      this.m_buttonSaveExit.Name = "m_buttonSaveExit";
      this.m_buttonSaveExit.UseVisualStyleBackColor = true;
      this.m_buttonSaveExit.Click += new System.EventHandler(this.ButtonSaveAndExit_Click);
      // 
      // m_methodControl
      // 
      resources.ApplyResources(this.m_methodControl, "m_methodControl");
      this.m_methodControl.Name = "m_methodControl";
      // 
      // m_buttonDefault
      // 
      resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
      this.m_buttonDefault.Name = "m_buttonDefault";
      this.m_buttonDefault.UseVisualStyleBackColor = true;
      this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
      // 
      // LibraryMethodDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_buttonCancel;
      this.Controls.Add(this.m_buttonDefault);
      this.Controls.Add(this.m_buttonSaveExit);
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_methodControl);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LibraryMethodDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }
    #endregion
  }
}
