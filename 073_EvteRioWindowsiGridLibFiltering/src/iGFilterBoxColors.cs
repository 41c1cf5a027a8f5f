/*
 * Holds the colours used to paint the filter box. Each colour starts at a system colour and has a
 * designer ShouldSerialize/Reset pair, so only changed values are persisted. Every colour setter
 * stores its value and then has the manager apply the MainColors settings group. The tool strip
 * colour table setter first has the manager rebuild its renderer, then applies the ToolStripColors
 * group. Resets go through the public setters, so a reset triggers the same refresh as an
 * assignment.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering {
    public sealed class iGFilterBoxColors {
        private readonly iGAutoFilterManager fAFM;
        /// <summary>
        /// A null constant lets the DefaultValue attribute on ToolStripColorTable name null as its
        /// default, because attribute arguments must be compile-time constants.
        /// </summary>
        private const ProfessionalColorTable cDefaultToolStripColorTable = null;
        /// <summary>
        /// Null here means no custom colour table has been supplied.
        /// </summary>
        private ProfessionalColorTable fToolStripColorTable = cDefaultToolStripColorTable;
        /// <summary>
        /// These initializers read static readonly fields declared below. That works because static
        /// fields are initialized before any instance is constructed.
        /// </summary>
        private Color fBackColor = cDefaultBackColor;
        private Color fForeColor = cDefaultForeColor;
        private Color fItemBackColor = cDefaultItemBackColor;
        private Color fItemForeColor = cDefaultItemForeColor;
        private Color fSearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
        private Color fSelItemBackColor = cDefaultSelItemBackColor;
        private Color fSelItemForeColor = cDefaultSelItemForeColor;
        private Color fSelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
        private Color fSelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;
        /// <summary>
        /// The defaults are system colours. Each ShouldSerialize method compares against these same
        /// fields, so a property set back to its default is not persisted.
        /// </summary>
        private static readonly Color cDefaultBackColor = SystemColors.ControlLightLight;
        private static readonly Color cDefaultForeColor = SystemColors.ControlText;
        private static readonly Color cDefaultItemBackColor = SystemColors.Window;
        private static readonly Color cDefaultItemForeColor = SystemColors.WindowText;
        private static readonly Color cDefaultSearchBoxWatermarkColor = SystemColors.GrayText;
        private static readonly Color cDefaultSelItemBackColor = SystemColors.Highlight;
        private static readonly Color cDefaultSelItemForeColor = SystemColors.HighlightText;
        private static readonly Color cDefaultSelItemBackColorNoFocus = SystemColors.Control;
        private static readonly Color cDefaultSelItemForeColorNoFocus = SystemColors.WindowText;

        /// <summary>
        /// The manager is kept so that every setter can notify it. Instances are created only
        /// inside the library.
        /// </summary>
        internal iGFilterBoxColors(iGAutoFilterManager afm) {
            fAFM = afm;
        }

        /// <summary>
        /// The Description text appears in the property grid, and RefreshProperties.Repaint makes
        /// the grid repaint after a change.
        /// </summary>
        [Description("The background color of the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color BackColor {
            get { return fBackColor; }
            set {
                fBackColor = value;
                // The argument tells the manager which settings group changed. Each colour
                // property in this class except ToolStripColorTable passes MainColors.
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        /// <summary>
        /// The designer finds private ShouldSerialize and Reset methods by naming convention
        /// through reflection, so renaming the property requires renaming this pair.
        /// </summary>
        private bool ShouldSerializeBackColor() {
            return BackColor != cDefaultBackColor;
        }

        /// <summary>
        /// Going through the setter means a reset also notifies the manager.
        /// </summary>
        private void ResetBackColor() {
            BackColor = cDefaultBackColor;
        }

        [Description("The foreground color of the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ForeColor {
            get { return fForeColor; }
            set {
                fForeColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeForeColor() {
            return ForeColor != cDefaultForeColor;
        }

        private void ResetForeColor() {
            ForeColor = cDefaultForeColor;
        }

        [Description("The background color of item text in the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ItemBackColor {
            get { return fItemBackColor; }
            set {
                fItemBackColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        /// <summary>
        /// Item colours apply to unselected entries in the box's item list, as opposed to the
        /// SelItem pairs further down.
        /// </summary>
        private bool ShouldSerializeItemBackColor() {
            return ItemBackColor != cDefaultItemBackColor;
        }

        private void ResetItemBackColor() {
            ItemBackColor = cDefaultItemBackColor;
        }

        [Description("The foreground color of item text in the filter box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ItemForeColor {
            get { return fItemForeColor; }
            set {
                fItemForeColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeItemForeColor() {
            return ItemForeColor != cDefaultItemForeColor;
        }

        private void ResetItemForeColor() {
            ItemForeColor = cDefaultItemForeColor;
        }

        /// <summary>
        /// The watermark colour belongs to the same MainColors group, so changing it refreshes the
        /// same settings as the other colours.
        /// </summary>
        [Description("The foreground color of the watermark text in the filter box search box.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SearchBoxWatermarkColor {
            get { return fSearchBoxWatermarkColor; }
            set {
                fSearchBoxWatermarkColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeSearchBoxWatermarkColor() {
            return SearchBoxWatermarkColor != cDefaultSearchBoxWatermarkColor;
        }

        private void ResetSearchBoxWatermarkColor() {
            SearchBoxWatermarkColor = cDefaultSearchBoxWatermarkColor;
        }

        /// <summary>
        /// This pair applies while the list has input focus, and the NoFocus pair below applies
        /// otherwise. The two pairs are stored and reset independently.
        /// </summary>
        [Description("The background color of selected item text in the filter box in a control with input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SelItemBackColor {
            get { return fSelItemBackColor; }
            set {
                fSelItemBackColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeSelItemBackColor() {
            return SelItemBackColor != cDefaultSelItemBackColor;
        }

        private void ResetSelItemBackColor() {
            SelItemBackColor = cDefaultSelItemBackColor;
        }

        [Description("The foreground color of selected item text in the filter box in a control with input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SelItemForeColor {
            get { return fSelItemForeColor; }
            set {
                fSelItemForeColor = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeSelItemForeColor() {
            return SelItemForeColor != cDefaultSelItemForeColor;
        }

        private void ResetSelItemForeColor() {
            SelItemForeColor = cDefaultSelItemForeColor;
        }

        /// <summary>
        /// Defaults to the plain control colour, so a selection in an unfocused list is drawn less
        /// prominently than with Highlight.
        /// </summary>
        [Description("The background color of selected item text in the filter box " +
                     "in controls without input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SelItemBackColorNoFocus {
            get { return fSelItemBackColorNoFocus; }
            set {
                fSelItemBackColorNoFocus = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeSelItemBackColorNoFocus() {
            return SelItemBackColorNoFocus != cDefaultSelItemBackColorNoFocus;
        }

        private void ResetSelItemBackColorNoFocus() {
            SelItemBackColorNoFocus = cDefaultSelItemBackColorNoFocus;
        }

        [Description("The foreground color of selected item text in the filter box " +
                     "in controls without input focus.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SelItemForeColorNoFocus {
            get { return fSelItemForeColorNoFocus; }
            set {
                fSelItemForeColorNoFocus = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.MainColors);
            }
        }

        private bool ShouldSerializeSelItemForeColorNoFocus() {
            return SelItemForeColorNoFocus != cDefaultSelItemForeColorNoFocus;
        }

        private void ResetSelItemForeColorNoFocus() {
            SelItemForeColorNoFocus = cDefaultSelItemForeColorNoFocus;
        }

        /// <summary>
        /// Hidden from the property grid. With a null default, the designer writes this property
        /// only when a table has been assigned.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(cDefaultToolStripColorTable)]
        public ProfessionalColorTable ToolStripColorTable {
            get { return fToolStripColorTable; }
            set {
                fToolStripColorTable = value;
                // The manager rebuilds its renderer before the ToolStripColors group is applied,
                // so the apply step runs after the new table is in place. Assigning null is
                // accepted.
                fAFM.RecreateToolStripRenderer();
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.ToolStripColors);
            }
        }
    }
}
