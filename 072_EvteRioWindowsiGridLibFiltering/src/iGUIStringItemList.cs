/*
 * Three sealed classes hold the replaceable text shown by the auto-filter UI: strings for the item
 * selection list, for the filter tool tip, and for the operator menu of the custom filter dialog.
 * Each class is built only by code in this assembly, through an internal constructor that receives
 * the owning iGAutoFilterManager. Every property setter stores the new text and then calls
 * CheckApplyFilterBoxSettings with the UIStrings flag, leaving it to the manager to decide whether
 * and how the change reaches the filter boxes. Each default is a private constant shared by the
 * field initializer and the DefaultValue attribute, so designers treat a property as unchanged
 * exactly while it equals that constant.
 */
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Filtering {
    /// <summary>
    /// Provides access to the strings used in selection list of <see cref="iGAutoFilter"/> UI.
    /// </summary>
    public sealed class iGUIStringsItemList {
        /// <summary>
        /// Stores the manager so that later setter calls can notify it. The argument is not checked
        /// here, so a null manager only surfaces on the first property assignment, after the new
        /// text has already been stored.
        /// </summary>
        internal iGUIStringsItemList(iGAutoFilterManager afm) {
            fAFM = afm;
        }
        /// <summary>
        /// Readonly, so the owning manager stays fixed for the life of this object and every setter
        /// notifies the same instance.
        /// </summary>
        private readonly iGAutoFilterManager fAFM;

        /// <summary>
        /// Each constant serves as both the initial field value and the DefaultValue attribute
        /// argument. A designer compares the current value against it to decide whether to
        /// serialize the property or allow a reset, so editing a constant moves both together.
        /// </summary>
        private const string cDefaultBlankItem = "(Blank)";
        private const string cDefaultCheckBoxChecked = "<Checked>";
        private const string cDefaultCheckBoxUnchecked = "<Unchecked>";
        private const string cDefaultCheckBoxIndeterminate = "<Indeterminate>";
        private const string cDefaultAbsentItemAddition = "(absent)";
        /// <summary>
        /// A composite-format template: {0} is a placeholder, and the percent sign after it is
        /// literal text. A replacement template should keep a {0} placeholder wherever the number
        /// is to appear.
        /// </summary>
        private const string cDefaultBuildingProgressTemplate = "Processing data... {0}%";

        /// <summary>
        /// Fields start from the constants, so a new instance reports the default texts without any
        /// setter running and without the manager being notified.
        /// </summary>
        private string fBlankItem = cDefaultBlankItem;
        private string fCheckBoxChecked = cDefaultCheckBoxChecked;
        private string fCheckBoxUnchecked = cDefaultCheckBoxUnchecked;
        private string fCheckBoxIndeterminate = cDefaultCheckBoxIndeterminate;
        private string fAbsentItemAddition = cDefaultAbsentItemAddition;
        private string fBuildingProgressTemplate = cDefaultBuildingProgressTemplate;

        /// <summary>
        /// Gets or sets the blank item text.
        /// </summary>
        [Description("The blank item text.")]
        [DefaultValue(cDefaultBlankItem)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string BlankItem {
            get { return this.fBlankItem; }
            set {
                // The value is stored before the manager is notified, so anything the manager
                // reads back during CheckApplyFilterBoxSettings already sees the new text.
                // Swapping these two lines would let the filter boxes pick up the old string. Null
                // and empty values are accepted as given.
                this.fBlankItem = value;
                // Runs on every assignment, even when the new text equals the current one, because
                // the setter makes no comparison first.
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the text that represents a checked check box.
        /// </summary>
        [Description("The text that represents a checked check box.")]
        [DefaultValue(cDefaultCheckBoxChecked)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string CheckBoxChecked {
            get { return this.fCheckBoxChecked; }
            set {
                // Same store-then-notify order as BlankItem. Every setter in these three classes
                // passes the same UIStrings flag, so the manager cannot tell which string changed.
                this.fCheckBoxChecked = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the text that represents an unchecked check box.
        /// </summary>
        [Description("The text that represents an unchecked check box.")]
        [DefaultValue(cDefaultCheckBoxUnchecked)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string CheckBoxUnchecked {
            get { return this.fCheckBoxUnchecked; }
            set {
                this.fCheckBoxUnchecked = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the text that represents a check box with indeterminate state.
        /// </summary>
        [Description("The text that represents a check box with indeterminate state.")]
        [DefaultValue(cDefaultCheckBoxIndeterminate)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string CheckBoxIndeterminate {
            get { return this.fCheckBoxIndeterminate; }
            set
            {
                // No value is derived here: the string is kept exactly as given, including
                // surrounding spaces.
                this.fCheckBoxIndeterminate = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the special text added to absent items.
        /// </summary>
        [Description("The special text added to absent items.")]
        [DefaultValue(cDefaultAbsentItemAddition)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string AbsentItemAddition {
            get { return this.fAbsentItemAddition; }
            set
            {
                // Only the string itself is stored. How it is attached to an item's text is
                // decided by code outside this class.
                this.fAbsentItemAddition = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the progress message displaying while grid rows are scanned to build list of unique items.
        /// </summary>
        [Description("The progress message displaying while grid rows are scanned to build list of unique items.")]
        [DefaultValue(cDefaultBuildingProgressTemplate)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string BuildingProgressTemplate {
            get { return this.fBuildingProgressTemplate; }
            set
            {
                // The template is stored unvalidated; a string without {0} is accepted, and
                // whatever formats it later receives the text exactly as set.
                this.fBuildingProgressTemplate = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
    }//iGUIStringsItemList


    /// <summary>
    /// Provides access to the strings used in filter tool tip of <see cref="iGAutoFilter"/> UI.
    /// </summary>
    public sealed class iGUIStringsFilterToolTip {
        /// <summary>
        /// Mirrors the item list constructor: the manager passed in is the one notified by every
        /// setter below.
        /// </summary>
        internal iGUIStringsFilterToolTip(iGAutoFilterManager afm) {
            fAFM = afm;
        }
        private readonly iGAutoFilterManager fAFM;

        /// <summary>
        /// The operator words are plain text with no ampersand, unlike the dialog operator captions
        /// further down.
        /// </summary>
        private const string cDefaultOperatorIn = "IN";
        private const string cDefaultOperatorAnd = "AND";
        private const string cDefaultOperatorOr = "OR";
        private const string cDefaultShowingAll = "(Showing All)";

        /// <summary>
        /// Defaults again come from the constants, so the DefaultValue attributes and the initial
        /// state stay aligned.
        /// </summary>
        private string fOperatorIn = cDefaultOperatorIn;
        private string fOperatorAnd = cDefaultOperatorAnd;
        private string fOperatorOr = cDefaultOperatorOr;
        private string fShowingAll = cDefaultShowingAll;

        /// <summary>
        /// Gets or sets the 'In' operator text.
        /// </summary>
        [Description("The 'In' operator text.")]
        [DefaultValue(cDefaultOperatorIn)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string OperatorIn {
            get { return this.fOperatorIn; }
            set
            {
                // Stores first, then notifies. Localizing this word re-runs the manager's filter
                // box settings check.
                this.fOperatorIn = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'And' operator text.
        /// </summary>
        [Description("The 'And' operator text.")]
        [DefaultValue(cDefaultOperatorAnd)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string OperatorAnd {
            get { return this.fOperatorAnd; }
            set
            {
                this.fOperatorAnd = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Or' operator text.
        /// </summary>
        [Description("The 'Or' operator text.")]
        [DefaultValue(cDefaultOperatorOr)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string OperatorOr {
            get { return this.fOperatorOr; }
            set
            {
                this.fOperatorOr = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the text displayed when no filter is set.
        /// </summary>
        [Description("The text displayed when no filter is set.")]
        [DefaultValue(cDefaultShowingAll)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string ShowingAll {
            get { return this.fShowingAll; }
            set
            {
                // Changing this text goes through the same manager call as the operator words.
                this.fShowingAll = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
    }//iGUIStringsFilterToolTip



    /// <summary>
    /// Provides access to the strings of the operator menu of the custom filter dialog.
    /// </summary>
    public sealed class iGUIStringsCustomFilterOperators {
        /// <summary>
        /// Third holder built the same way: internal construction, one manager reference, and a
        /// notify call on every assignment.
        /// </summary>
        internal iGUIStringsCustomFilterOperators(iGAutoFilterManager afm) {
            fAFM = afm;
        }
        private readonly iGAutoFilterManager fAFM;

        /// <summary>
        /// In Windows Forms text, an ampersand marks the next character as the mnemonic access key,
        /// and a double ampersand shows a literal one. The defaults give the twelve operators
        /// twelve different keys (E, D, S, o, n, t, C, a, G, r, L, h); replacement captions for
        /// items shown together should keep their keys distinct too.
        /// </summary>
        private const string cDefaultEquals = "&Equals";
        private const string cDefaultDoesNotEqual = "&Does not equal";
        private const string cDefaultStartsWith = "&Starts with";
        private const string cDefaultDoesNotStartWith = "D&oes not start with";
        private const string cDefaultEndsWith = "E&nds with";
        private const string cDefaultDoesNotEndWith = "Does no&t end with";
        private const string cDefaultContains = "&Contains";
        private const string cDefaultDoesNotContain = "Does not cont&ain";
        private const string cDefaultGreaterThan = "&Greater than";
        private const string cDefaultGreaterThanOrEqualTo = "G&reater than or equal to";
        private const string cDefaultLessThan = "&Less than";
        private const string cDefaultLessThanOrEqualTo = "Less t&han or equal to";

        /// <summary>
        /// Field order follows the constant block above, not the order of iGFilterConditionOperator
        /// members.
        /// </summary>
        private string fEquals = cDefaultEquals;
        private string fDoesNotEqual = cDefaultDoesNotEqual;
        private string fStartsWith = cDefaultStartsWith;
        private string fDoesNotStartWith = cDefaultDoesNotStartWith;
        private string fEndsWith = cDefaultEndsWith;
        private string fDoesNotEndWith = cDefaultDoesNotEndWith;
        private string fContains = cDefaultContains;
        private string fDoesNotContain = cDefaultDoesNotContain;
        private string fGreaterThan = cDefaultGreaterThan;
        private string fGreaterThanOrEqualTo = cDefaultGreaterThanOrEqualTo;
        private string fLessThan = cDefaultLessThan;
        private string fLessThanOrEqualTo = cDefaultLessThanOrEqualTo;

        /// <summary>
        /// Gets or sets the 'Equals' condition.
        /// </summary>
        [Description("The 'Equals' condition.")]
        [DefaultValue(cDefaultEquals)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Equals {
            // A property named Equals hides the inherited object.Equals method for any code that
            // uses the static type iGUIStringsCustomFilterOperators. Comparing instances by
            // reference or value then needs a cast to object first.
            get { return this.fEquals; }
            set
            {
                // The stored caption keeps its ampersand. Any stripping or mnemonic handling
                // happens wherever the caption is displayed.
                this.fEquals = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Does not equal' condition.
        /// </summary>
        [Description("The 'Does not equal' condition.")]
        [DefaultValue(cDefaultDoesNotEqual)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DoesNotEqual {
            get { return this.fDoesNotEqual; }
            set
            {
                // Store-then-notify order as in every other setter.
                this.fDoesNotEqual = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Starts with' condition.
        /// </summary>
        [Description("The 'Starts with' condition.")]
        [DefaultValue(cDefaultStartsWith)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string StartsWith {
            get { return this.fStartsWith; }
            set
            {
                // Named like string.StartsWith, but this property only holds the caption text for
                // that operator.
                this.fStartsWith = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Does not start with' condition.
        /// </summary>
        [Description("The 'Does not start with' condition.")]
        [DefaultValue(cDefaultDoesNotStartWith)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DoesNotStartWith {
            get { return this.fDoesNotStartWith; }
            set
            {
                // The default uses the second letter as its access key, since D is already taken
                // by the Does not equal caption.
                this.fDoesNotStartWith = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Ends with' condition.
        /// </summary>
        [Description("The 'Ends with' condition.")]
        [DefaultValue(cDefaultEndsWith)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string EndsWith {
            get { return this.fEndsWith; }
            set
            {
                // Each operator caption triggers its own manager call, so setting all twelve
                // captions in a row calls CheckApplyFilterBoxSettings twelve times.
                this.fEndsWith = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Does not end with' condition.
        /// </summary>
        [Description("The 'Does not end with' condition.")]
        [DefaultValue(cDefaultDoesNotEndWith)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DoesNotEndWith {
            get { return this.fDoesNotEndWith; }
            set
            {
                // Notifies the manager after storing, the same as the other operator captions.
                this.fDoesNotEndWith = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Contains' condition.
        /// </summary>
        [Description("The 'Contains' condition.")]
        [DefaultValue(cDefaultContains)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Contains {
            get { return this.fContains; }
            set
            {
                // No cross-check is made against the other captions, so a duplicate access key or
                // text is stored without complaint.
                this.fContains = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Does not contain' condition.
        /// </summary>
        [Description("The 'Does not contain' condition.")]
        [DefaultValue(cDefaultDoesNotContain)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DoesNotContain {
            get { return this.fDoesNotContain; }
            set
            {
                // Kept verbatim; an empty string is stored as is rather than falling back to the
                // default.
                this.fDoesNotContain = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        /// <summary>
        /// Gets or sets the 'Greater than' condition.
        /// </summary>
        [Description("The 'Greater than' condition.")]
        [DefaultValue(cDefaultGreaterThan)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string GreaterThan {
            get { return this.fGreaterThan; }
            set
            {
                // The mnemonic in the default is G; the greater-than-or-equal caption uses r to
                // avoid sharing it.
                this.fGreaterThan = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Greater than or equal to' condition.
        /// </summary>
        [Description("The 'Greater than or equal to' condition.")]
        [DefaultValue(cDefaultGreaterThanOrEqualTo)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string GreaterThanOrEqualTo {
            get { return this.fGreaterThanOrEqualTo; }
            set
            {
                // Same pattern: assignment first, then the UIStrings check on the manager.
                this.fGreaterThanOrEqualTo = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Less than' condition.
        /// </summary>
        [Description("The 'Less than' condition.")]
        [DefaultValue(cDefaultLessThan)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string LessThan {
            get { return this.fLessThan; }
            set
            {
                // The default key L is used only by this caption; the less-than-or-equal caption
                // picks h instead.
                this.fLessThan = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Less than or equal to' condition.
        /// </summary>
        [Description("The 'Less than or equal to' condition.")]
        [DefaultValue(cDefaultLessThanOrEqualTo)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string LessThanOrEqualTo {
            get { return this.fLessThanOrEqualTo; }
            set
            {
                // Last setter of the class. Like all the others, it stores the value first and
                // then has the manager re-check the filter box settings.
                this.fLessThanOrEqualTo = value;
                this.fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
    }//iGUIStringsCustomFilterOperators
}
