/*
 * Chooses a resource-size prefix from a DPI ratio and loads sized bitmaps embedded under
 * iGAutoFilterManager's resources. InitResSizePrefix must run before any LoadBitmapDpi call,
 * because every such call reads the shared static prefix.
 */
using System.Drawing;

namespace EvteRio.Windows.iGridLib.Filtering
{
	internal class ExceptionMessages
	{
		public const string cAFMIsntAttachedToGrid = "The AutoFilterManager isn't attached to a grid.";
	}

	internal class HelperTools
	{
		private static string fResSizePrefix;

		/// <summary>
		/// Thresholds are half-open: 1.25 gives "Size16.", 1.5 gives "Size24.", 2.0 gives "Size32."
		/// and 3.0 or more gives "Size48.".
		/// </summary>
		public static void InitResSizePrefix(float dpiRatio)
		{
			if (dpiRatio < 1.5)
			{
				fResSizePrefix = "Size16.";
			}
			else if (dpiRatio < 2)
			{
				fResSizePrefix = "Size24.";
			}
			else if (dpiRatio < 3)
			{
				fResSizePrefix = "Size32.";
			}
			else
			{
				fResSizePrefix = "Size48.";
			}
		}

		/// <summary>
		/// Builds a name such as "Resources.CustomFilterGrid.Size24." plus imageFile. If the prefix
		/// was never set, null concatenates as empty text.
		/// </summary>
		public static Bitmap LoadBitmapDpiCustomFilterGrid(string imageFile)
		{
			return LoadBitmapResource("Resources.CustomFilterGrid." + fResSizePrefix + imageFile);
		}

		public static Bitmap LoadBitmapDpiMainToolStrip(string imageFile)
		{
			return LoadBitmapResource("Resources.MainToolStrip." + fResSizePrefix + imageFile);
		}

		public static Bitmap LoadBitmapDpiCustomFilterOperator(string imageFile)
		{
			return LoadBitmapResource("Resources.CustomFilterOperators." + fResSizePrefix + imageFile);
		}

		public static Bitmap LoadBitmapResource(string resPath)
		{
			// The Bitmap(Type, string) constructor finds the resource relative to the type's
			// namespace, so resPath omits that namespace.
			return new Bitmap(typeof(iGAutoFilterManager), resPath);
		}
	}
}
