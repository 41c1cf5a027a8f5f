/*
 * Holds the dialog captions and messages for one filter manager. Each default lives in a const so
 * the DefaultValue attribute can name it, which lets the designer omit unchanged strings. Each
 * setter stores the new text and then calls the manager's CheckApplyFilterBoxSettings with the
 * UIStrings flag.
 */
using EvteRio.Windows.iGridLib.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Contains strings used as the captions for dialogs.
  /// </summary>
  /// <seealso cref="iGUIStrings"/>
  public sealed class iGUIStringsDialogs
  {
    #region Fields

    /// <summary>
    /// Follows the FileDialog.Filter format of description|pattern pairs: here, one XML entry and
    /// one all-files entry.
    /// </summary>
    private const string cDefaultOpenSaveFileFilter = "AutoFilter XML File (*.xml)|*.xml|All Files (*.*)|*.*";
    private const string cDefaultAutoFilterFileLoadError = "Error loading autofilter file.";
    private const string cDefaultMessageBoxCaption = "AutoFilter";

    /// <summary>
    /// The owning manager; every setter calls it, so it must be set.
    /// </summary>
    private readonly iGAutoFilterManager fAFM;

    /// <summary>
    /// The fields start at the same constants the DefaultValue attributes cite, so a new instance
    /// serializes nothing.
    /// </summary>
    private string fOpenSaveFileFilter = cDefaultOpenSaveFileFilter;
    private string fAutoFilterFileLoadError = cDefaultAutoFilterFileLoadError;
    private string fMessageBoxCaption = cDefaultMessageBoxCaption;

    #endregion

    internal iGUIStringsDialogs(iGAutoFilterManager afm)
    {
      fAFM = afm;
    }

    #region Props

    /// <summary>
    /// The file filter string for the Open/Save filter dialog.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint), DefaultValue(cDefaultOpenSaveFileFilter),
     Description(
       "The file filter string for the Open/Save filter dialog.")]
    public string OpenSaveFileFilter
    {
      get { return fOpenSaveFileFilter; }
      set
      {
        // Any string is stored as given, including null or empty. The manager is notified on every
        // assignment, even one that repeats the current text.
        fOpenSaveFileFilter = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
      }
    }

    /// <summary>
    /// The message displayed when loading autofilter file fails.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint), DefaultValue(cDefaultAutoFilterFileLoadError),
     Description("The message displayed when loading autofilter file fails.")]
    public string AutoFilterFileLoadError
    {
      get { return fAutoFilterFileLoadError; }
      set
      {
        fAutoFilterFileLoadError = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
      }
    }

    /// <summary>
    /// The caption for all displayed message boxes.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint), DefaultValue(cDefaultMessageBoxCaption),
     Description("The caption for all displayed message boxes.")]
    public string MessageBoxCaption
    {
      get { return fMessageBoxCaption; }
      set
      {
        fMessageBoxCaption = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
      }
    }
    #endregion
  }

}
