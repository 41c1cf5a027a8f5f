using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Defines the colors used to draw filter buttons.
  /// </summary>
  /// <seealso cref="iGAutoFilterManager.FilterButtonColors" />
  public sealed class iGFilterButtonColors
  {
    #region Fields

    private static readonly Color cDefaultBackColorHot = Color.BlanchedAlmond;
    private static readonly Color cDefaultForeColor = Color.FromArgb(30, 30, 30);
    private readonly iGAutoFilterManager fAFM;
    private Color fBackColorHot = cDefaultBackColorHot;
    private Color fForeColor = cDefaultForeColor;

    #endregion

    /// <summary>
    /// Repainting is skipped at design time and when no grid is attached.
    /// </summary>
    private void InvalidateGrid()
    {
      if (!fAFM.IsDesignMode && fAFM.Grid != null)
        fAFM.Grid.Invalidate();
    }

    /// <summary>
    /// The owning manager is needed for repainting, so it must not be null.
    /// </summary>
    internal iGFilterButtonColors(iGAutoFilterManager afm)
    {
      fAFM = afm;
    }

    #region Props

    /// <summary>
    /// The basic color of the filter button background when the mouse pointer is over
    /// it or the filter box is opened.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
    Description(
      "The basic color of the filter button background when the mouse pointer is over it or the filter box is opened.")]
    public Color BackColorHot
    {
      get { return fBackColorHot; }
      set
      {
        fBackColorHot = value;
        // Setting a colour repaints the whole grid so that buttons reflect it at once.
        InvalidateGrid();
      }
    }

    /// <summary>
    /// Only a colour that differs from the default is written by the designer; the Reset method
    /// restores that default.
    /// </summary>
    private bool ShouldSerializeBackColorHot()
    {
      return BackColorHot != cDefaultBackColorHot;
    }

    private void ResetBackColorHot()
    {
      BackColorHot = cDefaultBackColorHot;
    }

    /// <summary>
    /// The main color used to draw the filter button contents and its border.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint),
     Description("The main color used to draw the filter button contents and its border.")]
    public Color ForeColor
    {
      get { return fForeColor; }
      set
      {
        fForeColor = value;
        InvalidateGrid();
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
    #endregion
  }
}
