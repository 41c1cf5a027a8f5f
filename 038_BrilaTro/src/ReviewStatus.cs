/*
 * Review states ascend from None to FullyApproved, each with its grid color. The aliases
 * NotReviewed, NotFound and Verified share the values of None, Unknown and Approved, and repeat
 * their colors and friendly names so the grid shows them identically.
 */
using BrilaTro.Grid;

namespace BrilaTro
{
    public enum ReviewStatus
    {
        [GridEnumColor("White")]
        None,
        [GridEnumColor("Red")]
        Unknown,
        [GridEnumColor("Yellow")]
        Tentative,
        [GridEnumColor("Lime")]
        Approved,
        [GridEnumColor("Green")]
        FullyApproved,
        // The other spellings the callers use; equal names share one value.
        [GridEnumColor("White")] [GridEnumFriendlyName("None")] NotReviewed = None, [GridEnumColor("Red")] [GridEnumFriendlyName("Unknown")] NotFound = Unknown, [GridEnumColor("Lime")] [GridEnumFriendlyName("Approved")] Verified = Approved
    }
}
