/*
 * User interface options: showing the batch selection dialog at start, and showing unidentified
 * compounds in the peak view.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class UserInterfaceSettings
    {
        [Browsable(true), Category("Windows")]
        [DisplayName("Select batch at start")]
        [Description("Show 'Select batch' dialog at start")]
        public bool ShowSelectBatchDialogAtLaunch { get; set; } = true;

        [Browsable(true), Category("Peak view")]
        [DisplayName("Show unidentified")]
        [Description("Show unidentified compounds")]
        public bool PeakShowUnidentified { get; set; }
    }
}
