namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Selection of dialog buttons that a custom dialog will host.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [System.Flags]
    public enum DialogButtons
    {
        /// <summary>
        /// DialogButtons_OK
        /// </summary>
        [DisplayTextResource("DialogButtons_OK")]
        OK = 0x0001,
        /// <summary>
        /// DialogButtons_Cancel
        /// </summary>
        [DisplayTextResource("DialogButtons_Cancel")]
        Cancel = 0x0002,
        /// <summary>
        /// DialogButtons_Default
        /// </summary>
        [DisplayTextResource("DialogButtons_Default")]
        Default = 0x0004,
    }
}
