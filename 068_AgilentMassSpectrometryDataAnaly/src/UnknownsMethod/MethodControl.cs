/*
 * Hosts six method editors (peak detection, deconvolution, library search, identification, target
 * match and blank subtraction), one per tab page, and passes each call on to them. Initialize
 * loads every editor from the matching method table of an UnknownsAnalysisDataSet, and ApplyTo
 * writes the edits back into it. HasChanges and SetDirty combine and reset the editors' dirty
 * state, while Default resets only the editor on the selected tab. Peak-detection signals can be
 * read from a reference sample folder through the compliance layer, and a static helper fills
 * combo boxes with localized enum names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod 
{
  public class MethodControl : UserControl
  {
    /// <summary>
    /// Trace category used when GetSignals logs a swallowed exception.
    /// </summary>
    private const string CatError = "[ERROR] MethodControl";

    public MethodControl()
    {
      InitializeComponent();
    }


    /// <summary>
    /// Returns null when the path is null, empty or not an existing directory, or when any step
    /// throws. Otherwise it prepares the sample, translates its path to a local one, opens it,
    /// reads the signals and closes it, all under the compliance identity. If only CloseDataFile
    /// throws, the signals already read are still returned. The using block disposes the data
    /// access object on every path.
    /// </summary>
    public static Signal[] GetSignals(ICompliance compliance, string sampleFilePath)
    {
      if (string.IsNullOrEmpty(sampleFilePath))
      {
        return null;
      }
      // A sample is expected to be a folder, so a path to a plain file also yields null.
      if (!Directory.Exists(sampleFilePath))
      {
        return null;
      }
      Signal[] signals = null;
      using (IDataAccess dataAccess = TICAnalysis.CreateDataAccess())
      {
        try
        {
          using (compliance.Impersonate())
          {
            compliance.BatchFileService.PrepareSamples(new string[] { sampleFilePath }, true);
            string localPath = compliance.DataStorage.TranslateToLocalPath(sampleFilePath);
            dataAccess.OpenDataFile(localPath);
            signals = TICAnalysis.GetSignals(dataAccess);
            dataAccess.CloseDataFile();
          }
        }
        catch (Exception ex)
        {
          // The exception is logged and not rethrown, so callers must handle a null result rather
          // than catch errors.
          Trace.WriteLineIf(ts.TraceError, ex, CatError);
        }
      }

      return signals;
    }

    /// <summary>
    /// Reads signals from the reference sample, which may be null, and passes them to the overload
    /// below.
    /// </summary>
    public void Initialize(ICompliance compliance, UnknownsAnalysisDataSet dataSet, int batchID, int sampleID, string referenceSampleFilePath)
    {
      Signal[] signals = GetSignals(compliance, referenceSampleFilePath);
      Initialize(compliance, dataSet, batchID, sampleID, signals);
    }


    /// <summary>
    /// Peak detection and deconvolution both edit the same DeconvolutionMethod table, so they share
    /// one set of settings.
    /// </summary>
    public void Initialize(ICompliance compliance, UnknownsAnalysisDataSet dataSet, int batchID, int sampleID, Signal[] signals)
    {
      m_peakDetectionControl.Initialize(dataSet.DeconvolutionMethod, batchID, sampleID, signals);
      m_deconvolutionControl.Initialize(dataSet.DeconvolutionMethod, batchID, sampleID);
      m_librarySearchControl.Initialize(compliance, dataSet.LibrarySearchMethod, batchID, sampleID, 0);
      m_identificationControl.Initialize(dataSet.IdentificationMethod, batchID, sampleID);
      m_targetMatchControl.Initialize(dataSet.TargetMatchMethod, batchID, sampleID);
      m_blankSubtractionControl.Initialize(dataSet.BlankSubtractionMethod, batchID, sampleID);

      string paneNameObj = null;
      if (!string.IsNullOrEmpty(paneNameObj))
      {
        try
        {
          MethodPane pane = (MethodPane)Enum.Parse(typeof(MethodPane), paneNameObj);
          switch (pane)
          {
            case MethodPane.Deconvolution:
              m_tabControl.SelectedTab = m_tabPageDeconvolution;
              break;
            case MethodPane.Identification:
              m_tabControl.SelectedTab = m_tabPageIdentification;
              break;
            case MethodPane.LibrarySearch:
              m_tabControl.SelectedTab = m_tabPageLibrarySearch;
              break;
            case MethodPane.TargetMatch:
              m_tabControl.SelectedTab = m_tabPageTargetMatch;
              break;
            case MethodPane.BlankSubtraction:
              m_tabControl.SelectedTab = m_tabPageBlankSubtraction;
              break;
          }
        }
        catch (ArgumentException)
        {
        }
        catch (FormatException)
        {
        }
      }
    }

    /// <summary>
    /// Peak detection writes to DeconvolutionMethod after deconvolution does, so it wins if both
    /// set the same value. The library search and identification tables are emptied before their
    /// editors write, so their contents come only from the editors.
    /// </summary>
    public void ApplyTo(UnknownsAnalysisDataSet dataSet)
    {
      m_deconvolutionControl.ApplyTo(dataSet.DeconvolutionMethod);
      m_peakDetectionControl.ApplyTo(dataSet.DeconvolutionMethod);

      // clear L/I methods before applying

      dataSet.LibrarySearchMethod.Clear();

      dataSet.IdentificationMethod.Clear();

      m_identificationControl.ApplyTo(dataSet.IdentificationMethod);
      m_librarySearchControl.ApplyTo(dataSet.LibrarySearchMethod);
      m_targetMatchControl.ApplyTo(dataSet.TargetMatchMethod);
      m_blankSubtractionControl.ApplyTo(dataSet.BlankSubtractionMethod);
    }



    private void StoreCurrentPane()
    {
    }

    /// <summary>
    /// Asks the editors in tab order and returns true at the first one reporting changes. It
    /// returns false only when all six report none.
    /// </summary>
    public bool HasChanges()
    {
      if (m_peakDetectionControl.HasChanges())
      {
        return true;
      }

      if (m_deconvolutionControl.HasChanges())
      {
        return true;
      }

      if (m_librarySearchControl.HasChanges())
      {
        return true;
      }

      if (m_identificationControl.HasChanges())
      {
        return true;
      }

      if (m_targetMatchControl.HasChanges())
      {
        return true;
      }

      if (m_blankSubtractionControl.HasChanges())
      {
        return true;
      }

      return false;

    }

    /// <summary>
    /// Pushes the same flag to all six editors, whichever tab is selected.
    /// </summary>
    public void SetDirty(bool dirty)
    {
      m_peakDetectionControl.IsDirty = dirty;
      m_deconvolutionControl.IsDirty = dirty;
      m_librarySearchControl.IsDirty = dirty;
      m_identificationControl.IsDirty = dirty;
      m_targetMatchControl.IsDirty = dirty;
      m_blankSubtractionControl.IsDirty = dirty;
    }

    /// <summary>
    /// Finds the editor inside the selected tab and resets only that one. Editors on other tabs
    /// keep their values, and a tab holding none of them leaves everything unchanged.
    /// </summary>
    public void Default()
    {
      TabPage tabPage = m_tabControl.SelectedTab;

      if (tabPage.Contains(m_peakDetectionControl))
      {
        m_peakDetectionControl.Default();
      }
      else if (tabPage.Contains(m_deconvolutionControl))
      {
        m_deconvolutionControl.Default();
      }
      else if (tabPage.Contains(m_librarySearchControl))
      {
        m_librarySearchControl.Default();
      }
      else if (tabPage.Contains(m_identificationControl))
      {
        m_identificationControl.Default();
      }
      else if (tabPage.Contains(m_targetMatchControl))
      {
        m_targetMatchControl.Default();
      }
      else if (tabPage.Contains(m_blankSubtractionControl))
      {
        m_blankSubtractionControl.Default();
      }
    }

    /// <summary>
    /// Pairs an enum value with display text, looked up under the resource key
    /// "&lt;EnumTypeName&gt;_&lt;ValueName&gt;". For example, MethodPane.Deconvolution is looked up
    /// as "MethodPane_Deconvolution", and the value name is used when that resource is missing or
    /// empty.
    /// </summary>
    internal class EnumValue
    {
      private Enum m_value;
      private string m_text;

      internal EnumValue(Enum value)
      {
        System.Resources.ResourceManager resManager = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources.ResourceManager;
        m_value = value;
        m_text = resManager.GetString(value.GetType().Name + "_" + value.ToString());
        if (string.IsNullOrEmpty(m_text))
        {
          m_text = value.ToString();
        }
      }

      public string Text
      {
        get
        {
          return m_text;
        }
      }

      /// <summary>
      /// Returns the value's name rather than the enum itself, so a bound combo box's SelectedValue
      /// is a string.
      /// </summary>
      public string Value
      {
        get
        {
          return m_value.ToString();
        }
      }
    };


    /// <summary>
    /// Adds one EnumValue per entry that Enum.GetValues returns, in that order, then binds the list
    /// to the combo box.
    /// </summary>
    internal static void InitEnumComboBox(ComboBox cb, Type type)
    {
      List<EnumValue> enumValues = new List<EnumValue>();
      foreach (object em in Enum.GetValues(type))
      {
        EnumValue ev = new EnumValue((Enum)em);
        Trace.WriteLineIf(false, ev.Text + ev.Value);
        enumValues.Add(ev);
      }
      // These strings must match the EnumValue property names Value and Text, or the binding shows
      // or returns the wrong data.
      cb.ValueMember = "Value";
      cb.DisplayMember = "Text";
      cb.DataSource = enumValues;
    }

#region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }

      // StoreCurrentPane runs on every disposing call, even when components is null.
      if (disposing)
      {
        StoreCurrentPane();
      }

      base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodControl));
      this.m_tabControl = new System.Windows.Forms.TabControl();
      this.m_tabPagePeakDetection = new System.Windows.Forms.TabPage();
      this.m_peakDetectionControl = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod.PeakDetectionControl();
      this.m_tabPageDeconvolution = new System.Windows.Forms.TabPage();
      this.m_deconvolutionControl = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod.DeconvolutionControl();
      this.m_tabPageLibrarySearch = new System.Windows.Forms.TabPage();
      this.m_librarySearchControl = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod.LibrarySearchControl();
      this.m_tabPageIdentification = new System.Windows.Forms.TabPage();
      this.m_identificationControl = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod.IdentificationControl();
      this.m_tabPageTargetMatch = new System.Windows.Forms.TabPage();
      this.m_targetMatchControl = new TargetMatchControl();
      this.m_tabPageBlankSubtraction = new System.Windows.Forms.TabPage();
      this.m_blankSubtractionControl = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod.BlankSubtractionControl();
      this.m_tabControl.SuspendLayout();
      this.m_tabPagePeakDetection.SuspendLayout();
      this.m_tabPageDeconvolution.SuspendLayout();
      this.m_tabPageLibrarySearch.SuspendLayout();
      this.m_tabPageIdentification.SuspendLayout();
      this.m_tabPageTargetMatch.SuspendLayout();
      this.m_tabPageBlankSubtraction.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_tabControl
      // 
      this.m_tabControl.Controls.Add(this.m_tabPagePeakDetection);
      this.m_tabControl.Controls.Add(this.m_tabPageDeconvolution);
      this.m_tabControl.Controls.Add(this.m_tabPageLibrarySearch);
      this.m_tabControl.Controls.Add(this.m_tabPageIdentification);
      this.m_tabControl.Controls.Add(this.m_tabPageTargetMatch);
      this.m_tabControl.Controls.Add(this.m_tabPageBlankSubtraction);
      resources.ApplyResources(this.m_tabControl, "m_tabControl");
      this.m_tabControl.HotTrack = true;
      this.m_tabControl.Multiline = true;
      this.m_tabControl.Name = "m_tabControl";
      this.m_tabControl.SelectedIndex = 0;
      // 
      // m_tabPagePeakDetection
      // 
      this.m_tabPagePeakDetection.Controls.Add(this.m_peakDetectionControl);
      resources.ApplyResources(this.m_tabPagePeakDetection, "m_tabPagePeakDetection");
      this.m_tabPagePeakDetection.Name = "m_tabPagePeakDetection";
      this.m_tabPagePeakDetection.UseVisualStyleBackColor = true;
      // 
      // m_peakDetectionControl
      // 
      resources.ApplyResources(this.m_peakDetectionControl, "m_peakDetectionControl");
      this.m_peakDetectionControl.IsDirty = false;
      this.m_peakDetectionControl.Name = "m_peakDetectionControl";
      // 
      // m_tabPageDeconvolution
      // 
      this.m_tabPageDeconvolution.Controls.Add(this.m_deconvolutionControl);
      resources.ApplyResources(this.m_tabPageDeconvolution, "m_tabPageDeconvolution");
      this.m_tabPageDeconvolution.Name = "m_tabPageDeconvolution";
      this.m_tabPageDeconvolution.UseVisualStyleBackColor = true;
      // 
      // m_deconvolutionControl
      // 
      resources.ApplyResources(this.m_deconvolutionControl, "m_deconvolutionControl");
      this.m_deconvolutionControl.IsDirty = false;
      this.m_deconvolutionControl.Name = "m_deconvolutionControl";
      // 
      // m_tabPageLibrarySearch
      // 
      this.m_tabPageLibrarySearch.Controls.Add(this.m_librarySearchControl);
      resources.ApplyResources(this.m_tabPageLibrarySearch, "m_tabPageLibrarySearch");
      this.m_tabPageLibrarySearch.Name = "m_tabPageLibrarySearch";
      this.m_tabPageLibrarySearch.UseVisualStyleBackColor = true;
      // 
      // m_librarySearchControl
      // 
      resources.ApplyResources(this.m_librarySearchControl, "m_librarySearchControl");
      this.m_librarySearchControl.IsDirty = false;
      this.m_librarySearchControl.Name = "m_librarySearchControl";
      // 
      // m_tabPageIdentification
      // 
      this.m_tabPageIdentification.Controls.Add(this.m_identificationControl);
      resources.ApplyResources(this.m_tabPageIdentification, "m_tabPageIdentification");
      this.m_tabPageIdentification.Name = "m_tabPageIdentification";
      this.m_tabPageIdentification.UseVisualStyleBackColor = true;
      // 
      // m_identificationControl
      // 
      resources.ApplyResources(this.m_identificationControl, "m_identificationControl");
      this.m_identificationControl.IsDirty = false;
      this.m_identificationControl.Name = "m_identificationControl";
      // 
      // m_tabPageTargetMatch
      // 
      this.m_tabPageTargetMatch.Controls.Add(this.m_targetMatchControl);
      resources.ApplyResources(this.m_tabPageTargetMatch, "m_tabPageTargetMatch");
      this.m_tabPageTargetMatch.Name = "m_tabPageTargetMatch";
      this.m_tabPageTargetMatch.UseVisualStyleBackColor = true;
      // 
      // m_targetMatchControl
      // 
      resources.ApplyResources(this.m_targetMatchControl, "m_targetMatchControl");
      this.m_targetMatchControl.IsDirty = false;
      this.m_targetMatchControl.Name = "m_targetMatchControl";
      // 
      // m_tabPageBlankSubtraction
      // 
      this.m_tabPageBlankSubtraction.Controls.Add(this.m_blankSubtractionControl);
      resources.ApplyResources(this.m_tabPageBlankSubtraction, "m_tabPageBlankSubtraction");
      this.m_tabPageBlankSubtraction.Name = "m_tabPageBlankSubtraction";
      this.m_tabPageBlankSubtraction.UseVisualStyleBackColor = true;
      // 
      // m_blankSubtractionControl
      // 
      resources.ApplyResources(this.m_blankSubtractionControl, "m_blankSubtractionControl");
      this.m_blankSubtractionControl.Name = "m_blankSubtractionControl";
      // 
      // MethodControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.m_tabControl);
      this.Name = "MethodControl";
      resources.ApplyResources(this, "$this");
      this.m_tabControl.ResumeLayout(false);
      this.m_tabPagePeakDetection.ResumeLayout(false);
      this.m_tabPageDeconvolution.ResumeLayout(false);
      this.m_tabPageLibrarySearch.ResumeLayout(false);
      this.m_tabPageIdentification.ResumeLayout(false);
      this.m_tabPageTargetMatch.ResumeLayout(false);
      this.m_tabPageBlankSubtraction.ResumeLayout(false);
      this.ResumeLayout(false);
    }

#endregion
    /// <summary>
    /// Created in InitializeComponent. Each tab page holds exactly one editor, and Default relies
    /// on this to find the editor to reset.
    /// </summary>
    private TabControl m_tabControl;
    private TabPage m_tabPageDeconvolution;
    private TabPage m_tabPageLibrarySearch;
    private TabPage m_tabPageIdentification;
    private TabPage m_tabPageTargetMatch;
    private PeakDetectionControl m_peakDetectionControl;
    private DeconvolutionControl m_deconvolutionControl;
    private LibrarySearchControl m_librarySearchControl;
    private TargetMatchControl m_targetMatchControl;
    private IdentificationControl m_identificationControl;
    private TabPage m_tabPagePeakDetection;
    private TabPage m_tabPageBlankSubtraction;
    private BlankSubtractionControl m_blankSubtractionControl;
  }
}
