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
        // Names the .d reader (065) uses for the same binary types.
        Int = DFVT_INT32,
        Integer32 = DFVT_INT32,
        DoubleFloat = DFVT_SINGLE,
        DoubleDouble = DFVT_DOUBLE,
        Float64 = DFVT_DOUBLE,
        TYPE_SIZE_INT = 4,
        TYPE_SIZE_FLOAT = 4,
        TYPE_SIZE_DOUBLE = 8,
        Double = DFVT_DOUBLE,
        DoubleType = DFVT_DOUBLE,
        doublePrecision = DFVT_DOUBLE,
        Float = DFVT_SINGLE,
        FloatType = DFVT_SINGLE,
        singlePrecisionFloat = DFVT_SINGLE,
        Int16 = DFVT_INT16,
        int16 = DFVT_INT16,
        Int32 = DFVT_INT32,
        int32 = DFVT_INT32,
        Int64 = DFVT_INT64,
        int64 = DFVT_INT64,
        FourByteFloatingPoint = DFVT_SINGLE,
        EightByteFloatingPoint = DFVT_DOUBLE,
    }
}
