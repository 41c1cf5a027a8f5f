/*
 * Picks one of four embedded bitmap sizes from a DPI ratio and loads bitmaps from the matching
 * resource folder. InitResSizePrefix must run before the LoadBitmapDpi methods, because they join
 * the shared static prefix into the resource name, and that prefix stays null until set.
 */
using System.Drawing;

namespace EvteRio.Windows.iGridLib.Filtering {
    class HelperTools {
        // autofilter resources are now available only in 16x16, 24x24, 32x32 and 48x48 pixels.

        private static string fResSizePrefix;

        /// <summary>
        /// The upper bounds are exclusive. A ratio of 1.25 gives Size16, 1.5 gives Size24, 2.0
        /// gives Size32, and 3.0 or more gives Size48.
        /// </summary>
        public static void InitResSizePrefix(float dpiRatio) {
            if (dpiRatio < 1.5) {
                fResSizePrefix = "Size16.";
            }
            else if (dpiRatio < 2) {
                fResSizePrefix = "Size24.";
            }
            else if (dpiRatio < 3) {
                fResSizePrefix = "Size32.";
            }
            else {
                fResSizePrefix = "Size48.";
            }
        }

        public static Bitmap LoadBitmapDpiCustomFilterGrid(string imageFile) {
            return LoadBitmapResource("Resources.CustomFilterGrid." + fResSizePrefix + imageFile);
        }

        public static Bitmap LoadBitmapDpiMainToolStrip(string imageFile) {
            return LoadBitmapResource("Resources.MainToolStrip." + fResSizePrefix + imageFile);
        }

        public static Bitmap LoadBitmapDpiCustomFilterOperator(string imageFile) {
            return LoadBitmapResource("Resources.CustomFilterOperators." + fResSizePrefix + imageFile);
        }

        /// <summary>
        /// The Bitmap(Type, string) constructor looks up the resource in the assembly of
        /// iGAutoFilterManager, with that type's namespace prefixed to resPath.
        /// </summary>
        public static Bitmap LoadBitmapResource(string resPath) {
            return new Bitmap(typeof(iGAutoFilterManager), resPath);
        }
    }
}
