// Stands in for the data-system base enum DataFileValueDataType (shared BaseCommon assembly): the binary type
// of values stored in a data file. Members under two names are one value; TYPE_SIZE_* are byte sizes.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum DataFileValueDataType
    {
        Unspecified = 0,
        DFVT_BYTE = 1,
        DFVT_INT16 = 2,
        DFVT_INT32 = 3,
        DFVT_INT64 = 4,
        DFVT_SINGLE = 5,
        DFVT_DOUBLE = 6,
        BYTE = DFVT_BYTE,
        INT16 = DFVT_INT16,
        INT32 = DFVT_INT32,
        INT64 = DFVT_INT64,
        SINGLE = DFVT_SINGLE,
        DOUBLE = DFVT_DOUBLE,
        TYPE_SIZE_INT = 4,
        TYPE_SIZE_FLOAT = 4,
        TYPE_SIZE_DOUBLE = 8,
        Double = DFVT_DOUBLE,
    }
}
