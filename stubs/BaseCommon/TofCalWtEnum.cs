// Stands in for the data-system weighting of the points of a TOF calibration fit (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum TofCalWtEnum
    {
        Wt0 = 0,
        Wt1,
        Wt2,
        Wt3,
        Wt4,
        Wt5,
        Wt6,
    }
}
