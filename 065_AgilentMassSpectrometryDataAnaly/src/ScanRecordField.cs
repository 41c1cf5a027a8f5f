/*
 * Gives each scan record field a fixed integer ID. The values run contiguously from 9 to 49, with
 * no gaps and no duplicates, so renumbering or inserting a member shifts the number that
 * identifies a field.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// ScanRecord field IDs
    /// </summary>
    internal enum ScanRecordField
    {
        /// <summary>
        /// Numbering starts at 9, and no member takes a lower value.
        /// </summary>
        CalibrationID = 9,
        CycleNumber = 10,
        Status = 11,
        IonMode = 12,
        IonPolarity = 13,
        Fragmentor = 14,
        CollisionEnergy = 15,
        MzOfInterest = 16,
        AbundanceLimit = 17,
        SamplingPeriod = 18,
        MeasuredMassRangeMin = 19,
        MeasuredMassRangeMax = 20,
        Threshold = 21,
        ChargeState = 22,
        FragmentationMode = 23,
        IsFragmentorDynamic = 24,
        IsCollisionEnergyDynamic = 25,
        ChromScaleFactor = 26,
        MassCalOffset = 27,
        ActualsOffset = 28,
        NumOfActualsPerScan = 29,
        DDScanID = 30,
        DDScanParamMz = 31,
        Padding = 32,
        SpectrumFormatID = 33,
        SpectrumOffset = 34,
        ByteCount = 35,
        PointCount = 36,
        UncompressedByteCount = 37,
        MinX = 38,
        MaxX = 39,
        MinY = 40,
        MaxY = 41,
        MeasuredNoise = 42,
        OneDataRangeDeltaYOffset = 43,
        CompensationField = 44,
        DispersionField = 45,
        MzIsolationWidth = 46,
        DwellTime = 47,
        /// <summary>
        /// DDScanID2 and DDScanID3 take the next numbers after DwellTime rather than sitting beside
        /// DDScanID at 30.
        /// </summary>
        DDScanID2 = 48,
        DDScanID3 = 49,
    }
}
