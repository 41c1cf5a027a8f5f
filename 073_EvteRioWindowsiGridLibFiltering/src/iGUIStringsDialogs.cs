/*
 * Holds the texts used by the autofilter's file dialogs and message boxes. Each setter stores the
 * string and then has the manager apply the UIStrings settings group. Because the defaults are
 * constants, DefaultValue attributes let the designer skip unchanged strings without
 * ShouldSerialize methods.
 */
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Filtering {
    public sealed class iGUIStringsDialogs {
        private readonly iGAutoFilterManager fAFM;
        /// <summary>
        /// Uses the standard file dialog filter syntax of description and pattern pairs separated
        /// by vertical bars. Here there are two entries, one for XML files and one for all files.
        /// </summary>
        private const string cDefaultOpenSaveFileFilter =
            "AutoFilter XML File (*.xml)|*.xml|All Files (*.*)|*.*";
        private const string cDefaultAutoFilterFileLoadError =
            "Error loading autofilter file.";
        private const string cDefaultMessageBoxCaption =
            "AutoFilter";
        private string fOpenSaveFileFilter = cDefaultOpenSaveFileFilter;
        private string fAutoFilterFileLoadError = cDefaultAutoFilterFileLoadError;
        private string fMessageBoxCaption = cDefaultMessageBoxCaption;

        internal iGUIStringsDialogs(iGAutoFilterManager afm) {
            fAFM = afm;
        }

        [Description("The file filter string for the Open/Save filter dialog.")]
        [DefaultValue(cDefaultOpenSaveFileFilter)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string OpenSaveFileFilter {
            get { return fOpenSaveFileFilter; }
            set {
                fOpenSaveFileFilter = value;
                // No validation is done: null or an empty string is stored as given before the
                // manager is notified.
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        [Description("The message displayed when loading autofilter file fails.")]
        [DefaultValue(cDefaultAutoFilterFileLoadError)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string AutoFilterFileLoadError {
            get { return fAutoFilterFileLoadError; }
            set {
                fAutoFilterFileLoadError = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }

        [Description("The caption for all displayed message boxes.")]
        [DefaultValue(cDefaultMessageBoxCaption)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string MessageBoxCaption {
            get { return fMessageBoxCaption; }
            set {
                fMessageBoxCaption = value;
                fAFM.CheckApplyFilterBoxSettings(iGAutoFilterManager.FilterBoxSettings.UIStrings);
            }
        }
    }
}
