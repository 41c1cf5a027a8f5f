/*
 * Byte-sized isotope pattern models, with AllElements and UserSpecified taking the top two values.
 */
namespace Mfe
{
    public enum IsotopeCharacter : byte
    {
        Unspecified = 0,
        Averagine = 1,
        C_Halogen = 2,
        C_OneLi = 3,
        Glycan = 4,
        Biological = 5,
        CommonSmallMolecule = 6,
        AllElements = 0xfe,
        UserSpecified = 0xff
    }
}
