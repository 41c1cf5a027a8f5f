/*
 * Holds the exception text used when no grid is attached.
 */
namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class ExceptionMessages
  {
    public const string cAFMIsntAttachedToGrid = "The AutoFilterManager isn't attached to a grid.";
  }
}
