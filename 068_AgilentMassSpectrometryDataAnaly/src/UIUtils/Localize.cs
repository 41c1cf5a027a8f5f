/*
 * Pushes localized replacement strings into Infragistics controls. Each method loads a named
 * resource set from this assembly for the current culture and hands every key/value pair to the
 * matching Infragistics resource customizer. A static flag per control family stops repeat loads.
 * The WinForms methods set their flag only after a resource set was found, so a missing set is
 * retried on the next call, and the grid, print preview and dock manager methods run
 * LocalizeUltraMisc first. The two WPF methods set their flag before loading, so they run at most
 * once even if nothing is found, and they use CurrentCulture rather than CurrentUICulture.
 */
using System.Collections;
using System.Resources;
using System.Threading;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Printing;

using Infragistics.Win.Misc;

using Infragistics.Win.UltraWinDock;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
	/// <summary>
	/// Utility class to override strings of UltraGrid components.
	/// </summary>
	public sealed class Localize
	{
    /// <summary>
    /// Done flags, one per localize method; once set they stay set for the process lifetime, so a
    /// later culture change is not applied.
    /// </summary>
    private static bool s_misc;
    private static bool s_printPreview;
    private static bool s_grid;
    private static bool s_dockManager;
    private static bool s_xamRibbon;
    private static bool s_xamDockManager;


    // Disallow Constructor
    private Localize()
    { }


    /// <summary>
    /// Localize the strings of UltraGridPrintPreview -> Misc.
    /// Must be called within/after UltraWinGrid's initialization.
    /// </summary>
    public static void LocalizeUltraMisc()
    {
      if (s_misc) return;
      // With tryParents true, GetResourceSet falls back through parent cultures to the neutral
      // resources, for example fr-CA then fr then neutral; null means no set was found at all.
      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".UltraWinMisc.strings",
        typeof(Localize).Assembly).GetResourceSet(
        Thread.CurrentThread.CurrentUICulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          // Keys and values are cast to string, so a non-string entry throws InvalidCastException
          // before the flag is set.
          Infragistics.Win.Misc.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }

        //set the flag
        s_misc = true;
      }
    }

    /// <summary>
    /// Localize the strings of UltraGridPrintPreview.
    /// Must be called within/after UltraWinGrid's initialization.
    /// </summary>
    public static void LocalizeUltraPrintPreview()
    {
      // Called before this method's own flag check, so Misc gets localized even when the print
      // preview strings already were.
      LocalizeUltraMisc();
      if (s_printPreview) return;

      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".UltraWinPrintPreviewDialog.strings",
        typeof(Localize).Assembly).GetResourceSet(
        Thread.CurrentThread.CurrentUICulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          Infragistics.Win.Printing.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }

        //set the flag
        s_printPreview = true;
      }
    }


    /// <summary>
    /// Localize the strings of UltraWinGrid.
    /// Must be called within/after UltraWinGrid's initialization.
    /// </summary>
    public static void LocalizeUltraGrid()
    {
      LocalizeUltraMisc();
      if ( s_grid ) return;

      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".UltraWinGrid.strings",
        typeof(Localize).Assembly).GetResourceSet(
        Thread.CurrentThread.CurrentUICulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          Infragistics.Win.UltraWinGrid.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }

        //set the flag
        s_grid = true;
      }
    }

    /// <summary>
    /// Localize the strings of UltraDockManager.
    /// Must be called within/after UltraDockManager's initialization.
    /// </summary>
    public static void LocalizeUltraDockManager()
    {
      LocalizeUltraMisc();
      if (s_dockManager) return;

      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".UltraWinDockManager.strings",
        typeof(Localize).Assembly).GetResourceSet(
        Thread.CurrentThread.CurrentUICulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          Infragistics.Win.UltraWinDock.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }

        //set the flag
        s_dockManager = true;
      }
    }

    /// <summary>
    /// Localizes the WPF ribbon strings once per process and, unlike the WinForms methods, does not
    /// call LocalizeUltraMisc first.
    /// </summary>
    public static void LocalizeXamRibbon()
    {
      if (s_xamRibbon) return;

      // set the flag
      s_xamRibbon = true;

      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".InfragisticsWPF.Ribbon.string",
        typeof(Localize).Assembly).GetResourceSet(
        System.Globalization.CultureInfo.CurrentCulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          Infragistics.Windows.Ribbon.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }
      }
    }

    /// <summary>
    /// Same once-only pattern as LocalizeXamRibbon, applied to the WPF dock manager's strings.
    /// </summary>
    public static void LocalizeXamDockManager()
    {
      if (s_xamDockManager) return;

      // set the flag
      s_xamDockManager = true;

      ResourceSet resourceSet = new ResourceManager(
        typeof(Localize).Namespace + ".InfragisticsWPF.DockManager.string",
        typeof(Localize).Assembly).GetResourceSet(
        System.Globalization.CultureInfo.CurrentCulture, true, /*tryParents*/true);
      if (resourceSet != null)
      {
        foreach (DictionaryEntry item in resourceSet)
        {
          Infragistics.Windows.DockManager.Resources.Customizer.SetCustomizedString((string)item.Key, (string)item.Value);
        }
      }
    }
  }
}
