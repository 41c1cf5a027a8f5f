/*
 * Library screening modes; Off equals None, so the two names compare equal and share behavior.
 */
namespace BrilaTro
{
    public enum LibraryScreeningType
    {
        None,
        Normal,
        Fast,
        ByCas,
        Off = None
    }
}
