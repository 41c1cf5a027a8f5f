using System;

namespace EvteRio.Windows.iGridLib.Filtering
{
  // Filtering specific
  internal static class iGAppInfo
  {
// ReSharper disable InconsistentNaming
    public static iGColorMode ColorMode { get { return iGColorMode.Color; } }

    /// <summary>
    /// The add and remove accessors are empty, so handlers are never stored and the event never
    /// fires; the colour mode is fixed.
    /// </summary>
    public static event EventHandler ColorModeChanged
    {
      add { }
      remove { }
    }
// ReSharper restore InconsistentNaming
  }
}
