namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define Mass Value Flag
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum E_MASSWINDOWTYPE
    {
        /// <summary>
        /// E_MASSWINDOWTYPE_Ppm
        /// </summary>
        [DisplayTextResource("E_MASSWINDOWTYPE_Ppm")]        
        ITEM_PPM, 
        /// <summary>
        /// E_MASSWINDOWTYPE_Da
        /// </summary>
        [DisplayTextResource("E_MASSWINDOWTYPE_Da")]       
        ITEM_DA,
    }
}
