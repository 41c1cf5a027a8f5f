/*
 * Numeric message codes for subtracting more real or artificial atoms than are available.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// BaseMsUtilsMessages (enumeration)
    /// </summary>
    public enum BaseMsUtilsMessage
    {
        NotEnoughAtomsToSubtract = 1,
        NotEnoughArtificialAtomsToSubtract = 2,
    }
}
