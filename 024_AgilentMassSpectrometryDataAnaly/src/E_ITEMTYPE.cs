using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
     /// <summary>
     /// drawing Type
     /// </summary>
     [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum E_ITEMTYPE
    {
        /// <summary>
        /// Preset_Item
        /// </summary>
        [DisplayTextResource("Preset_Item")]       
        ITEM_PRESET,
        /// <summary>
        /// Completed custom.
        /// </summary>
        [DisplayTextResource("Custom_Item")]                
        ITEM_CUSTOM,
        /// <summary>
        /// method adv.
        /// </summary>
        [DisplayTextResource("Method_Item")]        
        ITEM_METHOD
    }
}
