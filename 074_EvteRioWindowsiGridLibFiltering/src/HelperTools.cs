using System.Drawing;

namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class HelperTools
  {
    private static string fBitmapSizeFolder;

    public static void SetBitmapSizeFromDpi(float dpiRatio)
    {
      // The ratio falls into half-open ranges: 1.25 gives Size16, 1.5 gives Size24, 2 and 2.5 give
      // Size32, and 3 or more gives Size48.
      if (dpiRatio < 1.5)
        fBitmapSizeFolder = "Size16";
      else if (dpiRatio < 2)
        fBitmapSizeFolder = "Size24";
      else if (dpiRatio < 3)
        fBitmapSizeFolder = "Size32";
      else
        fBitmapSizeFolder = "Size48";
    }


    public static Bitmap LoadBitmapDpiCustomFilterGrid(string colorModeFolder,
                                                       string imageFile)
    {
      return LoadBitmapResource("Resources.CustomFilterGrid." + colorModeFolder + "." +
                              fBitmapSizeFolder + "." + imageFile);
    }

    public static Bitmap LoadBitmapDpiMainToolStrip(string colorModeFolder,
                                                    string imageFile)
    {
      return LoadBitmapResource("Resources.MainToolStrip." + colorModeFolder + "." +
                              fBitmapSizeFolder + "." + imageFile);
    }

    public static Bitmap LoadBitmapDpiCustomFilterOperator(string colorModeFolder,
                                                           string imageFile)
    {
      return LoadBitmapResource("Resources.CustomFilterOperators." + colorModeFolder +
                              "." + fBitmapSizeFolder + "." + imageFile);
    }

    public static Bitmap LoadBitmapResource(string resPath)
    {
      // This Bitmap constructor looks the name up among the manifest resources of the type's
      // assembly, prefixed by that type's namespace.
      return new Bitmap(typeof(iGAutoFilterManager), resPath);
    }
  }
}
