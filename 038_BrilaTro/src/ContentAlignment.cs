/*
 * Nine alignment positions with distinct power-of-two values and NotSet as zero; each row of three
 * starts a new group of four bits (1, 16, 256).
 */
namespace BrilaTro
{
    public enum ContentAlignment
    {
        NotSet,
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,
        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,
        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024,
    }
}
