/*
 * Declares the contract for one target compound row in a quantitative data set: a flat record of
 * typed, read-write columns holding a compound's identity, acquisition and integration settings,
 * calibration and curve-fit settings and results, quality-control limits and outlier flags. Nearly
 * every column is paired with an IsXNull test and a SetXNull method, because most column types
 * cannot carry null themselves. Beyond the columns, the interface offers untyped access by column
 * name, the owning data set, and navigation to the parent batch row and to related qualifier,
 * calibration and peak rows. Calibration rows are the only related rows it can attach or detach.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Besides the columns, implementers supply several members. An indexer takes a column name and
  /// returns or accepts object, so a double or bool goes through it boxed and the caller must cast
  /// it back. QuantDataSet is a read-only back-reference. GetBatchRowParent, GetQualifierRows,
  /// GetCalRows, GetPeakRows and GetPrimaryPeakRow read related rows. AddCalRow and DeleteCalRow
  /// are the only members that change which rows are linked. GetCompoundName's summary takes the
  /// name through the related rows rather than from the CompoundName column alone.
  /// </summary>
  public interface ITargetCompoundRow
  {
    #region Properties
    #region BatchID
    /// <summary>
    /// BatchID, SampleID and CompoundID are the only properties with no IsXNull or SetXNull method,
    /// so through this interface they can be read and written but never tested for null or reset to
    /// it. Being short, each tops out at 32767. Writing an int such as 40000 needs an explicit
    /// cast, and an unchecked cast wraps it to -25536 rather than failing.
    /// </summary>
    short BatchID { get; set; }
    #endregion BatchID

    #region SampleID
    /// <summary>
    /// SampleID follows the same rule as BatchID: no method exists to report it as unset, so a 0
    /// read here cannot be told apart from a missing value. Code that copies rows between batches
    /// or samples has to assign each short identifier itself, since nothing in this contract
    /// derives one from another.
    /// </summary>
    short SampleID { get; set; }
    #endregion SampleID

    #region CompoundID
    /// <summary>
    /// CompoundID shares its short type with CalibrationReferenceCompoundID, ISTDCompoundID,
    /// DynamicTargetCompoundID, UserDefinedTargetCompoundID and the separate ID property further
    /// down. Unlike CompoundID, each of those has a null method pair, so they can be cleared while
    /// this identifier cannot.
    /// </summary>
    short CompoundID { get; set; }
    #endregion CompoundID

    #region AccuracyLimitMultiplierLOQ
    /// <summary>
    /// From here on, each column has an IsXNull and a SetXNull method in the null methods region,
    /// listed in the same order as the properties. For double, short, int and bool columns the
    /// getter can only produce a value. A caller must therefore ask
    /// IsAccuracyLimitMultiplierLOQNull to tell a stored 0.0 from an absent one.
    /// SetAccuracyLimitMultiplierLOQNull is the only way to clear it, since the setter's type
    /// admits no null.
    /// </summary>
    double AccuracyLimitMultiplierLOQ { get; set; }
    #endregion AccuracyLimitMultiplierLOQ

    #region AccuracyMaximumPercentDeviation
    /// <summary>
    /// Percent-based limits such as this one are plain doubles. Nothing in the interface fixes
    /// whether 5 means five percent or a fraction, nor any allowed range, so a negative or very
    /// large value is storable as far as this contract goes.
    /// </summary>
    double AccuracyMaximumPercentDeviation { get; set; }
    #endregion AccuracyMaximumPercentDeviation

    #region AgilentID
    string AgilentID { get; set; }
    #endregion AgilentID

    #region AlternativePeakCriteria
    /// <summary>
    /// String columns such as this criteria text also get null methods, even though a string
    /// property could hold null itself. The interface does not say whether assigning null through
    /// the setter has the same effect as SetAlternativePeakCriteriaNull, so the method is the form
    /// this contract names for clearing.
    /// </summary>
    string AlternativePeakCriteria { get; set; }
    #endregion AlternativePeakCriteria

    #region AlternativePeakID
    /// <summary>
    /// AlternativePeakID is a short with its own null state, separate from the string
    /// AlternativePeakCriteria above and from the OutlierAlternativePeak string further down. The
    /// contract ties none of the three together, so writing one carries no promise about the
    /// others.
    /// </summary>
    short AlternativePeakID { get; set; }
    #endregion AlternativePeakID

    #region AreaCorrectionFactor
    /// <summary>
    /// The area correction is held as three independent nullable doubles: a factor and two m/z
    /// values. A row can carry a factor with no m/z, so code applying the correction should test
    /// the IsXNull method of each column it relies on.
    /// </summary>
    double AreaCorrectionFactor { get; set; }
    #endregion AreaCorrectionFactor

    #region AreaCorrectionSelectedMZ
    double AreaCorrectionSelectedMZ { get; set; }
    #endregion AreaCorrectionSelectedMZ

    #region AreaCorrectionMZ
    double AreaCorrectionMZ { get; set; }
    #endregion AreaCorrectionMZ

    #region AverageRelativeRetentionTime
    /// <summary>
    /// These averaged results sit beside their limits, MinimumAverageResponseFactor and
    /// MaximumAverageResponseFactorRSD, and their flag strings, OutlierAverageResponseFactor and
    /// OutlierAverageResponseFactorRSD. The interface links none of them, so writing a new average
    /// does not, by contract, refresh the matching limit check or flag.
    /// </summary>
    double AverageRelativeRetentionTime { get; set; }
    #endregion AverageRelativeRetentionTime

    #region AverageResponseFactor
    double AverageResponseFactor { get; set; }
    #endregion AverageResponseFactor

    #region AverageResponseFactorRSD
    double AverageResponseFactorRSD { get; set; }
    #endregion AverageResponseFactorRSD

    #region BlankResponseOffset
    /// <summary>
    /// BlankResponseOffset, MaximumBlankResponse, MaximumBlankConcentration and the
    /// OutlierBlankResponseOutsideLimit string form another value, limit and flag group with no
    /// relation declared between its members. Each may be null on its own.
    /// </summary>
    double BlankResponseOffset { get; set; }
    #endregion BlankResponseOffset

    #region CalibrationRangeFilter
    /// <summary>
    /// CalibrationRangeFilter is free text; the interface places no format or allowed values on its
    /// content.
    /// </summary>
    string CalibrationRangeFilter { get; set; }
    #endregion CalibrationRangeFilter

    #region CalibrationReferenceCompoundID
    /// <summary>
    /// Because this short has a null state, an absent value can be recorded through
    /// SetCalibrationReferenceCompoundIDNull without reserving a number such as 0 or -1 to mean
    /// none.
    /// </summary>
    short CalibrationReferenceCompoundID { get; set; }
    #endregion CalibrationReferenceCompoundID

    #region CapacityFactorLimit
    /// <summary>
    /// CapacityFactorLimit holds only a limit. No property in this interface stores a computed
    /// capacity factor, and ColumnVoidTime further down is a separate nullable double.
    /// </summary>
    double CapacityFactorLimit { get; set; }
    #endregion CapacityFactorLimit

    #region CASNumber
    /// <summary>
    /// CASNumber and KEGGID are strings, so identifiers with hyphens or leading zeros keep their
    /// exact text; the interface declares no format check on either.
    /// </summary>
    string CASNumber { get; set; }
    #endregion CASNumber

    #region CCISTDResponseRatioLimitHigh
    /// <summary>
    /// The four CC ratio limits come as High and Low pairs declared independently. Nothing here
    /// keeps Low at or below High, so a row with Low 1.2 and High 0.8 is representable, and one
    /// side may be null while the other is set.
    /// </summary>
    double CCISTDResponseRatioLimitHigh { get; set; }
    #endregion CCISTDResponseRatioLimitHigh

    #region CCISTDResponseRatioLimitLow
    double CCISTDResponseRatioLimitLow { get; set; }
    #endregion CCISTDResponseRatioLimitLow

    #region CCResponseRatioLimitHigh
    double CCResponseRatioLimitHigh { get; set; }
    #endregion CCResponseRatioLimitHigh

    #region CCResponseRatioLimitLow
    double CCResponseRatioLimitLow { get; set; }
    #endregion CCResponseRatioLimitLow

    #region CellAcceleratorVoltage
    /// <summary>
    /// Instrument settings such as these voltages and energies are plain doubles with no unit
    /// carried in the type. Where a column has a Delta partner, as CollisionEnergy has
    /// CollisionEnergyDelta and FragmentorVoltage has FragmentorVoltageDelta, the two are stored
    /// separately and each may be null on its own.
    /// </summary>
    double CellAcceleratorVoltage { get; set; }
    #endregion CellAcceleratorVoltage

    #region CoelutionScoreLimit
    double CoelutionScoreLimit { get; set; }
    #endregion CoelutionScoreLimit

    #region CollisionEnergy
    double CollisionEnergy { get; set; }
    #endregion CollisionEnergy

    #region CollisionEnergyDelta
    double CollisionEnergyDelta { get; set; }
    #endregion CollisionEnergyDelta

    #region ColumnVoidTime
    double ColumnVoidTime { get; set; }
    #endregion ColumnVoidTime

    #region CompoundApproved
    /// <summary>
    /// As a bool with a null state, CompoundApproved can be true, false, or null as reported by
    /// IsCompoundApprovedNull. The property's bool type can show only the first two, so check the
    /// null method first wherever unset must be treated differently from false.
    /// </summary>
    bool CompoundApproved { get; set; }
    #endregion CompoundApproved

    #region CompoundGroup
    /// <summary>
    /// Group, math, name and type text for the compound are plain strings with no declared format.
    /// CompoundName here is a column value, and GetCompoundName does not promise to echo it.
    /// </summary>
    string CompoundGroup { get; set; }
    #endregion CompoundGroup

    #region CompoundMath
    string CompoundMath { get; set; }
    #endregion CompoundMath

    #region CompoundName
    string CompoundName { get; set; }
    #endregion CompoundName

    #region CompoundType
    string CompoundType { get; set; }
    #endregion CompoundType

    #region ConcentrationUnits
    /// <summary>
    /// ConcentrationUnits is a string separate from every concentration double, such as
    /// ExpectedConcentration, ISTDConcentration, SurrogateConcentration and the matrix spike
    /// concentrations. None of those numbers carries its unit, so a value of 10 has no meaning
    /// until this column is read alongside it.
    /// </summary>
    string ConcentrationUnits { get; set; }
    #endregion ConcentrationUnits

    #region CurveFit
    /// <summary>
    /// Curve fit settings are strings: CurveFit, CurveFitFormula, CurveFitOrigin and
    /// CurveFitWeight. Results are CurveFitR and CurveFitR2 as doubles and CurveFitStatus as a
    /// string, and the limits are doubles. Every one is an independent column with its own null
    /// state.
    /// </summary>
    string CurveFit { get; set; }
    #endregion CurveFit

    #region CurveFitFormula
    string CurveFitFormula { get; set; }
    #endregion CurveFitFormula

    #region CurveFitLimitHigh
    /// <summary>
    /// CurveFitLimitHigh and CurveFitLimitLow are declared with no ordering between them, like the
    /// other High and Low pairs in this row.
    /// </summary>
    double CurveFitLimitHigh { get; set; }
    #endregion CurveFitLimitHigh

    #region CurveFitLimitLow
    double CurveFitLimitLow { get; set; }
    #endregion CurveFitLimitLow

    #region CurveFitMinimumR
    /// <summary>
    /// CurveFitMinimumR and CurveFitMinimumR2 are separate limits, and nothing in the contract
    /// requires both to be set. A row may hold one and leave the other null.
    /// </summary>
    double CurveFitMinimumR { get; set; }
    #endregion CurveFitMinimumR

    #region CurveFitMinimumR2
    double CurveFitMinimumR2 { get; set; }
    #endregion CurveFitMinimumR2

    #region CurveFitOrigin
    string CurveFitOrigin { get; set; }
    #endregion CurveFitOrigin

    #region CurveFitR
    /// <summary>
    /// CurveFitR and CurveFitR2 are result columns written like any setting. The interface keeps
    /// them consistent neither with each other nor with the minimums above. The OutlierCurveFitR
    /// and OutlierMinimumCurveFitR2 strings are further separate columns.
    /// </summary>
    double CurveFitR { get; set; }
    #endregion CurveFitR

    #region CurveFitR2
    double CurveFitR2 { get; set; }
    #endregion CurveFitR2

    #region CurveFitStatus
    string CurveFitStatus { get; set; }
    #endregion CurveFitStatus

    #region CurveFitWeight
    string CurveFitWeight { get; set; }
    #endregion CurveFitWeight

    #region DilutionHighestConcentration
    /// <summary>
    /// DilutionHighestConcentration is a double and DilutionPattern a string. The pattern's text
    /// has no declared format, and neither column is derived from the other.
    /// </summary>
    double DilutionHighestConcentration { get; set; }
    #endregion DilutionHighestConcentration

    #region DilutionPattern
    string DilutionPattern { get; set; }

    #endregion DilutionPattern
    #region DynamicTargetCompoundID
    /// <summary>
    /// DynamicTargetCompoundID and DynamicTargetRank are shorts with their own null states, so
    /// their absence can be recorded by clearing them rather than by writing 0.
    /// </summary>
    short DynamicTargetCompoundID { get; set; }
    #endregion DynamicTargetCompoundID

    #region DynamicTargetRank
    short DynamicTargetRank { get; set; }
    #endregion DynamicTargetRank

    #region ExpectedConcentration
    /// <summary>
    /// ExpectedConcentration takes its unit from ConcentrationUnits and has its own null state, so
    /// an absent expectation is distinct from an expected 0.0.
    /// </summary>
    double ExpectedConcentration { get; set; }
    #endregion ExpectedConcentration

    #region FragmentorVoltage
    double FragmentorVoltage { get; set; }
    #endregion FragmentorVoltage

    #region FragmentorVoltageDelta
    double FragmentorVoltageDelta { get; set; }
    #endregion FragmentorVoltageDelta

    #region FullWidthHalfMaximumLimitHigh
    /// <summary>
    /// The full-width-half-maximum limits are doubles, while
    /// FullWidthHalfMaximumNoiseRangeMultiplier is a short and takes whole numbers only. A value
    /// such as 2.5 cannot be stored without a rounding or truncation chosen by the caller.
    /// </summary>
    double FullWidthHalfMaximumLimitHigh { get; set; }
    #endregion FullWidthHalfMaximumLimitHigh

    #region FullWidthHalfMaximumLimitLow
    double FullWidthHalfMaximumLimitLow { get; set; }
    #endregion FullWidthHalfMaximumLimitLow

    #region FullWidthHalfMaximumNoiseRangeMultiplier
    short FullWidthHalfMaximumNoiseRangeMultiplier { get; set; }
    #endregion FullWidthHalfMaximumNoiseRangeMultiplier

    #region GraphicPeakChromatogram
    /// <summary>
    /// The four Graphic columns are strings with no format declared by the interface, each
    /// independently nullable.
    /// </summary>
    string GraphicPeakChromatogram { get; set; }
    #endregion GraphicPeakChromatogram

    #region GraphicPeakQualifiers
    string GraphicPeakQualifiers { get; set; }
    #endregion GraphicPeakQualifiers

    #region GraphicPeakSpectrum
    string GraphicPeakSpectrum { get; set; }
    #endregion GraphicPeakSpectrum

    #region GraphicTargetCompoundCalibration
    string GraphicTargetCompoundCalibration { get; set; }
    #endregion GraphicTargetCompoundCalibration

    #region ID
    /// <summary>
    /// ID is distinct from CompoundID. Both are short, but ID has IsIDNull and SetIDNull, so it can
    /// be unset, while CompoundID offers no such test.
    /// </summary>
    short ID { get; set; }
    #endregion ID

    #region IntegrationParameters
    /// <summary>
    /// IntegrationParameters is a string, and IntegrationParametersModified is a separate nullable
    /// bool. Writing new parameters does not, by contract, set the modified flag, so code that
    /// edits the parameters decides for itself whether to write true there.
    /// </summary>
    string IntegrationParameters { get; set; }
    #endregion IntegrationParameters

    #region IntegrationParametersModified
    bool IntegrationParametersModified { get; set; }
    #endregion IntegrationParametersModified

    #region Integrator
    string Integrator { get; set; }
    #endregion Integrator

    #region IonPolarity
    string IonPolarity { get; set; }
    #endregion IonPolarity

    #region IonSource
    string IonSource { get; set; }
    #endregion IonSource

    #region ISTDCompoundID
    /// <summary>
    /// ISTDCompoundID, ISTDConcentration and ISTDFlag are independent columns: the reference is a
    /// nullable short and the flag a nullable bool. A row may carry a reference while its flag is
    /// false or null, and the interface rejects no such combination.
    /// </summary>
    short ISTDCompoundID { get; set; }
    #endregion ISTDCompoundID

    #region ISTDConcentration
    double ISTDConcentration { get; set; }
    #endregion ISTDConcentration

    #region ISTDFlag
    bool ISTDFlag { get; set; }
    #endregion ISTDFlag

    #region ISTDResponseLimitHigh
    /// <summary>
    /// The ISTD response limits come as a High and Low pair and as a Maximum and Minimum percent
    /// deviation pair. All four are nullable doubles with no ordering declared between them.
    /// </summary>
    double ISTDResponseLimitHigh { get; set; }
    #endregion ISTDResponseLimitHigh

    #region ISTDResponseLimitLow
    double ISTDResponseLimitLow { get; set; }
    #endregion ISTDResponseLimitLow

    #region ISTDResponseMaximumPercentDeviation
    double ISTDResponseMaximumPercentDeviation { get; set; }
    #endregion ISTDResponseMaximumPercentDeviation

    #region ISTDResponseMinimumPercentDeviation
    double ISTDResponseMinimumPercentDeviation { get; set; }
    #endregion ISTDResponseMinimumPercentDeviation

    #region KEGGID
    string KEGGID { get; set; }
    #endregion KEGGID

    #region LeftRetentionTimeDelta
    /// <summary>
    /// LeftRetentionTimeDelta and RightRetentionTimeDelta are separate nullable doubles, with their
    /// unit in the RetentionTimeDeltaUnits string. An unequal pair, such as 0.1 on the left and 0.3
    /// on the right, is representable.
    /// </summary>
    double LeftRetentionTimeDelta { get; set; }
    #endregion LeftRetentionTimeDelta

    #region LibraryMatchScore
    /// <summary>
    /// LibraryMatchScore and LibraryMatchScoreMinimum are separate doubles; the interface performs
    /// no comparison between a score and its minimum.
    /// </summary>
    double LibraryMatchScore { get; set; }
    #endregion LibraryMatchScore

    #region LibraryMatchScoreMinimum
    double LibraryMatchScoreMinimum { get; set; }
    #endregion LibraryMatchScoreMinimum

    #region LibraryRetentionIndex
    /// <summary>
    /// LibraryRetentionIndex and LibraryRetentionTime are separate from the RetentionIndex and
    /// RetentionTime columns further down; nothing here copies one into the other.
    /// </summary>
    double LibraryRetentionIndex { get; set; }
    #endregion LibraryRetentionIndex

    #region LibraryRetentionTime
    double LibraryRetentionTime { get; set; }
    #endregion LibraryRetentionTime

    #region LimitOfDetection
    /// <summary>
    /// LimitOfDetection, LimitOfQuantitation and MethodDetectionLimit are three separate nullable
    /// doubles with no declared ordering. Only MethodDetectionLimit has a matching Outlier string
    /// column.
    /// </summary>
    double LimitOfDetection { get; set; }
    #endregion LimitOfDetection

    #region LimitOfQuantitation
    double LimitOfQuantitation { get; set; }
    #endregion LimitOfQuantitation

    #region LinearResponseRangeMax
    /// <summary>
    /// The linear response range uses Max and Min suffixes, while most limit pairs use High and Low
    /// and others use Maximum and Minimum. Code that matches columns by suffix must allow for all
    /// three spellings.
    /// </summary>
    double LinearResponseRangeMax { get; set; }
    #endregion LinearResponseRangeMax

    #region LinearResponseRangeMin
    double LinearResponseRangeMin { get; set; }
    #endregion LinearResponseRangeMin

    #region MassAccuracyLimit
    /// <summary>
    /// MassAccuracyLimit and MassMatchScoreMinimum are independent nullable doubles; no measured
    /// mass accuracy column sits beside them in this row.
    /// </summary>
    double MassAccuracyLimit { get; set; }
    #endregion MassAccuracyLimit

    #region MassMatchScoreMinimum
    double MassMatchScoreMinimum { get; set; }
    #endregion MassMatchScoreMinimum

    #region MatrixAConcentrationLimitHigh
    /// <summary>
    /// Matrix A and matrix B concentration limits are two High and Low pairs, each side nullable on
    /// its own and unordered.
    /// </summary>
    double MatrixAConcentrationLimitHigh { get; set; }
    #endregion MatrixAConcentrationLimitHigh

    #region MatrixAConcentrationLimitLow
    double MatrixAConcentrationLimitLow { get; set; }
    #endregion MatrixAConcentrationLimitLow

    #region MatrixBConcentrationLimitHigh
    double MatrixBConcentrationLimitHigh { get; set; }
    #endregion MatrixBConcentrationLimitHigh

    #region MatrixBConcentrationLimitLow
    double MatrixBConcentrationLimitLow { get; set; }
    #endregion MatrixBConcentrationLimitLow

    #region MatrixSpikeBConcentration
    /// <summary>
    /// The matrix spike columns come in an unsuffixed set and a B set. Each has a concentration, a
    /// percent recovery Maximum and Minimum pair, and a maximum percent deviation.
    /// MatrixSpikeBMaximumPercentDeviation is declared after the unsuffixed deviation rather than
    /// with the other B columns, and the null methods keep that same order.
    /// </summary>
    double MatrixSpikeBConcentration { get; set; }
    #endregion MatrixSpikeBConcentration

    #region MatrixSpikeBPercentRecoveryMaximum
    double MatrixSpikeBPercentRecoveryMaximum { get; set; }
    #endregion MatrixSpikeBPercentRecoveryMaximum

    #region MatrixSpikeBPercentRecoveryMinimum
    double MatrixSpikeBPercentRecoveryMinimum { get; set; }
    #endregion MatrixSpikeBPercentRecoveryMinimum

    #region MatrixSpikeConcentration
    double MatrixSpikeConcentration { get; set; }
    #endregion MatrixSpikeConcentration

    #region MatrixSpikeMaximumPercentDeviation
    double MatrixSpikeMaximumPercentDeviation { get; set; }
    #endregion MatrixSpikeMaximumPercentDeviation

    #region MatrixSpikeBMaximumPercentDeviation
    double MatrixSpikeBMaximumPercentDeviation { get; set; }
    #endregion MatrixSpikeBMaximumPercentDeviation

    #region MatrixSpikePercentRecoveryMaximum
    double MatrixSpikePercentRecoveryMaximum { get; set; }
    #endregion MatrixSpikePercentRecoveryMaximum

    #region MatrixSpikePercentRecoveryMinimum
    double MatrixSpikePercentRecoveryMinimum { get; set; }
    #endregion MatrixSpikePercentRecoveryMinimum

    #region MatrixTypeOverride
    /// <summary>
    /// MatrixTypeOverride is a free string with no list of allowed values declared here.
    /// </summary>
    string MatrixTypeOverride { get; set; }
    #endregion MatrixTypeOverride

    #region MaximumAverageResponseFactorRSD
    /// <summary>
    /// The Maximum and Minimum columns from here to MinimumSignalToNoiseRatio are stand-alone
    /// thresholds. Each is a nullable double except MaximumNumberOfHits, and none is bound by
    /// contract to the result it limits.
    /// </summary>
    double MaximumAverageResponseFactorRSD { get; set; }
    #endregion MaximumAverageResponseFactorRSD

    #region MaximumBlankConcentration
    double MaximumBlankConcentration { get; set; }
    #endregion MaximumBlankConcentration

    #region MaximumBlankResponse
    double MaximumBlankResponse { get; set; }
    #endregion MaximumBlankResponse

    #region MaximumCCResponseFactorDeviation
    double MaximumCCResponseFactorDeviation { get; set; }
    #endregion MaximumCCResponseFactorDeviation

    #region MaximumNumberOfHits
    /// <summary>
    /// MaximumNumberOfHits is one of eight int columns, with PlatesLimit, QualifierRatioMethod,
    /// QValueMinimum, SignalInstance, SmoothingFunctionWidth, ThresholdNumberOfPeaks and
    /// TimeSegment. Like the others, it holds only whole numbers and has its own null state.
    /// </summary>
    int MaximumNumberOfHits { get; set; }
    #endregion MaximumNumberOfHits

    #region MaximumPercentResidual
    double MaximumPercentResidual { get; set; }
    #endregion MaximumPercentResidual

    #region MethodDetectionLimit
    double MethodDetectionLimit { get; set; }
    #endregion MethodDetectionLimit

    #region MinimumAssignedNoise
    double MinimumAssignedNoise { get; set; }
    #endregion MinimumAssignedNoise

    #region MinimumAverageResponseFactor
    double MinimumAverageResponseFactor { get; set; }
    #endregion MinimumAverageResponseFactor

    #region MinimumCCRelativeResponseFactor
    double MinimumCCRelativeResponseFactor { get; set; }
    #endregion MinimumCCRelativeResponseFactor

    #region MinimumPercentPurity
    double MinimumPercentPurity { get; set; }
    #endregion MinimumPercentPurity

    #region MinimumSignalToNoiseRatio
    double MinimumSignalToNoiseRatio { get; set; }
    #endregion MinimumSignalToNoiseRatio

    #region MolecularFormula
    /// <summary>
    /// MolecularFormula is plain text with no format check declared by the interface.
    /// </summary>
    string MolecularFormula { get; set; }
    #endregion MolecularFormula

    #region Multiplier
    double Multiplier { get; set; }
    #endregion Multiplier

    #region MZ
    /// <summary>
    /// MZ is a single double, while MZAdditional is a string, so any m/z values beyond the first
    /// travel as text with no declared format or separator.
    /// </summary>
    double MZ { get; set; }
    #endregion MZ

    #region MZAdditional
    string MZAdditional { get; set; }
    #endregion MZAdditional

    #region MZExtractionWindowFilterLeft
    /// <summary>
    /// The m/z extraction window has separate left and right doubles and a units string. An unequal
    /// window is representable, and the numbers mean nothing without the units column.
    /// </summary>
    double MZExtractionWindowFilterLeft { get; set; }
    #endregion MZExtractionWindowFilterLeft

    #region MZExtractionWindowFilterRight
    double MZExtractionWindowFilterRight { get; set; }
    #endregion MZExtractionWindowFilterRight

    #region MZExtractionWindowUnits
    string MZExtractionWindowUnits { get; set; }
    #endregion MZExtractionWindowUnits

    #region MZScanRangeHigh
    /// <summary>
    /// MZScanRangeHigh and MZScanRangeLow are an unordered pair like the other limits, each
    /// independently nullable.
    /// </summary>
    double MZScanRangeHigh { get; set; }
    #endregion MZScanRangeHigh

    #region MZScanRangeLow
    double MZScanRangeLow { get; set; }
    #endregion MZScanRangeLow

    #region NeutralLossGain
    double NeutralLossGain { get; set; }
    #endregion NeutralLossGain

    #region NoiseAlgorithmType
    /// <summary>
    /// Noise handling is spread over strings naming an algorithm, a reference and regions, and
    /// doubles for raw noise and a standard deviation multiplier. Each column is set and cleared on
    /// its own.
    /// </summary>
    string NoiseAlgorithmType { get; set; }
    #endregion NoiseAlgorithmType

    #region NoiseOfRawSignal
    double NoiseOfRawSignal { get; set; }
    #endregion NoiseOfRawSignal

    #region NoiseReference
    string NoiseReference { get; set; }
    #endregion NoiseReference

    #region NoiseRegions
    string NoiseRegions { get; set; }
    #endregion NoiseRegions

    #region NoiseStandardDeviationMultiplier
    double NoiseStandardDeviationMultiplier { get; set; }
    #endregion NoiseStandardDeviationMultiplier

    #region NonReferenceWindowOverride
    /// <summary>
    /// Each window override comes as a double plus a string saying percent or minutes, for both the
    /// non-reference and the reference window. The number is meaningless without its partner: 2
    /// could be 2 percent or 2 minutes. Either column may be null independently.
    /// </summary>
    double NonReferenceWindowOverride { get; set; }
    #endregion NonReferenceWindowOverride

    #region NonReferenceWindowPercentOrMinutesOverride
    string NonReferenceWindowPercentOrMinutesOverride { get; set; }
    #endregion NonReferenceWindowPercentOrMinutesOverride

    #region NumberOfVerifiedIonsLimit
    /// <summary>
    /// NumberOfVerifiedIonsLimit is a short, so it holds whole counts up to 32767. VerifiedIonType
    /// is its separate string companion near the end of the properties.
    /// </summary>
    short NumberOfVerifiedIonsLimit { get; set; }
    #endregion NumberOfVerifiedIonsLimit

    #region OutlierAlternativePeak
    /// <summary>
    /// All fifteen Outlier columns are strings, not bools or enums, so the interface puts no limit
    /// on the text a flag holds. Code that compares them must match that text exactly.
    /// </summary>
    string OutlierAlternativePeak { get; set; }
    #endregion OutlierAlternativePeak

    #region OutlierAverageResponseFactor
    string OutlierAverageResponseFactor { get; set; }
    #endregion OutlierAverageResponseFactor

    #region OutlierAverageResponseFactorRSD
    string OutlierAverageResponseFactorRSD { get; set; }
    #endregion OutlierAverageResponseFactorRSD

    #region OutlierBlankResponseOutsideLimit
    string OutlierBlankResponseOutsideLimit { get; set; }
    #endregion OutlierBlankResponseOutsideLimit

    #region OutlierCCAverageResponseFactor
    string OutlierCCAverageResponseFactor { get; set; }
    #endregion OutlierCCAverageResponseFactor

    #region OutlierCCRelativeResponseFactor
    string OutlierCCRelativeResponseFactor { get; set; }
    #endregion OutlierCCRelativeResponseFactor

    #region OutlierCurveFitR
    string OutlierCurveFitR { get; set; }
    #endregion OutlierCurveFitR

    #region OutlierCustomCalculation
    string OutlierCustomCalculation { get; set; }
    #endregion OutlierCustomCalculation

    #region OutlierMethodDetectionLimit
    string OutlierMethodDetectionLimit { get; set; }
    #endregion OutlierMethodDetectionLimit

    #region OutlierMinimumCurveFitR2
    string OutlierMinimumCurveFitR2 { get; set; }
    #endregion OutlierMinimumCurveFitR2

    #region OutlierPeakNotFound
    string OutlierPeakNotFound { get; set; }
    #endregion OutlierPeakNotFound

    #region OutlierRelativeResponseFactor
    string OutlierRelativeResponseFactor { get; set; }
    #endregion OutlierRelativeResponseFactor

    #region OutlierRelativeStandardError
    string OutlierRelativeStandardError { get; set; }
    #endregion OutlierRelativeStandardError

    #region OutlierResponseCheckBelowLimit
    string OutlierResponseCheckBelowLimit { get; set; }
    #endregion OutlierResponseCheckBelowLimit

    #region OutlierResponseFactor
    string OutlierResponseFactor { get; set; }
    #endregion OutlierResponseFactor

    #region PeakFilterThreshold
    /// <summary>
    /// PeakFilterThreshold is a string and PeakFilterThresholdValue a double, so the kind of
    /// threshold and its number are stored and cleared separately.
    /// </summary>
    string PeakFilterThreshold { get; set; }
    #endregion PeakFilterThreshold

    #region PeakFilterThresholdValue
    double PeakFilterThresholdValue { get; set; }
    #endregion PeakFilterThresholdValue

    #region PeakSelectionCriterion
    string PeakSelectionCriterion { get; set; }
    #endregion PeakSelectionCriterion

    #region PlatesCalculationType
    /// <summary>
    /// PlatesCalculationType names a method as text, while PlatesLimit is an int. A fractional
    /// limit such as 2500.5 cannot be stored.
    /// </summary>
    string PlatesCalculationType { get; set; }
    #endregion PlatesCalculationType

    #region PlatesLimit
    int PlatesLimit { get; set; }
    #endregion PlatesLimit

    #region PrimaryHitPeakID
    /// <summary>
    /// PrimaryHitPeakID is a nullable short and the only column naming a primary peak.
    /// GetPrimaryPeakRow's summary refers to the peak row for the primary peak ID, so
    /// IsPrimaryHitPeakIDNull tells whether this row records such an ID.
    /// </summary>
    short PrimaryHitPeakID { get; set; }
    #endregion PrimaryHitPeakID

    #region QCLCSMaximumRecoveryA
    /// <summary>
    /// The QCLCS recovery limits form A and B sets of Maximum and Minimum doubles, four independent
    /// nullable columns with no ordering enforced.
    /// </summary>
    double QCLCSMaximumRecoveryA { get; set; }
    #endregion QCLCSMaximumRecoveryA

    #region QCLCSMaximumRecoveryB
    double QCLCSMaximumRecoveryB { get; set; }
    #endregion QCLCSMaximumRecoveryB

    #region QCLCSMinimumRecoveryA
    double QCLCSMinimumRecoveryA { get; set; }
    #endregion QCLCSMinimumRecoveryA

    #region QCLCSMinimumRecoveryB
    double QCLCSMinimumRecoveryB { get; set; }
    #endregion QCLCSMinimumRecoveryB

    #region QCMaximumDeviation
    double QCMaximumDeviation { get; set; }
    #endregion QCMaximumDeviation

    #region QCMaximumPercentRSD
    double QCMaximumPercentRSD { get; set; }
    #endregion QCMaximumPercentRSD

    #region QualifierRatioMethod
    /// <summary>
    /// QualifierRatioMethod is a bare int with no enum type, so the interface lists no valid codes
    /// and accepts any int.
    /// </summary>
    int QualifierRatioMethod { get; set; }
    #endregion QualifierRatioMethod

    #region QuantitateByHeight
    /// <summary>
    /// QuantitateByHeight is a nullable bool, so it has three states, as CompoundApproved does. The
    /// property alone shows only true or false.
    /// </summary>
    bool QuantitateByHeight { get; set; }
    #endregion QuantitateByHeight

    #region QuantitationMessage
    string QuantitationMessage { get; set; }
    #endregion QuantitationMessage

    #region QValueMinimum
    /// <summary>
    /// QValueMinimum is an int threshold with its own null state, distinct from a stored 0.
    /// </summary>
    int QValueMinimum { get; set; }
    #endregion QValueMinimum

    #region ReferenceMSPathName
    string ReferenceMSPathName { get; set; }
    #endregion ReferenceMSPathName

    #region ReferenceWindowOverride
    double ReferenceWindowOverride { get; set; }
    #endregion ReferenceWindowOverride

    #region ReferenceWindowPercentOrMinutesOverride
    string ReferenceWindowPercentOrMinutesOverride { get; set; }
    #endregion ReferenceWindowPercentOrMinutesOverride

    #region RelativeISTDMultiplier
    /// <summary>
    /// RelativeISTDMultiplier and the relative deviation limits that follow are independent
    /// nullable doubles.
    /// </summary>
    double RelativeISTDMultiplier { get; set; }
    #endregion RelativeISTDMultiplier

    #region RelativeResponseFactorMaximumPercentDeviation
    double RelativeResponseFactorMaximumPercentDeviation { get; set; }
    #endregion RelativeResponseFactorMaximumPercentDeviation

    #region RelativeRetentionTimeMaximumPercentDeviation
    double RelativeRetentionTimeMaximumPercentDeviation { get; set; }
    #endregion RelativeRetentionTimeMaximumPercentDeviation

    #region RelativeStandardError
    /// <summary>
    /// RelativeStandardError and RelativeStandardErrorMaximum sit beside the
    /// OutlierRelativeStandardError string. The interface compares none of them.
    /// </summary>
    double RelativeStandardError { get; set; }
    #endregion RelativeStandardError

    #region RelativeStandardErrorMaximum
    double RelativeStandardErrorMaximum { get; set; }
    #endregion RelativeStandardErrorMaximum

    #region ResolutionCalculationType
    /// <summary>
    /// ResolutionCalculationType is text naming a method and ResolutionLimit a double, mirroring
    /// the plates and symmetry pairs.
    /// </summary>
    string ResolutionCalculationType { get; set; }
    #endregion ResolutionCalculationType

    #region ResolutionLimit
    double ResolutionLimit { get; set; }
    #endregion ResolutionLimit

    #region ResponseCheckMinimum
    /// <summary>
    /// ResponseCheckMinimum pairs by name with the OutlierResponseCheckBelowLimit string, but the
    /// contract links them no more than any other value and flag.
    /// </summary>
    double ResponseCheckMinimum { get; set; }
    #endregion ResponseCheckMinimum

    #region ResponseFactorMaximumPercentDeviation
    double ResponseFactorMaximumPercentDeviation { get; set; }
    #endregion ResponseFactorMaximumPercentDeviation

    #region RetentionIndex
    double RetentionIndex { get; set; }
    #endregion RetentionIndex

    #region RetentionTime
    double RetentionTime { get; set; }
    #endregion RetentionTime

    #region RetentionTimeDeltaUnits
    string RetentionTimeDeltaUnits { get; set; }
    #endregion RetentionTimeDeltaUnits

    #region RetentionTimeWindow
    /// <summary>
    /// RetentionTimeWindow and RetentionTimeWindowCC have one units column,
    /// RetentionTimeWindowUnits, which is separate from the RetentionTimeDeltaUnits string used by
    /// the left and right deltas.
    /// </summary>
    double RetentionTimeWindow { get; set; }
    #endregion RetentionTimeWindow

    #region RetentionTimeWindowCC
    double RetentionTimeWindowCC { get; set; }
    #endregion RetentionTimeWindowCC

    #region RetentionTimeWindowUnits
    string RetentionTimeWindowUnits { get; set; }
    #endregion RetentionTimeWindowUnits

    #region RightRetentionTimeDelta
    double RightRetentionTimeDelta { get; set; }
    #endregion RightRetentionTimeDelta

    #region RxUnlabeledIsotopicDilution
    /// <summary>
    /// RxUnlabeledIsotopicDilution and RyLabeledIsotopicDilution are two separate nullable doubles;
    /// the interface computes nothing from them.
    /// </summary>
    double RxUnlabeledIsotopicDilution { get; set; }
    #endregion RxUnlabeledIsotopicDilution

    #region RyLabeledIsotopicDilution
    double RyLabeledIsotopicDilution { get; set; }
    #endregion RyLabeledIsotopicDilution

    #region SampleAmountLimitHigh
    /// <summary>
    /// SampleAmountLimitHigh and SampleAmountLimitLow are another unordered pair.
    /// SampleMaximumPercentRSD is a stand-alone percent limit.
    /// </summary>
    double SampleAmountLimitHigh { get; set; }
    #endregion SampleAmountLimitHigh

    #region SampleAmountLimitLow
    double SampleAmountLimitLow { get; set; }
    #endregion SampleAmountLimitLow

    #region SampleMaximumPercentRSD
    double SampleMaximumPercentRSD { get; set; }
    #endregion SampleMaximumPercentRSD

    #region ScanType
    /// <summary>
    /// ScanType is text and SelectedMZ a double, each cleared independently.
    /// </summary>
    string ScanType { get; set; }
    #endregion ScanType

    #region SelectedMZ
    double SelectedMZ { get; set; }
    #endregion SelectedMZ

    #region SignalInstance
    /// <summary>
    /// The signal columns mix types: SignalInstance is an int, SignalName and SignalType are
    /// strings, and the offset and multiplier are doubles.
    /// </summary>
    int SignalInstance { get; set; }
    #endregion SignalInstance

    #region SignalName
    string SignalName { get; set; }
    #endregion SignalName

    #region SignalRetentionTimeOffset
    double SignalRetentionTimeOffset { get; set; }
    #endregion SignalRetentionTimeOffset

    #region SignalToNoiseMultiplier
    double SignalToNoiseMultiplier { get; set; }
    #endregion SignalToNoiseMultiplier

    #region SignalType
    string SignalType { get; set; }
    #endregion SignalType

    #region Smoothing
    /// <summary>
    /// Smoothing is a string, SmoothingFunctionWidth an int and SmoothingGaussianWidth a double.
    /// The function width takes only whole numbers, while the Gaussian width accepts fractions such
    /// as 1.5.
    /// </summary>
    string Smoothing { get; set; }
    #endregion Smoothing

    #region SmoothingFunctionWidth
    int SmoothingFunctionWidth { get; set; }
    #endregion SmoothingFunctionWidth

    #region SmoothingGaussianWidth
    double SmoothingGaussianWidth { get; set; }
    #endregion SmoothingGaussianWidth

    #region Species
    string Species { get; set; }
    #endregion Species

    #region SpectrumBaselineThreshold
    /// <summary>
    /// The spectrum columns combine threshold doubles, override strings, a collision energy
    /// override double and the SpectrumQuantifierQualifierOnly nullable bool. Their declared order
    /// is not strictly alphabetical, and the null methods follow the same order.
    /// </summary>
    double SpectrumBaselineThreshold { get; set; }
    #endregion SpectrumBaselineThreshold

    #region SpectrumExtractionOverride
    string SpectrumExtractionOverride { get; set; }
    #endregion SpectrumExtractionOverride

    #region SpectrumExtractionOverrideCollisionEnergy
    double SpectrumExtractionOverrideCollisionEnergy { get; set; }
    #endregion SpectrumExtractionOverrideCollisionEnergy

    #region SpectrumScanInclusion
    string SpectrumScanInclusion { get; set; }
    #endregion SpectrumScanInclusion

    #region SpectrumPeakHeightPercentThreshold
    double SpectrumPeakHeightPercentThreshold { get; set; }
    #endregion SpectrumPeakHeightPercentThreshold

    #region SpectrumPercentSaturationThreshold
    double SpectrumPercentSaturationThreshold { get; set; }
    #endregion SpectrumPercentSaturationThreshold

    #region SpectrumQuantifierQualifierOnly
    bool SpectrumQuantifierQualifierOnly { get; set; }
    #endregion SpectrumQuantifierQualifierOnly

    #region Sublist
    /// <summary>
    /// Sublist is a nullable bool with three states, like the other bool columns here.
    /// </summary>
    bool Sublist { get; set; }
    #endregion Sublist

    #region SurrogateConcentration
    /// <summary>
    /// The surrogate columns hold a concentration, a High and Low concentration limit pair, and a
    /// Maximum and Minimum percent recovery pair. All are independent nullable doubles.
    /// </summary>
    double SurrogateConcentration { get; set; }
    #endregion SurrogateConcentration

    #region SurrogateConcentrationLimitHigh
    double SurrogateConcentrationLimitHigh { get; set; }
    #endregion SurrogateConcentrationLimitHigh

    #region SurrogateConcentrationLimitLow
    double SurrogateConcentrationLimitLow { get; set; }
    #endregion SurrogateConcentrationLimitLow

    #region SurrogatePercentRecoveryMaximum
    double SurrogatePercentRecoveryMaximum { get; set; }
    #endregion SurrogatePercentRecoveryMaximum

    #region SurrogatePercentRecoveryMinimum
    double SurrogatePercentRecoveryMinimum { get; set; }
    #endregion SurrogatePercentRecoveryMinimum

    #region SymmetryCalculationType
    /// <summary>
    /// SymmetryCalculationType is text, and the symmetry limits are an unordered High and Low pair
    /// of doubles.
    /// </summary>
    string SymmetryCalculationType { get; set; }
    #endregion SymmetryCalculationType

    #region SymmetryLimitHigh
    double SymmetryLimitHigh { get; set; }
    #endregion SymmetryLimitHigh

    #region SymmetryLimitLow
    double SymmetryLimitLow { get; set; }
    #endregion SymmetryLimitLow

    #region TargetCompoundIDStatus
    string TargetCompoundIDStatus { get; set; }
    #endregion TargetCompoundIDStatus

    #region ThresholdNumberOfPeaks
    /// <summary>
    /// ThresholdNumberOfPeaks and TimeSegment are ints, while TimeReferenceFlag is a nullable bool.
    /// Each can be cleared on its own.
    /// </summary>
    int ThresholdNumberOfPeaks { get; set; }
    #endregion ThresholdNumberOfPeaks

    #region TimeReferenceFlag
    bool TimeReferenceFlag { get; set; }
    #endregion TimeReferenceFlag

    #region TimeSegment
    int TimeSegment { get; set; }
    #endregion TimeSegment

    #region Transition
    /// <summary>
    /// Transition and TriggeredTransitions are strings with no declared format, so any list held in
    /// TriggeredTransitions is plain text.
    /// </summary>
    string Transition { get; set; }
    #endregion Transition

    #region TriggeredTransitions
    string TriggeredTransitions { get; set; }
    #endregion TriggeredTransitions

    #region UncertaintyRelativeOrAbsolute
    /// <summary>
    /// UncertaintyRelativeOrAbsolute is a string rather than a bool, so its allowed values are not
    /// fixed by the type.
    /// </summary>
    string UncertaintyRelativeOrAbsolute { get; set; }
    #endregion UncertaintyRelativeOrAbsolute

    #region UserAnnotation
    string UserAnnotation { get; set; }
    #endregion UserAnnotation

    #region UserCustomCalculation
    /// <summary>
    /// UserCustomCalculation is a double with its own High and Low limits and the
    /// OutlierCustomCalculation string as its flag. As with the other groups, the interface links
    /// none of the four.
    /// </summary>
    double UserCustomCalculation { get; set; }
    #endregion UserCustomCalculation

    #region UserCustomCalculationLimitHigh
    double UserCustomCalculationLimitHigh { get; set; }
    #endregion UserCustomCalculationLimitHigh

    #region UserCustomCalculationLimitLow
    double UserCustomCalculationLimitLow { get; set; }
    #endregion UserCustomCalculationLimitLow

    #region UserDefined
    /// <summary>
    /// UserDefined and UserDefined1 to UserDefined9 give ten free string columns with no declared
    /// meaning. Each has its own null pair, so an unset column can be told from one holding text.
    /// </summary>
    string UserDefined { get; set; }
    #endregion UserDefined

    #region UserDefined1
    string UserDefined1 { get; set; }
    #endregion UserDefined1

    #region UserDefined2
    string UserDefined2 { get; set; }
    #endregion UserDefined2

    #region UserDefined3
    string UserDefined3 { get; set; }
    #endregion UserDefined3

    #region UserDefined4
    string UserDefined4 { get; set; }
    #endregion UserDefined4

    #region UserDefined5
    string UserDefined5 { get; set; }
    #endregion UserDefined5

    #region UserDefined6
    string UserDefined6 { get; set; }
    #endregion UserDefined6

    #region UserDefined7
    string UserDefined7 { get; set; }
    #endregion UserDefined7

    #region UserDefined8
    string UserDefined8 { get; set; }
    #endregion UserDefined8

    #region UserDefined9
    string UserDefined9 { get; set; }
    #endregion UserDefined9

    #region UserDefinedTargetCompoundID
    /// <summary>
    /// UserDefinedTargetCompoundID is a nullable short, unlike CompoundID, which has no null test.
    /// </summary>
    short UserDefinedTargetCompoundID { get; set; }
    #endregion UserDefinedTargetCompoundID

    #region VerifiedIonType
    string VerifiedIonType { get; set; }
    #endregion VerifiedIonType

    #region WavelengthExtractionRangeHigh
    /// <summary>
    /// The wavelength extraction and reference ranges are two High and Low pairs of nullable
    /// doubles. No property ties the reference range to the extraction range.
    /// </summary>
    double WavelengthExtractionRangeHigh { get; set; }
    #endregion WavelengthExtractionRangeHigh

    #region WavelengthExtractionRangeLow
    double WavelengthExtractionRangeLow { get; set; }
    #endregion WavelengthExtractionRangeLow

    #region WavelengthReferenceRangeHigh
    double WavelengthReferenceRangeHigh { get; set; }
    #endregion WavelengthReferenceRangeHigh

    #region WavelengthReferenceRangeLow
    double WavelengthReferenceRangeLow { get; set; }
    #endregion WavelengthReferenceRangeLow

    #endregion

    #region null methods
    /// <summary>
    /// Each IsXNull asks whether the named column currently has no value. There is none for
    /// BatchID, SampleID or CompoundID. For value-type columns, this test is the only way to tell
    /// absence from a genuine 0, 0.0 or false.
    /// </summary>
    bool IsAccuracyLimitMultiplierLOQNull();
    bool IsAccuracyMaximumPercentDeviationNull();
    bool IsAgilentIDNull();
    bool IsAlternativePeakCriteriaNull();
    bool IsAlternativePeakIDNull();
    bool IsAreaCorrectionFactorNull();
    bool IsAreaCorrectionSelectedMZNull();
    bool IsAreaCorrectionMZNull();
    bool IsAverageRelativeRetentionTimeNull();
    bool IsAverageResponseFactorNull();
    bool IsAverageResponseFactorRSDNull();
    bool IsBlankResponseOffsetNull();
    bool IsCalibrationRangeFilterNull();
    bool IsCalibrationReferenceCompoundIDNull();
    bool IsCapacityFactorLimitNull();
    bool IsCASNumberNull();
    bool IsCCISTDResponseRatioLimitHighNull();
    bool IsCCISTDResponseRatioLimitLowNull();
    bool IsCCResponseRatioLimitHighNull();
    bool IsCCResponseRatioLimitLowNull();
    bool IsCellAcceleratorVoltageNull();
    bool IsCoelutionScoreLimitNull();
    bool IsCollisionEnergyNull();
    bool IsCollisionEnergyDeltaNull();
    bool IsColumnVoidTimeNull();
    bool IsCompoundApprovedNull();
    bool IsCompoundGroupNull();
    bool IsCompoundMathNull();
    bool IsCompoundNameNull();
    bool IsCompoundTypeNull();
    bool IsConcentrationUnitsNull();
    bool IsCurveFitNull();
    bool IsCurveFitFormulaNull();
    bool IsCurveFitLimitHighNull();
    bool IsCurveFitLimitLowNull();
    bool IsCurveFitMinimumRNull();
    bool IsCurveFitMinimumR2Null();
    bool IsCurveFitOriginNull();
    bool IsCurveFitRNull();
    bool IsCurveFitR2Null();
    bool IsCurveFitStatusNull();
    bool IsCurveFitWeightNull();
    bool IsDilutionHighestConcentrationNull();
    bool IsDilutionPatternNull();
    bool IsDynamicTargetCompoundIDNull();
    bool IsDynamicTargetRankNull();
    bool IsExpectedConcentrationNull();
    bool IsFragmentorVoltageNull();
    bool IsFragmentorVoltageDeltaNull();
    bool IsFullWidthHalfMaximumLimitHighNull();
    bool IsFullWidthHalfMaximumLimitLowNull();
    bool IsFullWidthHalfMaximumNoiseRangeMultiplierNull();
    bool IsGraphicPeakChromatogramNull();
    bool IsGraphicPeakQualifiersNull();
    bool IsGraphicPeakSpectrumNull();
    bool IsGraphicTargetCompoundCalibrationNull();
    /// <summary>
    /// IsIDNull exists even though there is no equivalent for CompoundID, so ID may be absent on a
    /// row whose CompoundID still reads as a number.
    /// </summary>
    bool IsIDNull();
    bool IsIntegrationParametersNull();
    bool IsIntegrationParametersModifiedNull();
    bool IsIntegratorNull();
    bool IsIonPolarityNull();
    bool IsIonSourceNull();
    bool IsISTDCompoundIDNull();
    bool IsISTDConcentrationNull();
    bool IsISTDFlagNull();
    bool IsISTDResponseLimitHighNull();
    bool IsISTDResponseLimitLowNull();
    bool IsISTDResponseMaximumPercentDeviationNull();
    bool IsISTDResponseMinimumPercentDeviationNull();
    bool IsKEGGIDNull();
    bool IsLeftRetentionTimeDeltaNull();
    bool IsLibraryMatchScoreNull();
    bool IsLibraryMatchScoreMinimumNull();
    bool IsLibraryRetentionIndexNull();
    bool IsLibraryRetentionTimeNull();
    bool IsLimitOfDetectionNull();
    bool IsLimitOfQuantitationNull();
    bool IsLinearResponseRangeMaxNull();
    bool IsLinearResponseRangeMinNull();
    bool IsMassAccuracyLimitNull();
    bool IsMassMatchScoreMinimumNull();
    bool IsMatrixAConcentrationLimitHighNull();
    bool IsMatrixAConcentrationLimitLowNull();
    bool IsMatrixBConcentrationLimitHighNull();
    bool IsMatrixBConcentrationLimitLowNull();
    bool IsMatrixSpikeBConcentrationNull();
    bool IsMatrixSpikeBPercentRecoveryMaximumNull();
    bool IsMatrixSpikeBPercentRecoveryMinimumNull();
    bool IsMatrixSpikeConcentrationNull();
    bool IsMatrixSpikeMaximumPercentDeviationNull();
    bool IsMatrixSpikeBMaximumPercentDeviationNull();
    bool IsMatrixSpikePercentRecoveryMaximumNull();
    bool IsMatrixSpikePercentRecoveryMinimumNull();
    bool IsMatrixTypeOverrideNull();
    bool IsMaximumAverageResponseFactorRSDNull();
    bool IsMaximumBlankConcentrationNull();
    bool IsMaximumBlankResponseNull();
    bool IsMaximumCCResponseFactorDeviationNull();
    bool IsMaximumNumberOfHitsNull();
    bool IsMaximumPercentResidualNull();
    bool IsMethodDetectionLimitNull();
    bool IsMinimumAssignedNoiseNull();
    bool IsMinimumAverageResponseFactorNull();
    bool IsMinimumCCRelativeResponseFactorNull();
    bool IsMinimumPercentPurityNull();
    bool IsMinimumSignalToNoiseRatioNull();
    bool IsMolecularFormulaNull();
    bool IsMultiplierNull();
    bool IsMZNull();
    bool IsMZAdditionalNull();
    bool IsMZExtractionWindowFilterLeftNull();
    bool IsMZExtractionWindowFilterRightNull();
    bool IsMZExtractionWindowUnitsNull();
    bool IsMZScanRangeHighNull();
    bool IsMZScanRangeLowNull();
    bool IsNeutralLossGainNull();
    bool IsNoiseAlgorithmTypeNull();
    bool IsNoiseOfRawSignalNull();
    bool IsNoiseReferenceNull();
    bool IsNoiseRegionsNull();
    bool IsNoiseStandardDeviationMultiplierNull();
    bool IsNonReferenceWindowOverrideNull();
    bool IsNonReferenceWindowPercentOrMinutesOverrideNull();
    bool IsNumberOfVerifiedIonsLimitNull();
    bool IsOutlierAlternativePeakNull();
    bool IsOutlierAverageResponseFactorNull();
    bool IsOutlierAverageResponseFactorRSDNull();
    bool IsOutlierBlankResponseOutsideLimitNull();
    bool IsOutlierCCAverageResponseFactorNull();
    bool IsOutlierCCRelativeResponseFactorNull();
    bool IsOutlierCurveFitRNull();
    bool IsOutlierCustomCalculationNull();
    bool IsOutlierMethodDetectionLimitNull();
    bool IsOutlierMinimumCurveFitR2Null();
    bool IsOutlierPeakNotFoundNull();
    bool IsOutlierRelativeResponseFactorNull();
    bool IsOutlierRelativeStandardErrorNull();
    bool IsOutlierResponseCheckBelowLimitNull();
    bool IsOutlierResponseFactorNull();
    bool IsPeakFilterThresholdNull();
    bool IsPeakFilterThresholdValueNull();
    bool IsPeakSelectionCriterionNull();
    bool IsPlatesCalculationTypeNull();
    bool IsPlatesLimitNull();
    bool IsPrimaryHitPeakIDNull();
    bool IsQCLCSMaximumRecoveryANull();
    bool IsQCLCSMaximumRecoveryBNull();
    bool IsQCLCSMinimumRecoveryANull();
    bool IsQCLCSMinimumRecoveryBNull();
    bool IsQCMaximumDeviationNull();
    bool IsQCMaximumPercentRSDNull();
    bool IsQualifierRatioMethodNull();
    bool IsQuantitateByHeightNull();
    bool IsQuantitationMessageNull();
    bool IsQValueMinimumNull();
    bool IsReferenceMSPathNameNull();
    bool IsReferenceWindowOverrideNull();
    bool IsReferenceWindowPercentOrMinutesOverrideNull();
    bool IsRelativeISTDMultiplierNull();
    bool IsRelativeResponseFactorMaximumPercentDeviationNull();
    bool IsRelativeRetentionTimeMaximumPercentDeviationNull();
    bool IsRelativeStandardErrorNull();
    bool IsRelativeStandardErrorMaximumNull();
    bool IsResolutionCalculationTypeNull();
    bool IsResolutionLimitNull();
    bool IsResponseCheckMinimumNull();
    bool IsResponseFactorMaximumPercentDeviationNull();
    bool IsRetentionIndexNull();
    bool IsRetentionTimeNull();
    bool IsRetentionTimeDeltaUnitsNull();
    bool IsRetentionTimeWindowNull();
    bool IsRetentionTimeWindowCCNull();
    bool IsRetentionTimeWindowUnitsNull();
    bool IsRightRetentionTimeDeltaNull();
    bool IsRxUnlabeledIsotopicDilutionNull();
    bool IsRyLabeledIsotopicDilutionNull();
    bool IsSampleAmountLimitHighNull();
    bool IsSampleAmountLimitLowNull();
    bool IsSampleMaximumPercentRSDNull();
    bool IsScanTypeNull();
    bool IsSelectedMZNull();
    bool IsSignalInstanceNull();
    bool IsSignalNameNull();
    bool IsSignalRetentionTimeOffsetNull();
    bool IsSignalToNoiseMultiplierNull();
    bool IsSignalTypeNull();
    bool IsSmoothingNull();
    bool IsSmoothingFunctionWidthNull();
    bool IsSmoothingGaussianWidthNull();
    bool IsSpeciesNull();
    bool IsSpectrumBaselineThresholdNull();
    bool IsSpectrumExtractionOverrideNull();
    bool IsSpectrumExtractionOverrideCollisionEnergyNull();
    bool IsSpectrumScanInclusionNull();
    bool IsSpectrumPeakHeightPercentThresholdNull();
    bool IsSpectrumPercentSaturationThresholdNull();
    bool IsSpectrumQuantifierQualifierOnlyNull();
    bool IsSublistNull();
    bool IsSurrogateConcentrationNull();
    bool IsSurrogateConcentrationLimitHighNull();
    bool IsSurrogateConcentrationLimitLowNull();
    bool IsSurrogatePercentRecoveryMaximumNull();
    bool IsSurrogatePercentRecoveryMinimumNull();
    bool IsSymmetryCalculationTypeNull();
    bool IsSymmetryLimitHighNull();
    bool IsSymmetryLimitLowNull();
    bool IsTargetCompoundIDStatusNull();
    bool IsThresholdNumberOfPeaksNull();
    bool IsTimeReferenceFlagNull();
    bool IsTimeSegmentNull();
    bool IsTransitionNull();
    bool IsTriggeredTransitionsNull();
    bool IsUncertaintyRelativeOrAbsoluteNull();
    bool IsUserAnnotationNull();
    bool IsUserCustomCalculationNull();
    bool IsUserCustomCalculationLimitHighNull();
    bool IsUserCustomCalculationLimitLowNull();
    bool IsUserDefinedNull();
    bool IsUserDefined1Null();
    bool IsUserDefined2Null();
    bool IsUserDefined3Null();
    bool IsUserDefined4Null();
    bool IsUserDefined5Null();
    bool IsUserDefined6Null();
    bool IsUserDefined7Null();
    bool IsUserDefined8Null();
    bool IsUserDefined9Null();
    bool IsUserDefinedTargetCompoundIDNull();
    bool IsVerifiedIonTypeNull();
    bool IsWavelengthExtractionRangeHighNull();
    bool IsWavelengthExtractionRangeLowNull();
    bool IsWavelengthReferenceRangeHighNull();
    bool IsWavelengthReferenceRangeLowNull();

    /// <summary>
    /// The SetXNull methods mirror the IsXNull list one for one and in the same order. After
    /// SetXNull, IsXNull on the same column is the test to use, since a value column's typed getter
    /// can only produce a value.
    /// </summary>
    void SetAccuracyLimitMultiplierLOQNull();
    void SetAccuracyMaximumPercentDeviationNull();
    void SetAgilentIDNull();
    void SetAlternativePeakCriteriaNull();
    void SetAlternativePeakIDNull();
    void SetAreaCorrectionFactorNull();
    void SetAreaCorrectionSelectedMZNull();
    void SetAreaCorrectionMZNull();
    void SetAverageRelativeRetentionTimeNull();
    void SetAverageResponseFactorNull();
    void SetAverageResponseFactorRSDNull();
    void SetBlankResponseOffsetNull();
    void SetCalibrationRangeFilterNull();
    void SetCalibrationReferenceCompoundIDNull();
    void SetCapacityFactorLimitNull();
    void SetCASNumberNull();
    void SetCCISTDResponseRatioLimitHighNull();
    void SetCCISTDResponseRatioLimitLowNull();
    void SetCCResponseRatioLimitHighNull();
    void SetCCResponseRatioLimitLowNull();
    void SetCellAcceleratorVoltageNull();
    void SetCoelutionScoreLimitNull();
    void SetCollisionEnergyNull();
    void SetCollisionEnergyDeltaNull();
    void SetColumnVoidTimeNull();
    void SetCompoundApprovedNull();
    void SetCompoundGroupNull();
    void SetCompoundMathNull();
    void SetCompoundNameNull();
    void SetCompoundTypeNull();
    void SetConcentrationUnitsNull();
    void SetCurveFitNull();
    void SetCurveFitFormulaNull();
    void SetCurveFitLimitHighNull();
    void SetCurveFitLimitLowNull();
    void SetCurveFitMinimumRNull();
    void SetCurveFitMinimumR2Null();
    void SetCurveFitOriginNull();
    void SetCurveFitRNull();
    void SetCurveFitR2Null();
    void SetCurveFitStatusNull();
    void SetCurveFitWeightNull();
    void SetDilutionHighestConcentrationNull();
    void SetDilutionPatternNull();
    void SetDynamicTargetCompoundIDNull();
    void SetDynamicTargetRankNull();
    void SetExpectedConcentrationNull();
    void SetFragmentorVoltageNull();
    void SetFragmentorVoltageDeltaNull();
    void SetFullWidthHalfMaximumLimitHighNull();
    void SetFullWidthHalfMaximumLimitLowNull();
    void SetFullWidthHalfMaximumNoiseRangeMultiplierNull();
    void SetGraphicPeakChromatogramNull();
    void SetGraphicPeakQualifiersNull();
    void SetGraphicPeakSpectrumNull();
    void SetGraphicTargetCompoundCalibrationNull();
    /// <summary>
    /// SetIDNull clears ID. No such method exists for CompoundID, BatchID or SampleID, so those can
    /// only be overwritten with another number.
    /// </summary>
    void SetIDNull();
    void SetIntegrationParametersNull();
    void SetIntegrationParametersModifiedNull();
    void SetIntegratorNull();
    void SetIonPolarityNull();
    void SetIonSourceNull();
    void SetISTDCompoundIDNull();
    void SetISTDConcentrationNull();
    void SetISTDFlagNull();
    void SetISTDResponseLimitHighNull();
    void SetISTDResponseLimitLowNull();
    void SetISTDResponseMaximumPercentDeviationNull();
    void SetISTDResponseMinimumPercentDeviationNull();
    void SetKEGGIDNull();
    void SetLeftRetentionTimeDeltaNull();
    void SetLibraryMatchScoreNull();
    void SetLibraryMatchScoreMinimumNull();
    void SetLibraryRetentionIndexNull();
    void SetLibraryRetentionTimeNull();
    void SetLimitOfDetectionNull();
    void SetLimitOfQuantitationNull();
    void SetLinearResponseRangeMaxNull();
    void SetLinearResponseRangeMinNull();
    void SetMassAccuracyLimitNull();
    void SetMassMatchScoreMinimumNull();
    void SetMatrixAConcentrationLimitHighNull();
    void SetMatrixAConcentrationLimitLowNull();
    void SetMatrixBConcentrationLimitHighNull();
    void SetMatrixBConcentrationLimitLowNull();
    void SetMatrixSpikeBConcentrationNull();
    void SetMatrixSpikeBPercentRecoveryMaximumNull();
    void SetMatrixSpikeBPercentRecoveryMinimumNull();
    void SetMatrixSpikeConcentrationNull();
    void SetMatrixSpikeMaximumPercentDeviationNull();
    void SetMatrixSpikeBMaximumPercentDeviationNull();
    void SetMatrixSpikePercentRecoveryMaximumNull();
    void SetMatrixSpikePercentRecoveryMinimumNull();
    void SetMatrixTypeOverrideNull();
    void SetMaximumAverageResponseFactorRSDNull();
    void SetMaximumBlankConcentrationNull();
    void SetMaximumBlankResponseNull();
    void SetMaximumCCResponseFactorDeviationNull();
    void SetMaximumNumberOfHitsNull();
    void SetMaximumPercentResidualNull();
    void SetMethodDetectionLimitNull();
    void SetMinimumAssignedNoiseNull();
    void SetMinimumAverageResponseFactorNull();
    void SetMinimumCCRelativeResponseFactorNull();
    void SetMinimumPercentPurityNull();
    void SetMinimumSignalToNoiseRatioNull();
    void SetMolecularFormulaNull();
    void SetMultiplierNull();
    void SetMZNull();
    void SetMZAdditionalNull();
    void SetMZExtractionWindowFilterLeftNull();
    void SetMZExtractionWindowFilterRightNull();
    void SetMZExtractionWindowUnitsNull();
    void SetMZScanRangeHighNull();
    void SetMZScanRangeLowNull();
    void SetNeutralLossGainNull();
    void SetNoiseAlgorithmTypeNull();
    void SetNoiseOfRawSignalNull();
    void SetNoiseReferenceNull();
    void SetNoiseRegionsNull();
    void SetNoiseStandardDeviationMultiplierNull();
    void SetNonReferenceWindowOverrideNull();
    void SetNonReferenceWindowPercentOrMinutesOverrideNull();
    void SetNumberOfVerifiedIonsLimitNull();
    void SetOutlierAlternativePeakNull();
    void SetOutlierAverageResponseFactorNull();
    void SetOutlierAverageResponseFactorRSDNull();
    void SetOutlierBlankResponseOutsideLimitNull();
    void SetOutlierCCAverageResponseFactorNull();
    void SetOutlierCCRelativeResponseFactorNull();
    void SetOutlierCurveFitRNull();
    void SetOutlierCustomCalculationNull();
    void SetOutlierMethodDetectionLimitNull();
    void SetOutlierMinimumCurveFitR2Null();
    void SetOutlierPeakNotFoundNull();
    void SetOutlierRelativeResponseFactorNull();
    void SetOutlierRelativeStandardErrorNull();
    void SetOutlierResponseCheckBelowLimitNull();
    void SetOutlierResponseFactorNull();
    void SetPeakFilterThresholdNull();
    void SetPeakFilterThresholdValueNull();
    void SetPeakSelectionCriterionNull();
    void SetPlatesCalculationTypeNull();
    void SetPlatesLimitNull();
    void SetPrimaryHitPeakIDNull();
    void SetQCLCSMaximumRecoveryANull();
    void SetQCLCSMaximumRecoveryBNull();
    void SetQCLCSMinimumRecoveryANull();
    void SetQCLCSMinimumRecoveryBNull();
    void SetQCMaximumDeviationNull();
    void SetQCMaximumPercentRSDNull();
    void SetQualifierRatioMethodNull();
    void SetQuantitateByHeightNull();
    void SetQuantitationMessageNull();
    void SetQValueMinimumNull();
    void SetReferenceMSPathNameNull();
    void SetReferenceWindowOverrideNull();
    void SetReferenceWindowPercentOrMinutesOverrideNull();
    void SetRelativeISTDMultiplierNull();
    void SetRelativeResponseFactorMaximumPercentDeviationNull();
    void SetRelativeRetentionTimeMaximumPercentDeviationNull();
    void SetRelativeStandardErrorNull();
    void SetRelativeStandardErrorMaximumNull();
    void SetResolutionCalculationTypeNull();
    void SetResolutionLimitNull();
    void SetResponseCheckMinimumNull();
    void SetResponseFactorMaximumPercentDeviationNull();
    void SetRetentionIndexNull();
    void SetRetentionTimeNull();
    void SetRetentionTimeDeltaUnitsNull();
    void SetRetentionTimeWindowNull();
    void SetRetentionTimeWindowCCNull();
    void SetRetentionTimeWindowUnitsNull();
    void SetRightRetentionTimeDeltaNull();
    void SetRxUnlabeledIsotopicDilutionNull();
    void SetRyLabeledIsotopicDilutionNull();
    void SetSampleAmountLimitHighNull();
    void SetSampleAmountLimitLowNull();
    void SetSampleMaximumPercentRSDNull();
    void SetScanTypeNull();
    void SetSelectedMZNull();
    void SetSignalInstanceNull();
    void SetSignalNameNull();
    void SetSignalRetentionTimeOffsetNull();
    void SetSignalToNoiseMultiplierNull();
    void SetSignalTypeNull();
    void SetSmoothingNull();
    void SetSmoothingFunctionWidthNull();
    void SetSmoothingGaussianWidthNull();
    void SetSpeciesNull();
    void SetSpectrumBaselineThresholdNull();
    void SetSpectrumExtractionOverrideNull();
    void SetSpectrumExtractionOverrideCollisionEnergyNull();
    void SetSpectrumScanInclusionNull();
    void SetSpectrumPeakHeightPercentThresholdNull();
    void SetSpectrumPercentSaturationThresholdNull();
    void SetSpectrumQuantifierQualifierOnlyNull();
    void SetSublistNull();
    void SetSurrogateConcentrationNull();
    void SetSurrogateConcentrationLimitHighNull();
    void SetSurrogateConcentrationLimitLowNull();
    void SetSurrogatePercentRecoveryMaximumNull();
    void SetSurrogatePercentRecoveryMinimumNull();
    void SetSymmetryCalculationTypeNull();
    void SetSymmetryLimitHighNull();
    void SetSymmetryLimitLowNull();
    void SetTargetCompoundIDStatusNull();
    void SetThresholdNumberOfPeaksNull();
    void SetTimeReferenceFlagNull();

    /// <summary>
    /// TimeSegment, like the other int columns, can only be cleared through this method; its
    /// setter's int type admits no null.
    /// </summary>
    void SetTimeSegmentNull();
    void SetTransitionNull();
    void SetTriggeredTransitionsNull();
    void SetUncertaintyRelativeOrAbsoluteNull();
    void SetUserAnnotationNull();
    void SetUserCustomCalculationNull();
    void SetUserCustomCalculationLimitHighNull();
    void SetUserCustomCalculationLimitLowNull();
    void SetUserDefinedNull();
    void SetUserDefined1Null();
    void SetUserDefined2Null();
    void SetUserDefined3Null();
    void SetUserDefined4Null();
    void SetUserDefined5Null();
    void SetUserDefined6Null();
    void SetUserDefined7Null();
    void SetUserDefined8Null();
    void SetUserDefined9Null();
    void SetUserDefinedTargetCompoundIDNull();
    void SetVerifiedIonTypeNull();
    void SetWavelengthExtractionRangeHighNull();
    void SetWavelengthExtractionRangeLowNull();
    void SetWavelengthReferenceRangeHighNull();
    /// <summary>
    /// This is the last SetXNull method. The members after it handle untyped column access and
    /// related-row navigation rather than individual columns.
    /// </summary>
    void SetWavelengthReferenceRangeLowNull();

    #endregion

    #region methods
    /// <summary>
    /// Gets or sets the value of the specified column.
    /// </summary>
    /// <param name="columnName">name of column</param>
    object this[string columnName] { get; set; }
    /// <summary>
    /// Gets the IQuantDataSet that this object belongs to.
    /// </summary>
    IQuantDataSet QuantDataSet { get; }

    /// <summary>
    ///  Gets the Parent BatchRow
    /// </summary>
    IBatchRow GetBatchRowParent();
    /// <summary>
    /// Gets the qualifier rows.
    /// </summary>
    /// <returns>array of qualifier rows</returns>
    ITargetQualifierRow[] GetQualifierRows();

    /// <summary>
    /// Gets the cal rows.
    /// </summary>
    /// <returns>The cal rows.</returns>
    ICalibrationRow[] GetCalRows();

    /// <summary>
    /// Allows the target compound to attach an external calibration
    /// </summary>
    void AddCalRow(ICalibrationRow calibrationRow);

    /// <summary>
    /// Allows the target compound to detach an external calibration
    /// </summary>
    void DeleteCalRow(ICalibrationRow calibrationRow);

    /// <summary>
    /// Gets the peak rows.
    /// </summary>
    /// <returns>The peak rows.</returns>
    IPeakRow[] GetPeakRows();

    /// <summary> 
    /// Returns the corresponding Peak Row for the Primary Peak ID.
    /// </summary>
    IPeakRow GetPrimaryPeakRow();

    /// <summary>
    /// Access to the compound name via the different rows 
    /// </summary>
    /// <returns>Compound name</returns>
    string GetCompoundName();

    #endregion
  }
}
