namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Different fluorescent dyes that can be selected for labeling
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum GlycanTag
    {
        [DisplayTextResource("GlycanTag_None")]
        None,       // no translatable strings
        [DisplayTextResource("GlycanTag_Custom")]
        Custom,     // no translatable strings
        [DisplayTextResource("GlycanTag_InstantPC")]
        InstantPC,
        /// <summary>
        /// C# names cannot start with a digit, hence the Tag prefix; the resource key keeps 2AB.
        /// </summary>
        [DisplayTextResource("GlycanTag_2AB")]
        Tag2_AB
    }
}
