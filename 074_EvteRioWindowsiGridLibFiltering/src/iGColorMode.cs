namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>Whether the add-on's images are drawn in color or in shades of gray.</summary>
  internal enum iGColorMode
  {
    Color,
    Grayscale
  }
}
