/*
 * Holds the filter box colors and the tool strip color table for one filter manager. Each setter
 * stores the value and then calls the manager's CheckApplyFilterBoxSettings, with MainColors for
 * the plain colors and ToolStripColors for the color table. Every assignment therefore goes
 * through the manager, even one that repeats the current value. The private ShouldSerialize and
 * Reset pairs follow the Windows Forms naming convention that the designer finds by reflection. A
 * property is written to designer code only when it differs from its default, and Reset restores
 * that default through the public setter, so the manager is notified as well.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Defines the colors used to draw filter box.
  /// </summary>
  /// <seealso cref="iGAutoFilterManager.FilterBoxColors"/>
  public sealed class iGFilterBoxColors
  {
    #region Fields

    /// <summary>
    /// A const of a class type can only hold null. This is the same value ToolStripColorTable
    /// starts with and declares as its DefaultValue.
    /// </summary>
    private const ProfessionalColorTable
      cDefaultToolStripColorTable = null;

    /// <summary>
    /// The defaults are system colors, which Color equality tells apart from plain ARGB colors.
    /// Assigning Color.FromArgb with the same components as ControlLightLight still counts as
    /// changed and is serialized.
    /// </summary>
    private static readonly Color cDefaultBackColor = SystemColors.ControlLightLight;
    private static readonly Color cDefaultForeColor = SystemColors.ControlText;
    private static readonly Color cDefaultItemBackColor = SystemColors.Window;
    private static readonly Color cDefaultItemForeColor = SystemColors.WindowText;
    private static readonly Color cDefaultSearchBoxWatermarkColor = SystemColors.GrayText;
    /// <summary>
    /// The selected-item defaults are Color.Empty, which is unequal to every assigned color,
    /// including transparent black from Color.FromArgb(0, 0, 0, 0). Any explicit value here is
    /// therefore serialized.
    /// </summary>
    private static readonly Color cDefaultSelItemBackColor = Color.Empty;
    private static readonly Color cDefaultSelItemForeColor = Color.Empty;
    private static readonly Color cDefaultSelItemBackColorNoFocus = Color.Empty;
    private static readonly Color cDefaultSelItemForeColorNoFocus = Color.Empty;

    /// <summary>
    /// The owning manager, set once by the constructor. Every setter calls into it, so it must not
    /// be null.
    /// </summary>
    private readonly iGAutoFilterManager fAFM;

    /// <summary>
    /// Starts null and changes only through the ToolStripColorTable setter. It has no
    /// ShouldSerialize pair and relies on DefaultValue(null) instead.
    /// </summary>
    private ProfessionalColorTable fToolStripColorTable;
    /// <summary>
    /// Instance fields start at the static defaults, which are initialized before any instance is
    /// constructed.
    /// </summary>
    private Color fBackColor = cDefaultBackColor;
    private Color fForeColor = cDefaultForeColor;
    private Color fItemBackColor = cDefaultItemBackColor;
    private Color fItemForeColor = cDefaultItemForeColor;
    private Color fSearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
    private Color fSelItemBackColor = cDefaultSelItemBackColor;
    private Color fSelItemForeColor = cDefaultSelItemForeColor;
    private Color fSelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
    private Color fSelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;

    #endregion

    /// <summary>
    /// Internal, so instances are created only inside this assembly and receive their manager here.
    /// </summary>
    internal iGFilterBoxColors(iGAutoFilterManager afm)
    {
      fAFM = afm;
    }

    #region Props

    /// <summary>
    /// The background color of the filter box.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The background color of the filter box.")]
    public Color BackColor
    {
      get { return fBackColor; }
      set
      {
        // The field is written before the manager is called, so CheckApplyFilterBoxSettings sees
        // the new color if it reads this object back.
        fBackColor = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeBackColor()
    {
      // Returns false only when the stored value equals the default under Color equality; in that
      // case the designer omits BackColor from generated code.
      return BackColor != cDefaultBackColor;
    }

    private void ResetBackColor()
    {
      // Goes through the setter rather than the field, so a reset also triggers the MainColors
      // check.
      BackColor = cDefaultBackColor;
    }

    /// <summary>
    /// The foreground color of the filter box.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The foreground color of the filter box.")]
    public Color ForeColor
    {
      get { return fForeColor; }
      set
      {
        fForeColor = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeForeColor()
    {
      return ForeColor != cDefaultForeColor;
    }

    private void ResetForeColor()
    {
      ForeColor = cDefaultForeColor;
    }

    /// <summary>
    /// The background color of item text in the filter box.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The background color of item text in the filter box.")]
    public Color ItemBackColor
    {
      get { return fItemBackColor; }
      set
      {
        fItemBackColor = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeItemBackColor()
    {
      return ItemBackColor != cDefaultItemBackColor;
    }

    private void ResetItemBackColor()
    {
      ItemBackColor = cDefaultItemBackColor;
    }

    /// <summary>
    /// The foreground color of item text in the filter box.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The foreground color of item text in the filter box.")]
    public Color ItemForeColor
    {
      get { return fItemForeColor; }
      set
      {
        fItemForeColor = value;
        // Uses the same store-then-notify order as BackColor. All the plain colors share the
        // MainColors flag, so the manager is not told which color changed.
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeItemForeColor()
    {
      return ItemForeColor != cDefaultItemForeColor;
    }

    private void ResetItemForeColor()
    {
      ItemForeColor = cDefaultItemForeColor;
    }

    /// <summary>
    /// The foreground color of the watermark text in the filter box search box.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The foreground color of the watermark text in the filter box search box.")]
    public Color SearchBoxWatermarkColor
    {
      get { return fSearchBoxWatermarkColor; }
      set
      {
        fSearchBoxWatermarkColor = value;
        // The watermark color also uses MainColors rather than a flag of its own.
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeSearchBoxWatermarkColor()
    {
      return SearchBoxWatermarkColor != cDefaultSearchBoxWatermarkColor;
    }

    private void ResetSearchBoxWatermarkColor()
    {
      SearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
    }

    /// <summary>
    /// The background color of selected item text in the filter box in a control with input focus.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description(
       "The background color of selected item text in the filter box in a control with input focus.")]
    public Color SelItemBackColor
    {
      get { return fSelItemBackColor; }
      set
      {
        fSelItemBackColor = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeSelItemBackColor()
    {
      return SelItemBackColor != cDefaultSelItemBackColor;
    }

    private void ResetSelItemBackColor()
    {
      // Restores Color.Empty through the setter, so the manager is notified as it is for any other
      // assignment.
      SelItemBackColor = cDefaultSelItemBackColor;
    }

    /// <summary>
    /// The foreground color of selected item text in the filter box in a control with input focus.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description(
       "The foreground color of selected item text in the filter box in a control with input focus.")]
    public Color SelItemForeColor
    {
      get { return fSelItemForeColor; }
      set
      {
        fSelItemForeColor = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeSelItemForeColor()
    {
      return SelItemForeColor != cDefaultSelItemForeColor;
    }

    private void ResetSelItemForeColor()
    {
      SelItemForeColor = cDefaultSelItemForeColor;
    }

    /// <summary>
    /// The background color of selected item text in the filter box in controls without input focus.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description(
       "The background color of selected item text in the filter box in controls without input focus.")]
    public Color SelItemBackColorNoFocus
    {
      get { return fSelItemBackColorNoFocus; }
      set
      {
        fSelItemBackColorNoFocus = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeSelItemBackColorNoFocus()
    {
      return SelItemBackColorNoFocus != cDefaultSelItemBackColorNoFocus;
    }

    private void ResetSelItemBackColorNoFocus()
    {
      SelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
    }

    /// <summary>
    /// The foreground color of selected item text in the filter box in controls without input focus.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description(
       "The foreground color of selected item text in the filter box in controls without input focus.")]
    public Color SelItemForeColorNoFocus
    {
      get { return fSelItemForeColorNoFocus; }
      set
      {
        fSelItemForeColorNoFocus = value;
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
      }
    }

    private bool ShouldSerializeSelItemForeColorNoFocus()
    {
      return SelItemForeColorNoFocus != cDefaultSelItemForeColorNoFocus;
    }

    private void ResetSelItemForeColorNoFocus()
    {
      SelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;
    }

    /// <summary>
    /// A color table that provides the colors for the renderer.
    /// </summary>
    [DefaultValue(null), Browsable(false)]
    public ProfessionalColorTable ToolStripColorTable
    {
      get { return fToolStripColorTable; }
      set
      {
        // Null is accepted and returns the table to its initial state.
        fToolStripColorTable = value;

        // The renderer is recreated before the settings check runs. That check uses the
        // ToolStripColors flag rather than MainColors.
        fAFM.RecreateToolStripRenderer();
        fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.ToolStripColors);
      }
    }
    #endregion
  }
}
