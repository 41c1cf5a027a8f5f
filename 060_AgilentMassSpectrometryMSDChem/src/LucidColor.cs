/*
 * Maps instrument states to display colors, choosing between plain system colors and a fixed RGB
 * palette by the UseLucidStatusColors application setting. Each property reads the setting on
 * every get, so a change to the setting shows at the next read. Several states share a color: Idle
 * and Ready give the same green or Lime, and PreRun, PostRun and NotReady are all Yellow when the
 * setting is off.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
  using System.Drawing;

  public class LucidColor
  {
    public static Color AgilentStatusTextColor
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Black;
        else
          return Color.White;
      }
    }

    public static Color Error
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Red;
        else
          return AgilentRed;
      }
    }

    public static Color Idle
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Lime;
        else
          return AgilentGreen;
      }
    }

    /// <summary>
    /// With the setting off, Initializing returns the same Color.Red as Error, so the two states
    /// look alike only then.
    /// </summary>
    public static Color Initializing
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Red;
        else
          return AgilentTeal;
      }
    }

    public static Color Offline
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.LightGray;
        else
          return AgilentGray;
      }
    }

    public static Color PreRun
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Yellow;
        else
          return AgilentCobalt;
      }
    }

    public static Color Run
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.LightBlue;
        else
          return AgilentPeriwinkle;
      }
    }

    public static Color PostRun
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Yellow;
        else
          return AgilentPeriwinkle;
      }
    }

    public static Color Ready
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Lime;
        else
          return AgilentGreen;
      }
    }

    public static Color NotReady
    {
      get
      {
        if (!Properties.Settings.Default.UseLucidStatusColors) return Color.Yellow;
        else
          return AgilentYellow;
      }
    }

    /// <summary>
    /// The palette fields are static and not read-only, so assigning one changes what every
    /// property returning it gives from then on.
    /// </summary>
    static public Color AgilentBlueLuminous = Color.FromArgb(226, 238, 245);
    static public Color AgilentCobalt = Color.FromArgb(95, 74, 201);
    static public Color AgilentGray = Color.FromArgb(193, 198, 200);
    static public Color AgilentGreen = Color.FromArgb(117, 195, 53);
    static public Color AgilentPeriwinkle = Color.FromArgb(71, 128, 234);
    static public Color AgilentRed = Color.FromArgb(252, 82, 54);
    static public Color AgilentTeal = Color.FromArgb(47, 188, 190);
    static public Color AgilentYellow = Color.FromArgb(255, 186, 0);
    static public Color Tune = Color.FromArgb(255, 132, 0);
  }
}
