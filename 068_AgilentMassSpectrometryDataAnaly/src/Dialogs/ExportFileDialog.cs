using System;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
  /// <summary>
  /// A wrapper for common save file dialog for exporting files.
  /// </summary>
  public sealed class ExportFileDialog : IDisposable
  {
    private const string CatError = "[ERROR] ExportFileDialog";

    /// <summary>
    /// Create a new ExportFileDialog instance.
    /// </summary>
    public ExportFileDialog()
    {
      m_dialog = new CommonSaveFileDialog();
      // Asks for confirmation before replacing an existing file.
      m_dialog.OverwritePrompt = true;
      m_dialog.IsExpandedMode = true;

      m_checkBoxOpenExportedFile = new CommonFileDialogCheckBox(Quantitative.UIUtils.Properties.Resources.Label_OpenExportedFile);

      m_radioButtonListMode = new CommonFileDialogRadioButtonList();
      m_radioButtonListMode.Items.Add(new CommonFileDialogRadioButtonListItem(Quantitative.UIUtils.Properties.Resources.Label_EntireTable));
      m_radioButtonListMode.Items.Add(new CommonFileDialogRadioButtonListItem(Quantitative.UIUtils.Properties.Resources.Label_SelectedRows));
      // The default mode is the entire table, item 0. ExportMode relies on this item order.
      m_radioButtonListMode.SelectedIndex = 0;

      m_dialog.Controls.Add(m_checkBoxOpenExportedFile);

      var group = new CommonFileDialogGroupBox(Quantitative.UIUtils.Properties.Resources.Label_ExportMode);
      group.Items.Add(m_radioButtonListMode);
      m_dialog.Controls.Add(group);
    }

    ~ExportFileDialog()
    {
      Dispose(false);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the managed dialog is released, and only when disposing. Setting it to null makes
    /// repeated Dispose calls do nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing && m_dialog != null)
      {
        m_dialog.Dispose();
        m_dialog = null;
      }
    }

    /// <summary>
    /// Gets or sets the dialog title.
    /// </summary>
    public string Title
    {
      get { return m_dialog.Title; }
      set { m_dialog.Title = value; }
    }

    /// <summary>
    /// Gets or sets the initial directory to display.
    /// </summary>
    public string InitialDir
    {
      get { return m_dialog.InitialDirectory; }
      set { m_dialog.InitialDirectory = value; }
    }

    /// <summary>
    /// Gets or sets the selected filter for the current filename extension.
    /// </summary>
    public int FilterIndex
    {
      get { return m_dialog.SelectedFileTypeIndex; }
      set { m_selectedFileTypeIndex = (uint)value; }
    }

    /// <summary>
    /// Gets the filename.
    /// </summary>
    public string FileName
    {
      get { return m_dialog.FileName; }
    }

    /// <summary>
    /// Gets or sets whether to open the exported file.
    /// </summary>
    public bool OpenFile
    {
      get { return m_checkBoxOpenExportedFile.IsChecked; }
      set { m_checkBoxOpenExportedFile.IsChecked = value; }
    }

    /// <summary>
    /// Gets or sets the export mode.
    /// </summary>
    public GridExportMode ExportMode
    {
      get
      {
        // Index 0 maps to the entire grid and 1 to selected rows. Any other index, including no
        // selection, falls back to the entire grid.
        switch (m_radioButtonListMode.SelectedIndex)
        {
          case 0:
            return GridExportMode.EntireGrid;
          case 1:
            return GridExportMode.Selected;
          default:
            return GridExportMode.EntireGrid;
        }
      }
      set
      {
        // Values other than the two handled modes leave the current selection unchanged.
        switch (value)
        {
          case GridExportMode.EntireGrid:
            m_radioButtonListMode.SelectedIndex = 0;
            break;
          case GridExportMode.Selected:
            m_radioButtonListMode.SelectedIndex = 1;
            break;
        }
      }
    }

    /// <summary>
    /// Takes the WinForms "name|pattern|name|pattern" form. "Text|*.txt|All|*.*" gives two filters,
    /// and a trailing unpaired part is ignored. Null leaves no filters. Patterns are not appended
    /// to the displayed names.
    /// </summary>
    public string Filter
    {
      set
      {
        m_dialog.Filters.Clear();
        if (value != null)
        {
          var split = value.Split(new[] { '|' });
          for (var index = 0; index < split.Length - 1; index += 2)
          {
            m_dialog.Filters.Add(new CommonFileDialogFilter(split[index], split[index + 1]) { ShowExtensions = false });
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the help file.
    /// </summary>
    public string HelpFile
    {
      // Help is not supported: the getters return fixed values and the setters discard their
      // input.
      get { return null; }
      set { }
    }

    /// <summary>
    /// Gets or sets the help context identifier to display when the user clicks the Help button.
    /// </summary>
    public int HelpTopicId
    {
      get { return -1; }
      set { }
    }

    /// <summary>
    /// Run the dialog.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <returns>True to indicate success, otherwise false.</returns>
    public bool ShowDialog(IWin32Window parent)
    {
      // parent is required here. Only an OK result returns true; cancelling returns false.
      return m_dialog.ShowDialog(parent.Handle) == CommonFileDialogResult.Ok;
    }

    private CommonSaveFileDialog m_dialog;
    private CommonFileDialogCheckBox m_checkBoxOpenExportedFile;
    private CommonFileDialogRadioButtonList m_radioButtonListMode;
    private uint? m_selectedFileTypeIndex;
  }
}
