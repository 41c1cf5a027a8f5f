/*
 * Groups the autofilter's user-interface strings into six sub-objects, all built in the
 * constructor with the same manager so each group can notify it of changes. The designer sees the
 * groups as expandable properties whose members are serialized in place. Each
 * ShouldSerialize/Reset pair delegates to iGInternalInfrastructure to decide whether a group
 * differs from its defaults and to restore those defaults. BeginUpdate and EndUpdate forward to
 * the manager to bracket a batch of string changes.
 */
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Filtering {
    public sealed class iGUIStrings {
        /// <summary>
        /// The converter is named by an assembly-qualified string, so the type is resolved only
        /// when a designer asks for it.
        /// </summary>
        private const string cExpandableTypeConverter =
            "EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0";

        private readonly iGAutoFilterManager fAFM;
        private readonly iGUIStringsCustomFilterOperators fUIStringsCustomFilterOperators;
        private readonly iGUIStringsMainControlsTexts fUIStringsMainControlsTexts;
        private readonly iGUIStringsItemList fUIStringsItemList;
        private readonly iGUIStringsFilterToolTip fUIStringsFilterToolTip;
        private readonly iGUIStringsMainControlsToolTips fUIStringsMainControlsToolTips;
        private readonly iGUIStringsDialogs fUIStringsDialogs;

        /// <summary>
        /// Every group is created here and never replaced, because the fields are readonly; the
        /// properties only return these instances.
        /// </summary>
        internal iGUIStrings(iGAutoFilterManager afm) {
            fAFM = afm;
            fUIStringsCustomFilterOperators = new iGUIStringsCustomFilterOperators(afm);
            fUIStringsMainControlsTexts = new iGUIStringsMainControlsTexts(afm);
            fUIStringsItemList = new iGUIStringsItemList(afm);
            fUIStringsFilterToolTip = new iGUIStringsFilterToolTip(afm);
            fUIStringsMainControlsToolTips = new iGUIStringsMainControlsToolTips(afm);
            fUIStringsDialogs = new iGUIStringsDialogs(afm);
        }

        /// <summary>
        /// Content visibility makes the designer serialize the members of the returned object
        /// instead of assigning a new one, which suits these get-only properties.
        /// </summary>
        [Description("All operators used to construct custom filter.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsCustomFilterOperators CustomFilterOperators {
            get { return fUIStringsCustomFilterOperators; }
        }

        [Description("The strings used as the captions of the main filter box controls.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsMainControlsTexts MainControlsTexts {
            get { return fUIStringsMainControlsTexts; }
        }

        [Description("The strings used in the item list.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsItemList ItemList {
            get { return fUIStringsItemList; }
        }

        [Description("The strings used to construct filter tooltip text.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsFilterToolTip FilterToolTip {
            get { return fUIStringsFilterToolTip; }
        }

        [Description("The strings used to build the tooltips for the main filter box controls.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsMainControlsToolTips MainControlsToolTips {
            get { return fUIStringsMainControlsToolTips; }
        }

        [Description("The string used in the dialogs.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(cExpandableTypeConverter)]
        public iGUIStringsDialogs Dialogs {
            get { return fUIStringsDialogs; }
        }

        /// <summary>
        /// The check and the reset cover a whole group: the group is persisted if
        /// IsComplexPropertyModified reports any change.
        /// </summary>
        private bool ShouldSerializeCustomFilterOperators() {
            return iGInternalInfrastructure.IsComplexPropertyModified(CustomFilterOperators);
        }

        /// <summary>
        /// The reset restores the members of the existing group object and does not swap in a new
        /// instance, since the field cannot be reassigned.
        /// </summary>
        private void ResetCustomFilterOperators() {
            iGInternalInfrastructure.ResetComplexProperty(CustomFilterOperators);
        }

        private bool ShouldSerializeMainControlsTexts() {
            return iGInternalInfrastructure.IsComplexPropertyModified(MainControlsTexts);
        }

        private void ResetMainControlsTexts() {
            iGInternalInfrastructure.ResetComplexProperty(MainControlsTexts);
        }

        private bool ShouldSerializeItemList() {
            return iGInternalInfrastructure.IsComplexPropertyModified(ItemList);
        }

        private void ResetItemList() {
            iGInternalInfrastructure.ResetComplexProperty(ItemList);
        }

        private bool ShouldSerializeFilterToolTip() {
            return iGInternalInfrastructure.IsComplexPropertyModified(FilterToolTip);
        }

        private void ResetFilterToolTip() {
            iGInternalInfrastructure.ResetComplexProperty(FilterToolTip);
        }

        private bool ShouldSerializeMainControlsToolTips() {
            return iGInternalInfrastructure.IsComplexPropertyModified(MainControlsToolTips);
        }

        private void ResetMainControlsToolTips() {
            iGInternalInfrastructure.ResetComplexProperty(MainControlsToolTips);
        }

        private bool ShouldSerializeDialogs() {
            return iGInternalInfrastructure.IsComplexPropertyModified(Dialogs);
        }

        private void ResetDialogs() {
            iGInternalInfrastructure.ResetComplexProperty(Dialogs);
        }

        // -----
        public void BeginUpdate() {
            fAFM.BeginUpdateUIStrings();
        }

        public void EndUpdate() {
            fAFM.EndUpdateUIStrings();
        }
    }
}
