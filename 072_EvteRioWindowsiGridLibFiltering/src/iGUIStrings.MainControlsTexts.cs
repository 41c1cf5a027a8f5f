/*
 * Holds the editable captions for the auto-filter box's buttons, check boxes, drop-downs, menu
 * items and empty-list messages, each starting at a built-in English default. Every property pairs
 * a private field with a constant holding the same default, so the field's initial value and the
 * designer's DefaultValue check always agree. Each setter writes its field first, then asks the
 * owning iGAutoFilterManager, fixed at construction, to run its filter box settings check with the
 * UIStrings flag. No setter validates, trims or compares the incoming string.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Design = System.ComponentModel.Design;

namespace EvteRio.Windows.iGridLib.Filtering {
	/// <summary>
	/// Sealed, with an internal constructor, so outside code cannot create an instance and only
	/// gets one that already has its manager attached. Its state is that manager reference plus one
	/// string field per caption.
	/// </summary>
	public sealed class iGUIStringsMainControlsTexts {

		/// <summary>
		/// Target of every setter's notification; readonly, so all changes for the life of the
		/// instance go to the manager passed to the constructor.
		/// </summary>
		readonly iGAutoFilterManager fAFM;

		#region Default UI strings Constants

		/// <summary>
		/// The defaults are const so each can serve as both a field initializer and a DefaultValue
		/// argument, which must be a compile-time constant. The caption template holds a {0}
		/// placeholder: given to string.Format with the single argument "Price", it yields "Price
		/// Filter"; with one argument, a custom template using {1} would throw FormatException
		/// there.
		/// </summary>
		const string cFilterBoxCaptionTemplate = "{0} Filter";
		const string cDefaultCheckBoxSelectAll = "(Select All)";
		const string cDefaultCheckBoxSelectAllSearchResults = "(Select All Search Results)";
		const string cDefaultButtonOK = "OK";
		const string cDefaultButtonCancel = "Cancel";
		/// <summary>
		/// In Windows Forms text that uses mnemonics, an ampersand makes the next letter the access
		/// key, shown underlined, so "&amp;Apply" responds to Alt+A. In such text a literal
		/// ampersand in a custom value must be written as "&amp;&amp;".
		/// </summary>
		const string cDefaultButtonApply = "&Apply";
		const string cDefaultDropDownButtonClear = "&Clear";
		const string cDefaultDropDownButtonTools = "&Tools";
		const string cDefaultMenuItemClearColumnFilter = "Clear &Column Filter";
		const string cDefaultMenuItemClearGridFilter = "Clear &Grid Filter";
		const string cDefaultMenuItemSaveGridFilter = "&Save Grid Filter...";
		const string cDefaultMenuItemRestoreGridFilter = "Rest&ore Grid Filter...";
		const string cDefaultMenuItemKeepAbsentCheckedItems = "&Keep Absent Checked Items";
		const string cDefaultMenuItemReapplyFilterAfterEditing = "&Reapply Filter After Editing";
		const string cDefaultMenuItemShowInterfaceTips = "Show Interface &Tips";
		const string cDefaultCustomConditionsAllTrue = "All conditions below are met";
		const string cDefaultCustomConditionsAtLeastOneTrue = "At least one condition below is met";
		const string cDefaultDropDownButtonMoreFilters = "&More Filters";
		const string cDefaultSearchBoxWatermark = "Search";
		const string cDefaultNoItemsAtAll = "No items to display.";
		const string cDefaultNoItemsInSearchResults = "No items match your search.";
		const string cDefaultItemListHintNext = "Next";
		const string cDefaultItemListHintPrev = "Previous";
		#endregion

		#region Current UI strings Variables

		/// <summary>
		/// Each field starts equal to its constant, so a new instance reports every property at its
		/// DefaultValue; designers then treat them as unchanged and serialize none of them until a
		/// different value is assigned.
		/// </summary>
		string fFilterBoxCaptionTemplate = cFilterBoxCaptionTemplate;
		string fCheckBoxSelectAll = cDefaultCheckBoxSelectAll;
		string fCheckBoxSelectAllSearchResults = cDefaultCheckBoxSelectAllSearchResults;
		string fButtonOK = cDefaultButtonOK;
		string fButtonCancel = cDefaultButtonCancel;
		string fButtonApply = cDefaultButtonApply;
		string fDropDownButtonClear = cDefaultDropDownButtonClear;
		string fDropDownButtonTools = cDefaultDropDownButtonTools;
		string fMenuItemClearColumnFilter = cDefaultMenuItemClearColumnFilter;
		string fMenuItemClearGridFilter = cDefaultMenuItemClearGridFilter;
		string fMenuItemSaveGridFilter = cDefaultMenuItemSaveGridFilter;
		string fMenuItemRestoreGridFilter = cDefaultMenuItemRestoreGridFilter;
		string fMenuItemKeepAbsentCheckedItems = cDefaultMenuItemKeepAbsentCheckedItems;
		string fMenuItemReapplyFilterAfterEditing = cDefaultMenuItemReapplyFilterAfterEditing;
		string fMenuItemShowInterfaceTips = cDefaultMenuItemShowInterfaceTips;
		string fCustomConditionsAllTrue = cDefaultCustomConditionsAllTrue;
		string fCustomConditionsAtLeastOneTrue = cDefaultCustomConditionsAtLeastOneTrue;
		string fDropDownButtonMoreFilters = cDefaultDropDownButtonMoreFilters;
		string fSearchBoxWatermark = cDefaultSearchBoxWatermark;
		string fNoItemsAtAll = cDefaultNoItemsAtAll;
		string fNoItemsInSearchResults = cDefaultNoItemsInSearchResults;
		string fItemListHintNext = cDefaultItemListHintNext;
		string fItemListHintPrev = cDefaultItemListHintPrev;

		#endregion

		/// <summary>
		/// The manager is stored without a check. With a null argument the constructor still
		/// succeeds, and each later setter stores its value and then throws NullReferenceException
		/// on the notification call.
		/// </summary>
		internal iGUIStringsMainControlsTexts(iGAutoFilterManager afm) {
			fAFM = afm;
		}

		#region Properties

		/// <summary>
		/// DefaultValue must equal the field's initial value for the property grid's Reset and its
		/// non-bold default display to work. RefreshProperties.Repaint makes the grid redraw after
		/// an edit, so other displayed values refresh too.
		/// </summary>
		[Description("The format string for the filter box caption text.")]
		[DefaultValue(cFilterBoxCaptionTemplate)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string FilterBoxCaptionTemplate {
			get { return fFilterBoxCaptionTemplate; }
			// The field is written before the manager is called, so the manager sees the new
			// caption when it reads it back. There is no equality check: assigning the current
			// value again still triggers the check, and null or empty strings are stored as given.
			set {
				fFilterBoxCaptionTemplate = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Select All' check box text.")]
		[DefaultValue(cDefaultCheckBoxSelectAll)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CheckBoxSelectAll {
			get { return fCheckBoxSelectAll; }
			set {
				fCheckBoxSelectAll = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// Kept separate from CheckBoxSelectAll, so the two select-all wordings can be changed
		/// independently. Both setters raise the same UIStrings check.
		/// </summary>
		[Description("The 'Select All Search Results' check box text.")]
		[DefaultValue(cDefaultCheckBoxSelectAllSearchResults)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CheckBoxSelectAllSearchResults {
			get { return fCheckBoxSelectAllSearchResults; }
			set {
				fCheckBoxSelectAllSearchResults = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'OK' button text.")]
		[DefaultValue(cDefaultButtonOK)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonOK {
			get { return fButtonOK; }
			set {
				fButtonOK = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Cancel' button text.")]
		[DefaultValue(cDefaultButtonCancel)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonCancel {
			get { return fButtonCancel; }
			set {
				fButtonCancel = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Apply' button text.")]
		[DefaultValue(cDefaultButtonApply)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ButtonApply {
			get { return fButtonApply; }
			set {
				fButtonApply = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// The access letters here, C and T, match the Alt+C and Alt+T named in the default
		/// tooltips of iGUIStringsMainControlsToolTips. Changing a caption's letter without editing
		/// that tooltip leaves the tooltip naming a key the caption no longer has.
		/// </summary>
		[Description("The 'Clear' drop-down button text.")]
		[DefaultValue(cDefaultDropDownButtonClear)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonClear {
			get { return fDropDownButtonClear; }
			set {
				fDropDownButtonClear = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Tools' drop-down button text.")]
		[DefaultValue(cDefaultDropDownButtonTools)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonTools {
			get { return fDropDownButtonTools; }
			set {
				fDropDownButtonTools = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Clear Column Filter' menu item text.")]
		[DefaultValue(cDefaultMenuItemClearColumnFilter)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemClearColumnFilter {
			get { return fMenuItemClearColumnFilter; }
			set {
				fMenuItemClearColumnFilter = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Clear Grid Filter' menu item text.")]
		[DefaultValue(cDefaultMenuItemClearGridFilter)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemClearGridFilter {
			get { return fMenuItemClearGridFilter; }
			set {
				fMenuItemClearGridFilter = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Save Grid Filter' menu item text.")]
		[DefaultValue(cDefaultMenuItemSaveGridFilter)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemSaveGridFilter {
			get { return fMenuItemSaveGridFilter; }
			set {
				fMenuItemSaveGridFilter = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Restore Grid Filter' menu item text.")]
		[DefaultValue(cDefaultMenuItemRestoreGridFilter)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemRestoreGridFilter {
			get { return fMenuItemRestoreGridFilter; }
			set {
				fMenuItemRestoreGridFilter = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Keep Absent Checked Items' menu item text.")]
		[DefaultValue(cDefaultMenuItemKeepAbsentCheckedItems)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemKeepAbsentCheckedItems {
			get { return fMenuItemKeepAbsentCheckedItems; }
			set {
				fMenuItemKeepAbsentCheckedItems = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Reapply Filter After Editing' menu item text.")]
		[DefaultValue(cDefaultMenuItemReapplyFilterAfterEditing)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemReapplyFilterAfterEditing {
			get { return fMenuItemReapplyFilterAfterEditing; }
			set {
				fMenuItemReapplyFilterAfterEditing = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The 'Show Interface Tips' menu item text.")]
		[DefaultValue(cDefaultMenuItemShowInterfaceTips)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MenuItemShowInterfaceTips {
			get { return fMenuItemShowInterfaceTips; }
			set {
				fMenuItemShowInterfaceTips = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// Paired with CustomConditionsAtLeastOneTrue, one caption for each way of combining the
		/// custom condition list: every condition true, or any single one. Each is stored on its
		/// own, so nothing here keeps their wording consistent.
		/// </summary>
		[Description("The user-friendly description for the 'And' operator applied to the custom condition list.")]
		[DefaultValue(cDefaultCustomConditionsAllTrue)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomConditionsAllTrue {
			get { return fCustomConditionsAllTrue; }
			set {
				fCustomConditionsAllTrue = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The user-friendly description for the 'Or' operator applied to the custom condition list.")]
		[DefaultValue(cDefaultCustomConditionsAtLeastOneTrue)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string CustomConditionsAtLeastOneTrue {
			get { return fCustomConditionsAtLeastOneTrue; }
			set {
				fCustomConditionsAtLeastOneTrue = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// "&amp;More Filters" gives M as the access key, which the default tooltip for this
		/// drop-down names as Alt+M.
		/// </summary>
		[Description("The 'More Filters' drop-down button text.")]
		[DefaultValue(cDefaultDropDownButtonMoreFilters)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string DropDownButtonMoreFilters {
			get { return fDropDownButtonMoreFilters; }
			set {
				fDropDownButtonMoreFilters = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// Only the placeholder shown in an empty search box is stored here, not the search text.
		/// An empty string is accepted like any other value.
		/// </summary>
		[Description("The watermark text displayed in the search box while it contains no characters.")]
		[DefaultValue(cDefaultSearchBoxWatermark)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string SearchBoxWatermark {
			get { return fSearchBoxWatermark; }
			set {
				fSearchBoxWatermark = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// NoItemsAtAll and NoItemsInSearchResults are separate messages, one for a list with no
		/// items and one for a search with no results. This class stores both and picks neither;
		/// the choice is made by whatever reads them.
		/// </summary>
		[Description("The text displayed in the item list when it contains no items.")]
		[DefaultValue(cDefaultNoItemsAtAll)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string NoItemsAtAll {
			get { return fNoItemsAtAll; }
			set {
				fNoItemsAtAll = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The text displayed in the item list when it contains no search results.")]
		[DefaultValue(cDefaultNoItemsInSearchResults)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string NoItemsInSearchResults {
			get { return fNoItemsInSearchResults; }
			set {
				fNoItemsInSearchResults = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		/// <summary>
		/// The Next and Previous defaults contain no ampersand, so unlike the button and menu
		/// captions they define no access key unless one is added.
		/// </summary>
		[Description("The text of the 'Next' label in the incremental search window of the item list.")]
		[DefaultValue(cDefaultItemListHintNext)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ItemListHintNext {
			get { return fItemListHintNext; }
			set {
				fItemListHintNext = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}

		[Description("The text of the 'Previous' label in the incremental search window of the item list.")]
		[DefaultValue(cDefaultItemListHintPrev)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ItemListHintPrev {
			// This is the last caption. Adding another means repeating the same constant, field,
			// attribute set and notifying setter, because nothing here lists the strings
			// generically.
			get { return fItemListHintPrev; }
			set {
				fItemListHintPrev = value;
				fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
			}
		}
		#endregion
	}
}
