/*
 * Declares chromatogram data that carries its own description, converts units, and clones to its
 * own type.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IChromatogram : IFXData, IUnitsConverter
    {
        IChromDescription Description { get; }

        new IChromatogram Clone();
    }
}
