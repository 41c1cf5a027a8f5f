/*
 * Default values for the manager's properties, named like the matching PropertyDescriptions
 * entries.
 */
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class PropertyDefaults
  {
    public const int cFilterBoxMaxDisplayDelay = 500;
    public const bool cBuildItemListInBackground = true;
    public const bool cReapplyFilterAfterEditing = false;
    public const bool cKeepAbsentCheckedItems = true;
    public const bool cProcessFrozenRows = false;
    /// <summary>
    /// A nullable enum cannot be declared const, so this null default is static readonly instead.
    /// </summary>
    public static readonly iGFilterConditionOperator? cCustomConditionSuggestion = null;
    public const bool cFilterBoxTitleBar = true;

    /// <summary>
    /// Control.DefaultFont is read once, when this type is first initialized.
    /// </summary>
    public static readonly System.Drawing.Font cFilterBoxFont = Control.DefaultFont;

    public const bool cShowInterfaceTips = false;
  }
}
