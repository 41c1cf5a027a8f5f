/*
 * Compound roles, each paired with its grid color: white for Excluded, red for Istd, lime for
 * Target.
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum CompoundTypes
    {
        [GridEnumColor("White")]
        Excluded,
        [GridEnumColor("Red")] 
        Istd,
        [GridEnumColor("Lime")] 
        Target
    }
}
