/*
 * Declares two public enums: iGTreeBranchState with six values and iGTreeButtonState with three,
 * all numbered from zero by default.
 */
namespace EvteRio.Windows.iGridLib
{
    public enum iGTreeBranchState
    {
        None,
        NotSpecified,
        Up,
        Down,
        Right,
        Full,
    }
    
    public enum iGTreeButtonState
    {
        Absent,
        Hidden,
        Visible,
    }
}
