/*
 * Sample categories with grid colors; Unknown equals Undefined and repeats its yellow color and
 * friendly name, so both display the same.
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum SampleTypes
    {
        /// <summary>
        /// The empty friendly name makes None show as blank text in the grid.
        /// </summary>
        [GridEnumColor("White")]
        [GridEnumFriendlyName("")]
        None,
        [GridEnumColor("Yellow")]
        Undefined,
        [GridEnumColor("LightGray")]
        Blank,
        [GridEnumColor("Lime")]
        Sample,
        [GridEnumColor("Red")]
        Standard,
        [GridEnumColor("Blue")]
        Quality,
        [GridEnumColor("Purple")]
        Control,
        [GridEnumColor("Orange")]
        Alkane,
        [GridEnumColor("Yellow")]
        [GridEnumFriendlyName("Undefined")]
        Unknown = Undefined
    }
}
