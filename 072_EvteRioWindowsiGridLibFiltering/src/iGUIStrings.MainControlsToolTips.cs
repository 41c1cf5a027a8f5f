/*
 * Holds the tooltip texts for the filter box's item list, custom-condition columns, buttons,
 * drop-downs, union combo box and search box, using the same pattern as the main control captions.
 * The item list and the custom-filter columns get two lines each, stored as separate Line1 and
 * Line2 properties rather than one multi-line string. Every setter stores its field and then calls
 * the owning iGAutoFilterManager's settings check with the UIStrings flag. How the two lines are
 * joined or displayed is not decided here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Design = System.ComponentModel.Design;

namespace EvteRio.Windows.iGridLib.Filtering {
	/// <summary>
	/// Sealed, with an internal constructor, so instances come from inside the assembly with a
	/// manager already attached. Its state is that reference plus one string per tooltip line.
	/// </summary>
	public sealed class iGUIStringsMainControlsToolTips {

		/// <summary>
		/// Shared notification target of all setters; readonly, so an instance always reports to
		/// the manager it was built with.
		/// </summary>
		readonly iGAutoFilterManager fAFM;

		#region Default UI strings Constants

		/// <summary>
		/// In each default pair, Line1 names the element and Line2, in parentheses, gives the
		/// clicks or keys that act on it. Keeping the lines as separate strings lets each be set or
		/// localized on its own.
		/// </summary>
		const string cDefaultItemListLine1 = "Click or press Space to select/deselect";
		const string cDefaultItemListLine2 = "(Start typing to seek)";
		const string cDefaultCustomFilterOperatorLine1 = "Condition operator";
		const string cDefaultCustomFilterOperatorLine2 = "(Click or press Space to change)";
		const string cDefaultCustomFilterParameterLine1 = "Condition parameter";
		const string cDefaultCustomFilterParameterLine2 = "(Click, press Space or start typing to edit)";
		const string cDefaultCustomFilterDatePickerLine1 = "Date picker";
		const string cDefaultCustomFilterDatePickerLine2 = "(Click or press Space to select date)";
		const string cDefaultCustomFilterRemoveIconLine1 = "Remove icon";
		const string cDefaultCustomFilterRemoveIconLine2 = "(Click or press Space to remove condition)";
		/// <summary>
		/// The shortcuts named in these defaults match captions in iGUIStringsMainControlsTexts:
		/// Alt+A, Alt+C, Alt+M and Alt+T are the ampersand letters of "&amp;Apply", "&amp;Clear",
		/// "&amp;More Filters" and "&amp;Tools". Changing a caption's access letter without editing
		/// the matching tooltip here leaves the tooltip naming the old key.
		/// </summary>
		const string cDefaultButtonOK = "Apply filter and close dialog (Enter)";
		const string cDefaultButtonCancel = "Discard changes and close dialog (Escape)";
		const string cDefaultButtonApply = "Apply filter without closing dialog (Alt+A)";
		const string cDefaultDropDownButtonClear = "Clear filter commands (Alt+C)";
		const string cDefaultDropDownButtonMoreFilters = "Add custom condition (Alt+M)";
		const string cDefaultDropDownButtonTools = "Extra tools (Alt+T)";
		const string cDefaultComboBoxCustomConditionsUnion = "Defines how custom conditions are evaluated together (Alt+E to toggle)";
		const string cDefaultSearchBox = "Item list substring filter (Alt+S)";
		#endregion

		#region Current UI strings Variables

		/// <summary>
		/// Fields start at their constants, so every property initially matches its DefaultValue,
		/// and the designer writes nothing until a value differs.
		/// </summary>
		string fItemListLine1 = cDefaultItemListLine1;
		string fItemListLine2 = cDefaultItemListLine2;
		string fCustomFilterOperatorLine1 = cDefaultCustomFilterOperatorLine1;
		string fCustomFilterOperatorLine2 = cDefaultCustomFilterOperatorLine2;
		string fCustomFilterParameterLine1 = cDefaultCustomFilterParameterLine1;
		string fCustomFilterParameterLine2 = cDefaultCustomFilterParameterLine2;
		string fCustomFilterDatePickerLine1 = cDefaultCustomFilterDatePickerLine1;
		string fCustomFilterDatePickerLine2 = cDefaultCustomFilterDatePickerLine2;
		string fCustomFilterRemoveIconLine1 = cDefaultCustomFilterRemoveIconLine1;
		string fCustomFilterRemoveIconLine2 = cDefaultCustomFilterRemoveIconLine2;
		string fButtonOK = cDefaultButtonOK;
		string fButtonCancel = cDefaultButtonCancel;
		string fButtonApply = cDefaultButtonApply;
		string fDropDownButtonClear = cDefaultDropDownButtonClear;
		string fDropDownButtonMoreFilters = cDefaultDropDownButtonMoreFilters;
		string fDropDownButtonTools = cDefaultDropDownButtonTools;
		string fComboBoxCustomConditionsUnion = cDefaultComboBoxCustomConditionsUnion;
		string fSearchBox = cDefaultSearchBox;
		#endregion

		/// <summary>
		/// The manager is stored without a check. With a null argument the constructor succeeds,
		/// and each later setter stores its value and then throws NullReferenceException when it
		/// notifies.
		/// </summary>
		internal iGUIStringsMainControlsToolTips(iGAutoFilterManager afm) {
			fAFM = afm;
		}

		#region Properties

		/// <summary>
		/// This uses the same attribute set as the caption class: a Description for the property
		/// grid, a DefaultValue tied to the constant, and Repaint so the grid redraws after an
		/// edit.
		/// </summary>
		[Description("The 1st line of the tooltip for the item list.")]
		[DefaultValue(cDefaultItemListLine1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ItemListLine1 {
			get { return fItemListLine1; }
			// The assignment comes before the notification, so the manager reads the new line.
			// Assigning an unchanged value still notifies, and null is stored without complaint.
			set {
				fItemListLine1 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 2nd line of the tooltip for the item list.")]
		[DefaultValue(cDefaultItemListLine2)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ItemListLine2 {
			get { return fItemListLine2; }
			set {
				fItemListLine2 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// The four custom-filter pairs (operator, parameter, date picker, remove icon) all use the
		/// Line1/Line2 split. Setting one line leaves its partner untouched, so a localized Line1
		/// can sit next to a default English Line2.
		/// </summary>
		[Description("The 1st line of the tooltip for the 'Operator' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterOperatorLine1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterOperatorLine1 {
			get { return fCustomFilterOperatorLine1; }
			set {
				fCustomFilterOperatorLine1 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 2nd line of the tooltip for the 'Operator' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterOperatorLine2)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterOperatorLine2 {
			get { return fCustomFilterOperatorLine2; }
			set {
				fCustomFilterOperatorLine2 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 1st line of the tooltip for the 'Parameter' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterParameterLine1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterParameterLine1 {
			get { return fCustomFilterParameterLine1; }
			set {
				fCustomFilterParameterLine1 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 2nd line of the tooltip for the 'Parameter' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterParameterLine2)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterParameterLine2 {
			get { return fCustomFilterParameterLine2; }
			set {
				fCustomFilterParameterLine2 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 1st line of the tooltip for the 'Date Picker' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterDatePickerLine1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterDatePickerLine1 {
			get { return fCustomFilterDatePickerLine1; }
			set {
				fCustomFilterDatePickerLine1 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 2nd line of the tooltip for the 'Date Picker' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterDatePickerLine2)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterDatePickerLine2 {
			get { return fCustomFilterDatePickerLine2; }
			set {
				fCustomFilterDatePickerLine2 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 1st line of the tooltip for the 'Remove Icon' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterRemoveIconLine1)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterRemoveIconLine1 {
			get { return fCustomFilterRemoveIconLine1; }
			set {
				fCustomFilterRemoveIconLine1 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 2nd line of the tooltip for the 'Remove Icon' column in the custom filter list.")]
		[DefaultValue(cDefaultCustomFilterRemoveIconLine2)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomFilterRemoveIconLine2 {
			get { return fCustomFilterRemoveIconLine2; }
			set {
				fCustomFilterRemoveIconLine2 = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// Button and drop-down tooltips are single strings rather than line pairs, and each
		/// default carries its key hint inside the one string.
		/// </summary>
		[Description("The 'OK' button tooltip.")]
		[DefaultValue(cDefaultButtonOK)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonOK {
			get { return fButtonOK; }
			set {
				fButtonOK = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Cancel' button tooltip.")]
		[DefaultValue(cDefaultButtonCancel)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonCancel {
			get { return fButtonCancel; }
			set {
				fButtonCancel = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Apply' button tooltip.")]
		[DefaultValue(cDefaultButtonApply)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonApply {
			get { return fButtonApply; }
			set {
				fButtonApply = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Clear' drop-down button tooltip.")]
		[DefaultValue(cDefaultDropDownButtonClear)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonClear {
			get { return fDropDownButtonClear; }
			set {
				fDropDownButtonClear = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'More Filters' drop-down button tooltip.")]
		[DefaultValue(cDefaultDropDownButtonMoreFilters)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonMoreFilters {
			get { return fDropDownButtonMoreFilters; }
			set {
				fDropDownButtonMoreFilters = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Tools' drop-down button tooltip.")]
		[DefaultValue(cDefaultDropDownButtonTools)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonTools {
			get { return fDropDownButtonTools; }
			set {
				fDropDownButtonTools = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// This is a single string like the button tooltips. Its default names the toggle key
		/// inside the parentheses, so a replacement text should carry its own key hint if one is
		/// still wanted.
		/// </summary>
		[Description("The tooltip for the combo box which defines how the custom conditions are evaluated together.")]
		[DefaultValue(cDefaultComboBoxCustomConditionsUnion)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ComboBoxCustomConditionsUnion {
			get { return fComboBoxCustomConditionsUnion; }
			set {
				fComboBoxCustomConditionsUnion = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The tooltip for the item list search box.")]
		[DefaultValue(cDefaultSearchBox)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string SearchBox {
			// This is the last tooltip. Adding another means repeating the constant, field,
			// attribute set and notifying setter, because nothing here enumerates the strings
			// generically.
			get { return fSearchBox; }
			set {
				fSearchBox = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		#endregion
	}
}
