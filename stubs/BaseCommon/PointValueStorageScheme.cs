// Stands in for the data-system base enum PointValueStorageScheme (shared BaseCommon assembly): how the
// values of one point coordinate are laid out in a data file. Members under two names are one value.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum PointValueStorageScheme
    {
        /// <summary>Nothing stored.</summary>
        None = 0,
        /// <summary>One value per point, stored as an array.</summary>
        PSS_ArrayOfXyValues = 1,
        /// <summary>First value and the step per point; the values are computed.</summary>
        PSS_XStartXPerPoint = 2,
        StorageMethodByVariableDifferenceScheme = 3,
        SERIES = PSS_ArrayOfXyValues,
        START_DELTA = PSS_XStartXPerPoint,
        StartAndDelta = PSS_XStartXPerPoint,
        AxisValues = PSS_ArrayOfXyValues,
        // Names the MSDChem-to-data-system translator (056) uses.
        ArrayStorage = PSS_ArrayOfXyValues,
        Sparse = PSS_ArrayOfXyValues,
    }
}
