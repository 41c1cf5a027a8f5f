// Stands in for the data-system base enum SmoothingFunctionType (shared BaseCommon assembly): the smoothing filters.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum SmoothingFunctionType
    {
        Gaussian = 0,
        Sav_Gol_Quadratic_Cubic = 1,
        Sav_Gol_Quartic_Quintic = 2,
    }
}
