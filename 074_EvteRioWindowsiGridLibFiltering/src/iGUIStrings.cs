using System;
using EvteRio.Windows.iGridLib.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using EvteRio.Windows.iGridLib.Filtering;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
  #region iGUIStrings

  /// <summary>
  /// Contains the properties storing the standard strings used in the UI.
  /// </summary>
  public sealed class iGUIStrings
  {
    #region Fields

    /// <summary>
    /// The converter is named by a string so that this assembly does not need a compile-time
    /// reference to the design assembly.
    /// </summary>
    private const string cExpandableTypeConverter =
      "EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.14.0.0.net4, Version=14.0.0.0";

    private readonly iGAutoFilterManager fAFM;

    private readonly iGUIStringsCustomFilterOperators fUIStringsCustomFilterOperators;
    private readonly iGUIStringsMainControlsTexts fUIStringsMainControlsTexts;
    private readonly iGUIStringsItemList fUIStringsItemList;
    private readonly iGUIStringsFilterToolTip fUIStringsFilterToolTip;
    private readonly iGUIStringsMainControlsToolTips fUIStringsMainControlsToolTips;
    private readonly iGUIStringsDialogs fUIStringsDialogs;

    #endregion

    /// <summary>
    /// All string groups share the manager and are created once, so the properties never return
    /// null.
    /// </summary>
    internal iGUIStrings(iGAutoFilterManager afm)
    {
      fAFM = afm;

      fUIStringsCustomFilterOperators = new iGUIStringsCustomFilterOperators(afm);
      fUIStringsMainControlsTexts = new iGUIStringsMainControlsTexts(afm);
      fUIStringsItemList = new iGUIStringsItemList(afm);
      fUIStringsFilterToolTip = new iGUIStringsFilterToolTip(afm);
      fUIStringsMainControlsToolTips = new iGUIStringsMainControlsToolTips(afm);
      fUIStringsDialogs = new iGUIStringsDialogs(afm);
    }

    #region Props

    /// <summary>
    /// All operators used to construct custom filter.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("All operators used to construct custom filter."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsCustomFilterOperators CustomFilterOperators
    {
      get { return fUIStringsCustomFilterOperators; }
    }

    /// <summary>
    /// The strings used as the captions of the main filter box controls.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("The strings used as the captions of the main filter box controls."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsMainControlsTexts MainControlsTexts
    {
      get { return fUIStringsMainControlsTexts; }
    }

    /// <summary>
    /// The strings used in the item list.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("The strings used in the item list."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsItemList ItemList
    {
      get { return fUIStringsItemList; }
    }

    /// <summary>
    /// The strings used to construct filter tooltip text.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("The strings used to construct filter tooltip text."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsFilterToolTip FilterToolTip
    {
      get { return fUIStringsFilterToolTip; }
    }

    /// <summary>
    /// The strings used to build the tooltips for the main filter box controls.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("The strings used to build the tooltips for the main filter box controls."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsMainControlsToolTips MainControlsToolTips
    {
      get { return fUIStringsMainControlsToolTips; }
    }

    /// <summary>
    /// The string used in the dialogs.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     Description("The string used in the dialogs."),
     TypeConverter(cExpandableTypeConverter)]
    public iGUIStringsDialogs Dialogs
    {
      get { return fUIStringsDialogs; }
    }

    /// <summary>
    /// A group is serialized only if one of its strings differs from its default.
    /// </summary>
    private bool ShouldSerializeCustomFilterOperators()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(CustomFilterOperators);
    }

    private void ResetCustomFilterOperators()
    {
      iGInternalInfrastructure.ResetComplexProperty(CustomFilterOperators);
    }

    private bool ShouldSerializeMainControlsTexts()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(MainControlsTexts);
    }

    private void ResetMainControlsTexts()
    {
      iGInternalInfrastructure.ResetComplexProperty(MainControlsTexts);
    }

    private bool ShouldSerializeItemList()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(ItemList);
    }

    private void ResetItemList()
    {
      iGInternalInfrastructure.ResetComplexProperty(ItemList);
    }

    private bool ShouldSerializeFilterToolTip()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(FilterToolTip);
    }

    private void ResetFilterToolTip()
    {
      iGInternalInfrastructure.ResetComplexProperty(FilterToolTip);
    }

    private bool ShouldSerializeMainControlsToolTips()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(MainControlsToolTips);
    }

    private void ResetMainControlsToolTips()
    {
      iGInternalInfrastructure.ResetComplexProperty(MainControlsToolTips);
    }

    private bool ShouldSerializeDialogs()
    {
      return iGInternalInfrastructure.IsComplexPropertyModified(Dialogs);
    }

    private void ResetDialogs()
    {
      iGInternalInfrastructure.ResetComplexProperty(Dialogs);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Begins updating AutoFilterManager's user interface.
    /// </summary>
    /// <seealso cref="EndUpdate"/>
    /// <remarks>
    /// Before any UI string is set, BeginUpdate method should be called.
    /// </remarks>
    public void BeginUpdate()
    {
      // Call BeginUpdate before a batch of string changes and match it with EndUpdate; the updated
      // strings take effect in the UI at EndUpdate.
      fAFM.BeginUpdateUIStrings();
    }

    /// <summary>
    /// Ends updating AutoFilterManager's user interface.
    /// </summary>
    /// <seealso cref="BeginUpdate"/>
    /// <remarks>
    /// After UI strings are set, EndUpdate method should be called to cause the updated strings
    /// to take effect in the user interface.
    /// </remarks>
    public void EndUpdate()
    {
      fAFM.EndUpdateUIStrings();
    }
    #endregion
  }
  #endregion

}
