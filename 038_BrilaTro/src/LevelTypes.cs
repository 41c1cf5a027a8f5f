/*
 * Level kinds, each paired with its grid color: white for Method, red for Calibration, blue for
 * QC.
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum LevelTypes
    {
        [GridEnumColor("White")]
        Method,
        [GridEnumColor("Red")]
        Calibration,
        [GridEnumColor("Blue")]
        QC
    }
}
