/*
 * Holds zoom preferences whose attributes control how a property grid shows them. The three peak
 * settings appear under the Peak category with readable names, while the two ZoomRange objects are
 * hidden but keep their values.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
   public class ZoomSettings
   {
      [Browsable(true)]
      [Category("Peak")]
      [Description("Zoom in on selected peak")]
      [DisplayName("Zoom in on peak")]
      public bool Peak { get; set; } = true;

      [Browsable(true)]
      [Category("Peak")]
      [Description("Y height take from this time window")]
      [DisplayName("Peak height window [min]")]
      public double PeakWindow { get; set; } = 0.04;

      /// <summary>
      /// The default of 0.2 min is five times the 0.04 min window used when the peak is present.
      /// </summary>
      [Browsable(true)]
      [Category("Peak")]
      [Description("Y height taken from this time window if peak missing")]
      [DisplayName("Peak missing height window [min]")]
      public double NoPeakWindow { get; set; } = 0.2;

      [Browsable(false)]
      public ZoomRange FidZoomRange { get; set; } = new ZoomRange();

      [Browsable(false)]
      public ZoomRange TicZoomRange { get; set; } = new ZoomRange();
   }
}
