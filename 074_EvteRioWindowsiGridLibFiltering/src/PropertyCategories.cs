/*
 * Category names for grouping the manager's properties; because they are const, they are valid
 * attribute arguments.
 */
namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class PropertyCategories
  {
    public const string cGrid = "Grid";
    public const string cAppearance = "Appearance";
    public const string cBehavior = "Behavior";
    public const string cFilterBoxStyle = "Filter Box Style";
    public const string cUserInterface = "User Interface";
  }
}
