/*
 * Builds the schema of the target-compound table in the quantitation data set. A single method
 * creates 236 typed columns, one per pair of lines. It adds them to the table in a fixed order,
 * which sets each column's ordinal and the order of its elements in XML output. Once every column
 * is in the table, it declares a three-column primary key over BatchID, SampleID and CompoundID,
 * marks those three columns as required, and sets default values on twelve columns and display
 * captions on two. The key has to come after the columns are added, because a constraint can only
 * use columns that already belong to the table.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : System.Data.DataSet, IQuantDataSet
    {
		
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow>
        {            
            /// <summary>
            /// Fills an empty column collection with the table's full schema in one pass: first
            /// every column in order, then the key, then the required flags and defaults. It can
            /// run only once on a given table: a second call would fail at the first Columns.Add,
            /// because a column named BatchID would already exist and DataColumnCollection.Add
            /// throws DuplicateNameException for a repeated name. With the debugger attribute, a
            /// debugger running with Just My Code steps over the method instead of into it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // Every column here is built the same way: name, CLR type, a null expression and
                // MappingType.Element. The null expression makes the column store values rather
                // than compute them. MappingType.Element makes WriteXml write the value as a child
                // element such as <BatchID>3</BatchID>, not as an attribute. BatchID is added
                // first, so it is ordinal 0. Being a short column, it accepts values from -32768
                // to 32767, and an assignment outside that range fails conversion.
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                // Columns.Add attaches the column to this table and appends it to the end of the
                // collection, so the order of these calls fixes the ordinals. Moving one call
                // shifts the ordinal of every column after it. Any code that reads the row by
                // number, such as ItemArray positions, would then read a different column.
                base.Columns.Add(this.columnBatchID);
                // SampleID becomes ordinal 1 and is the second part of the composite key declared
                // below. Like BatchID, it is a 16-bit column, so sample numbers above 32767 can't
                // be stored.
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                // CompoundID becomes ordinal 2 and completes the key. The three values together,
                // not any one of them alone, identify a row. For example, (1, 1, 5) and (1, 2, 5)
                // can both exist, but a second (1, 1, 5) is rejected.
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                // AccuracyLimitMultiplierLOQ is the first floating-point column and one of the few
                // with a default, 1.0, assigned at the end of the method. A new row therefore
                // starts with 1.0 here, while most double columns start as DBNull.
                this.columnAccuracyLimitMultiplierLOQ = new global::System.Data.DataColumn("AccuracyLimitMultiplierLOQ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccuracyLimitMultiplierLOQ);
                // A double column with no default. In a new row it holds DBNull until a value is
                // assigned, so code reading it has to tell "not set" apart from 0.
                this.columnAccuracyMaximumPercentDeviation = new global::System.Data.DataColumn("AccuracyMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccuracyMaximumPercentDeviation);
                // A string column. String columns keep the default MaxLength of -1, so no length
                // limit is enforced. An empty string and DBNull are different stored values.
                this.columnAgilentID = new global::System.Data.DataColumn("AgilentID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgilentID);
                // AlternativePeakCriteria holds text. The related AlternativePeakID at the next
                // column is a short, so one stores a description and the other a 16-bit number.
                this.columnAlternativePeakCriteria = new global::System.Data.DataColumn("AlternativePeakCriteria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlternativePeakCriteria);
                // A 16-bit identifier column. Nothing in this method links it to any other column,
                // so the table doesn't check that the value matches an existing row.
                this.columnAlternativePeakID = new global::System.Data.DataColumn("AlternativePeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlternativePeakID);
                this.columnAreaCorrectionFactor = new global::System.Data.DataColumn("AreaCorrectionFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionFactor);
                // AreaCorrectionSelectedMZ and AreaCorrectionMZ are separate doubles. The schema
                // doesn't derive one from the other or check them against each other.
                this.columnAreaCorrectionSelectedMZ = new global::System.Data.DataColumn("AreaCorrectionSelectedMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionSelectedMZ);
                this.columnAreaCorrectionMZ = new global::System.Data.DataColumn("AreaCorrectionMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionMZ);
                // The average and RSD columns in this run (ordinals 11 to 13) are plain doubles
                // without defaults. They start as DBNull and hold whatever value is written to
                // them.
                this.columnAverageRelativeRetentionTime = new global::System.Data.DataColumn("AverageRelativeRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageRelativeRetentionTime);
                this.columnAverageResponseFactor = new global::System.Data.DataColumn("AverageResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageResponseFactor);
                this.columnAverageResponseFactorRSD = new global::System.Data.DataColumn("AverageResponseFactorRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAverageResponseFactorRSD);
                // BlankResponseOffset is a double with no default. A new row carries DBNull here
                // rather than an offset of zero.
                this.columnBlankResponseOffset = new global::System.Data.DataColumn("BlankResponseOffset", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBlankResponseOffset);
                // CalibrationRangeFilter is stored as free text. The schema places no restriction
                // on which strings are allowed.
                this.columnCalibrationRangeFilter = new global::System.Data.DataColumn("CalibrationRangeFilter", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationRangeFilter);
                // CalibrationReferenceCompoundID is a short, like CompoundID, but no relation or
                // foreign-key constraint is declared in this method. A value of 99 is stored even
                // if no row has CompoundID 99.
                this.columnCalibrationReferenceCompoundID = new global::System.Data.DataColumn("CalibrationReferenceCompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationReferenceCompoundID);
                this.columnCapacityFactorLimit = new global::System.Data.DataColumn("CapacityFactorLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacityFactorLimit);
                this.columnCASNumber = new global::System.Data.DataColumn("CASNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASNumber);
                // The CC and CCISTD ratio limits come in High/Low pairs of doubles. The schema
                // stores each one independently: a Low of 5 with a High of 2 is accepted as given,
                // because no column expression or constraint compares them.
                this.columnCCISTDResponseRatioLimitHigh = new global::System.Data.DataColumn("CCISTDResponseRatioLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCISTDResponseRatioLimitHigh);
                this.columnCCISTDResponseRatioLimitLow = new global::System.Data.DataColumn("CCISTDResponseRatioLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCISTDResponseRatioLimitLow);
                this.columnCCResponseRatioLimitHigh = new global::System.Data.DataColumn("CCResponseRatioLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCResponseRatioLimitHigh);
                this.columnCCResponseRatioLimitLow = new global::System.Data.DataColumn("CCResponseRatioLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCResponseRatioLimitLow);
                // Instrument-setting columns such as CellAcceleratorVoltage and CollisionEnergy
                // are doubles without defaults, so an unset value reads as DBNull.
                this.columnCellAcceleratorVoltage = new global::System.Data.DataColumn("CellAcceleratorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCellAcceleratorVoltage);
                this.columnCoelutionScoreLimit = new global::System.Data.DataColumn("CoelutionScoreLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCoelutionScoreLimit);
                this.columnCollisionEnergy = new global::System.Data.DataColumn("CollisionEnergy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergy);
                // CollisionEnergyDelta is kept apart from CollisionEnergy. Neither column is
                // computed from the other, because every column in this method has a null
                // expression.
                this.columnCollisionEnergyDelta = new global::System.Data.DataColumn("CollisionEnergyDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergyDelta);
                this.columnColumnVoidTime = new global::System.Data.DataColumn("ColumnVoidTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnVoidTime);
                // CompoundApproved is the first of seven bool columns. It is one of the five that
                // get a default of false below, so a new row starts false instead of DBNull.
                this.columnCompoundApproved = new global::System.Data.DataColumn("CompoundApproved", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundApproved);
                // CompoundGroup through ConcentrationUnits (ordinals 29 to 33) are text columns
                // without defaults. CompoundName is not part of the key, so two rows may share a
                // name as long as their BatchID, SampleID and CompoundID differ.
                this.columnCompoundGroup = new global::System.Data.DataColumn("CompoundGroup", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundGroup);
                this.columnCompoundMath = new global::System.Data.DataColumn("CompoundMath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundMath);
                this.columnCompoundName = new global::System.Data.DataColumn("CompoundName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundName);
                this.columnCompoundType = new global::System.Data.DataColumn("CompoundType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundType);
                this.columnConcentrationUnits = new global::System.Data.DataColumn("ConcentrationUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConcentrationUnits);
                // CurveFit and CurveFitFormula are text, while the fit limits and R values that
                // follow are doubles. Text and numeric settings for the same topic sit side by
                // side in the row.
                this.columnCurveFit = new global::System.Data.DataColumn("CurveFit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFit);
                this.columnCurveFitFormula = new global::System.Data.DataColumn("CurveFitFormula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitFormula);
                // The curve-fit limits are independent doubles. The table doesn't check a fitted R
                // or R2 value against its minimum; any comparison has to happen wherever the
                // values are read.
                this.columnCurveFitLimitHigh = new global::System.Data.DataColumn("CurveFitLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitLimitHigh);
                this.columnCurveFitLimitLow = new global::System.Data.DataColumn("CurveFitLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitLimitLow);
                this.columnCurveFitMinimumR = new global::System.Data.DataColumn("CurveFitMinimumR", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitMinimumR);
                this.columnCurveFitMinimumR2 = new global::System.Data.DataColumn("CurveFitMinimumR2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitMinimumR2);
                // CurveFitOrigin, CurveFitStatus and CurveFitWeight are strings, so any text fits.
                // The table doesn't limit them to a fixed set of words.
                this.columnCurveFitOrigin = new global::System.Data.DataColumn("CurveFitOrigin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitOrigin);
                this.columnCurveFitR = new global::System.Data.DataColumn("CurveFitR", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitR);
                this.columnCurveFitR2 = new global::System.Data.DataColumn("CurveFitR2", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitR2);
                this.columnCurveFitStatus = new global::System.Data.DataColumn("CurveFitStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitStatus);
                this.columnCurveFitWeight = new global::System.Data.DataColumn("CurveFitWeight", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurveFitWeight);
                // DilutionHighestConcentration is a double and DilutionPattern is a string.
                // Nothing in the schema ties the two together.
                this.columnDilutionHighestConcentration = new global::System.Data.DataColumn("DilutionHighestConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDilutionHighestConcentration);
                this.columnDilutionPattern = new global::System.Data.DataColumn("DilutionPattern", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDilutionPattern);
                // DynamicTargetCompoundID and DynamicTargetRank (ordinals 47 and 48) are both
                // 16-bit columns, limited to -32768 through 32767.
                this.columnDynamicTargetCompoundID = new global::System.Data.DataColumn("DynamicTargetCompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDynamicTargetCompoundID);
                this.columnDynamicTargetRank = new global::System.Data.DataColumn("DynamicTargetRank", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDynamicTargetRank);
                // ExpectedConcentration is a double with no default. A new row reports DBNull, not
                // 0, until a value is set.
                this.columnExpectedConcentration = new global::System.Data.DataColumn("ExpectedConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpectedConcentration);
                // FragmentorVoltage and FragmentorVoltageDelta are two separate doubles, in the
                // same way as the collision energy pair above.
                this.columnFragmentorVoltage = new global::System.Data.DataColumn("FragmentorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltage);
                this.columnFragmentorVoltageDelta = new global::System.Data.DataColumn("FragmentorVoltageDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltageDelta);
                // The full-width-half-maximum limits are a High/Low pair of doubles stored without
                // any cross-check.
                this.columnFullWidthHalfMaximumLimitHigh = new global::System.Data.DataColumn("FullWidthHalfMaximumLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximumLimitHigh);
                this.columnFullWidthHalfMaximumLimitLow = new global::System.Data.DataColumn("FullWidthHalfMaximumLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximumLimitLow);
                // This multiplier column is a short, not a double. It holds whole numbers only,
                // unlike the other multiplier columns in the table, which are doubles.
                this.columnFullWidthHalfMaximumNoiseRangeMultiplier = new global::System.Data.DataColumn("FullWidthHalfMaximumNoiseRangeMultiplier", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximumNoiseRangeMultiplier);
                // The four Graphic columns (ordinals 55 to 58) are plain strings with no default.
                // The schema gives their content no structure.
                this.columnGraphicPeakChromatogram = new global::System.Data.DataColumn("GraphicPeakChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakChromatogram);
                this.columnGraphicPeakQualifiers = new global::System.Data.DataColumn("GraphicPeakQualifiers", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakQualifiers);
                this.columnGraphicPeakSpectrum = new global::System.Data.DataColumn("GraphicPeakSpectrum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakSpectrum);
                this.columnGraphicTargetCompoundCalibration = new global::System.Data.DataColumn("GraphicTargetCompoundCalibration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicTargetCompoundCalibration);
                // ID is a short at ordinal 59. It is not part of the primary key and has no unique
                // constraint, so several rows may hold the same ID value.
                this.columnID = new global::System.Data.DataColumn("ID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                // IntegrationParameters is text. The bool IntegrationParametersModified that
                // follows is a separate column with its own default of false; the schema doesn't
                // keep it in step with changes to this text.
                this.columnIntegrationParameters = new global::System.Data.DataColumn("IntegrationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParameters);
                this.columnIntegrationParametersModified = new global::System.Data.DataColumn("IntegrationParametersModified", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParametersModified);
                // Integrator, IonPolarity and IonSource are free-text columns. The table doesn't
                // restrict them to a fixed set of values.
                this.columnIntegrator = new global::System.Data.DataColumn("Integrator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrator);
                this.columnIonPolarity = new global::System.Data.DataColumn("IonPolarity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIonPolarity);
                this.columnIonSource = new global::System.Data.DataColumn("IonSource", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIonSource);
                // ISTDCompoundID is a 16-bit number with no declared link to CompoundID, so the
                // table doesn't check whether the referenced compound exists.
                this.columnISTDCompoundID = new global::System.Data.DataColumn("ISTDCompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDCompoundID);
                this.columnISTDConcentration = new global::System.Data.DataColumn("ISTDConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConcentration);
                // ISTDFlag is a bool with a default of false, set below, so a new row is treated
                // as false until it is changed.
                this.columnISTDFlag = new global::System.Data.DataColumn("ISTDFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDFlag);
                // The ISTD response limits and percent deviations (ordinals 68 to 71) are doubles
                // without defaults or cross-checks between the High and Low, or Maximum and
                // Minimum, columns.
                this.columnISTDResponseLimitHigh = new global::System.Data.DataColumn("ISTDResponseLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseLimitHigh);
                this.columnISTDResponseLimitLow = new global::System.Data.DataColumn("ISTDResponseLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseLimitLow);
                this.columnISTDResponseMaximumPercentDeviation = new global::System.Data.DataColumn("ISTDResponseMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseMaximumPercentDeviation);
                this.columnISTDResponseMinimumPercentDeviation = new global::System.Data.DataColumn("ISTDResponseMinimumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseMinimumPercentDeviation);
                // KEGGID is stored as text, so leading zeros or letters in an identifier are kept
                // as written.
                this.columnKEGGID = new global::System.Data.DataColumn("KEGGID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKEGGID);
                // LeftRetentionTimeDelta gets a default of 0.5 below. The matching
                // RightRetentionTimeDelta gets the same 0.5, so a new row starts with equal left
                // and right deltas.
                this.columnLeftRetentionTimeDelta = new global::System.Data.DataColumn("LeftRetentionTimeDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLeftRetentionTimeDelta);
                // The library match and retention columns are doubles with no defaults.
                // LibraryMatchScore and LibraryMatchScoreMinimum are stored independently.
                this.columnLibraryMatchScore = new global::System.Data.DataColumn("LibraryMatchScore", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLibraryMatchScore);
                this.columnLibraryMatchScoreMinimum = new global::System.Data.DataColumn("LibraryMatchScoreMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLibraryMatchScoreMinimum);
                this.columnLibraryRetentionIndex = new global::System.Data.DataColumn("LibraryRetentionIndex", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLibraryRetentionIndex);
                this.columnLibraryRetentionTime = new global::System.Data.DataColumn("LibraryRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLibraryRetentionTime);
                // LimitOfDetection, LimitOfQuantitation and the linear-range bounds are doubles.
                // The schema doesn't require the minimum to be below the maximum.
                this.columnLimitOfDetection = new global::System.Data.DataColumn("LimitOfDetection", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLimitOfDetection);
                this.columnLimitOfQuantitation = new global::System.Data.DataColumn("LimitOfQuantitation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLimitOfQuantitation);
                this.columnLinearResponseRangeMax = new global::System.Data.DataColumn("LinearResponseRangeMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinearResponseRangeMax);
                this.columnLinearResponseRangeMin = new global::System.Data.DataColumn("LinearResponseRangeMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinearResponseRangeMin);
                // MassAccuracyLimit and MassMatchScoreMinimum are doubles with no defaults.
                this.columnMassAccuracyLimit = new global::System.Data.DataColumn("MassAccuracyLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracyLimit);
                this.columnMassMatchScoreMinimum = new global::System.Data.DataColumn("MassMatchScoreMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassMatchScoreMinimum);
                // The Matrix A and Matrix B concentration limits are four independent doubles,
                // grouped by name only.
                this.columnMatrixAConcentrationLimitHigh = new global::System.Data.DataColumn("MatrixAConcentrationLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixAConcentrationLimitHigh);
                this.columnMatrixAConcentrationLimitLow = new global::System.Data.DataColumn("MatrixAConcentrationLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixAConcentrationLimitLow);
                this.columnMatrixBConcentrationLimitHigh = new global::System.Data.DataColumn("MatrixBConcentrationLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixBConcentrationLimitHigh);
                this.columnMatrixBConcentrationLimitLow = new global::System.Data.DataColumn("MatrixBConcentrationLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixBConcentrationLimitLow);
                // The matrix spike columns for the A and B variants are doubles. The B columns are
                // added interleaved with the unsuffixed ones, so their ordinals are not
                // contiguous: for example, MatrixSpikeBMaximumPercentDeviation sits at ordinal 93,
                // between two unsuffixed columns.
                this.columnMatrixSpikeBConcentration = new global::System.Data.DataColumn("MatrixSpikeBConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeBConcentration);
                this.columnMatrixSpikeBPercentRecoveryMaximum = new global::System.Data.DataColumn("MatrixSpikeBPercentRecoveryMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeBPercentRecoveryMaximum);
                this.columnMatrixSpikeBPercentRecoveryMinimum = new global::System.Data.DataColumn("MatrixSpikeBPercentRecoveryMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeBPercentRecoveryMinimum);
                this.columnMatrixSpikeConcentration = new global::System.Data.DataColumn("MatrixSpikeConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeConcentration);
                this.columnMatrixSpikeMaximumPercentDeviation = new global::System.Data.DataColumn("MatrixSpikeMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeMaximumPercentDeviation);
                this.columnMatrixSpikeBMaximumPercentDeviation = new global::System.Data.DataColumn("MatrixSpikeBMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikeBMaximumPercentDeviation);
                this.columnMatrixSpikePercentRecoveryMaximum = new global::System.Data.DataColumn("MatrixSpikePercentRecoveryMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentRecoveryMaximum);
                this.columnMatrixSpikePercentRecoveryMinimum = new global::System.Data.DataColumn("MatrixSpikePercentRecoveryMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentRecoveryMinimum);
                // MatrixTypeOverride is a string. An unset override is DBNull, which is a
                // different stored value from an empty string.
                this.columnMatrixTypeOverride = new global::System.Data.DataColumn("MatrixTypeOverride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixTypeOverride);
                // The maximum and minimum threshold columns in this run are doubles, except
                // MaximumNumberOfHits, which is an int.
                this.columnMaximumAverageResponseFactorRSD = new global::System.Data.DataColumn("MaximumAverageResponseFactorRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumAverageResponseFactorRSD);
                this.columnMaximumBlankConcentration = new global::System.Data.DataColumn("MaximumBlankConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumBlankConcentration);
                this.columnMaximumBlankResponse = new global::System.Data.DataColumn("MaximumBlankResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumBlankResponse);
                this.columnMaximumCCResponseFactorDeviation = new global::System.Data.DataColumn("MaximumCCResponseFactorDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumCCResponseFactorDeviation);
                // MaximumNumberOfHits is one of eight int columns and gets a default of 9 below.
                // The default is written as the int literal 9, which matches the column's Int32
                // type.
                this.columnMaximumNumberOfHits = new global::System.Data.DataColumn("MaximumNumberOfHits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumNumberOfHits);
                this.columnMaximumPercentResidual = new global::System.Data.DataColumn("MaximumPercentResidual", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumPercentResidual);
                // MethodDetectionLimit and MinimumAssignedNoise are doubles with no defaults.
                this.columnMethodDetectionLimit = new global::System.Data.DataColumn("MethodDetectionLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMethodDetectionLimit);
                this.columnMinimumAssignedNoise = new global::System.Data.DataColumn("MinimumAssignedNoise", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumAssignedNoise);
                this.columnMinimumAverageResponseFactor = new global::System.Data.DataColumn("MinimumAverageResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumAverageResponseFactor);
                this.columnMinimumCCRelativeResponseFactor = new global::System.Data.DataColumn("MinimumCCRelativeResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumCCRelativeResponseFactor);
                this.columnMinimumPercentPurity = new global::System.Data.DataColumn("MinimumPercentPurity", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumPercentPurity);
                this.columnMinimumSignalToNoiseRatio = new global::System.Data.DataColumn("MinimumSignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumSignalToNoiseRatio);
                // MolecularFormula is text, and Multiplier, the next column, is a double with no
                // default. An unset Multiplier reads as DBNull, not 1.
                this.columnMolecularFormula = new global::System.Data.DataColumn("MolecularFormula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMolecularFormula);
                this.columnMultiplier = new global::System.Data.DataColumn("Multiplier", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMultiplier);
                // MZ is ordinal 111. It is a double that also receives a display caption and a
                // default of 0 at the end of the method.
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                // MZAdditional is a string rather than a double. Any list of extra values is kept
                // as text and parsed elsewhere, if at all.
                this.columnMZAdditional = new global::System.Data.DataColumn("MZAdditional", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZAdditional);
                // The two extraction-window filter columns get defaults of 0.3 (Left) and 0.7
                // (Right) below, so a new row starts with unequal left and right values.
                this.columnMZExtractionWindowFilterLeft = new global::System.Data.DataColumn("MZExtractionWindowFilterLeft", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterLeft);
                this.columnMZExtractionWindowFilterRight = new global::System.Data.DataColumn("MZExtractionWindowFilterRight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterRight);
                // MZExtractionWindowUnits is text. The window values themselves are doubles, and
                // the schema doesn't tie a unit to them.
                this.columnMZExtractionWindowUnits = new global::System.Data.DataColumn("MZExtractionWindowUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowUnits);
                // MZScanRangeHigh and MZScanRangeLow are a pair of doubles stored without any
                // check that Low is at most High.
                this.columnMZScanRangeHigh = new global::System.Data.DataColumn("MZScanRangeHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZScanRangeHigh);
                this.columnMZScanRangeLow = new global::System.Data.DataColumn("MZScanRangeLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZScanRangeLow);
                // NeutralLossGain is a double with no default.
                this.columnNeutralLossGain = new global::System.Data.DataColumn("NeutralLossGain", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNeutralLossGain);
                // The noise settings mix text (algorithm type, reference, regions) and doubles
                // (raw-signal noise, standard-deviation multiplier). All of them start as DBNull.
                this.columnNoiseAlgorithmType = new global::System.Data.DataColumn("NoiseAlgorithmType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseAlgorithmType);
                this.columnNoiseOfRawSignal = new global::System.Data.DataColumn("NoiseOfRawSignal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseOfRawSignal);
                this.columnNoiseReference = new global::System.Data.DataColumn("NoiseReference", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseReference);
                this.columnNoiseRegions = new global::System.Data.DataColumn("NoiseRegions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseRegions);
                this.columnNoiseStandardDeviationMultiplier = new global::System.Data.DataColumn("NoiseStandardDeviationMultiplier", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseStandardDeviationMultiplier);
                // The non-reference window override is split into a double value and a string
                // column that qualifies it.
                this.columnNonReferenceWindowOverride = new global::System.Data.DataColumn("NonReferenceWindowOverride", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonReferenceWindowOverride);
                this.columnNonReferenceWindowPercentOrMinutesOverride = new global::System.Data.DataColumn("NonReferenceWindowPercentOrMinutesOverride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonReferenceWindowPercentOrMinutesOverride);
                // NumberOfVerifiedIonsLimit is a 16-bit whole-number column.
                this.columnNumberOfVerifiedIonsLimit = new global::System.Data.DataColumn("NumberOfVerifiedIonsLimit", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfVerifiedIonsLimit);
                // The Outlier columns from here to OutlierResponseFactor (ordinals 127 to 141) are
                // all strings with no defaults. The table stores whatever text is assigned and
                // doesn't check it against the numeric limits.
                this.columnOutlierAlternativePeak = new global::System.Data.DataColumn("OutlierAlternativePeak", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAlternativePeak);
                this.columnOutlierAverageResponseFactor = new global::System.Data.DataColumn("OutlierAverageResponseFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAverageResponseFactor);
                this.columnOutlierAverageResponseFactorRSD = new global::System.Data.DataColumn("OutlierAverageResponseFactorRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAverageResponseFactorRSD);
                this.columnOutlierBlankResponseOutsideLimit = new global::System.Data.DataColumn("OutlierBlankResponseOutsideLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBlankResponseOutsideLimit);
                this.columnOutlierCCAverageResponseFactor = new global::System.Data.DataColumn("OutlierCCAverageResponseFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCAverageResponseFactor);
                this.columnOutlierCCRelativeResponseFactor = new global::System.Data.DataColumn("OutlierCCRelativeResponseFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCRelativeResponseFactor);
                this.columnOutlierCurveFitR = new global::System.Data.DataColumn("OutlierCurveFitR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCurveFitR);
                this.columnOutlierCustomCalculation = new global::System.Data.DataColumn("OutlierCustomCalculation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCustomCalculation);
                this.columnOutlierMethodDetectionLimit = new global::System.Data.DataColumn("OutlierMethodDetectionLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMethodDetectionLimit);
                this.columnOutlierMinimumCurveFitR2 = new global::System.Data.DataColumn("OutlierMinimumCurveFitR2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMinimumCurveFitR2);
                this.columnOutlierPeakNotFound = new global::System.Data.DataColumn("OutlierPeakNotFound", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierPeakNotFound);
                this.columnOutlierRelativeResponseFactor = new global::System.Data.DataColumn("OutlierRelativeResponseFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRelativeResponseFactor);
                this.columnOutlierRelativeStandardError = new global::System.Data.DataColumn("OutlierRelativeStandardError", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRelativeStandardError);
                this.columnOutlierResponseCheckBelowLimit = new global::System.Data.DataColumn("OutlierResponseCheckBelowLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierResponseCheckBelowLimit);
                this.columnOutlierResponseFactor = new global::System.Data.DataColumn("OutlierResponseFactor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierResponseFactor);
                // PeakFilterThreshold is text, while PeakFilterThresholdValue is the matching
                // double. Both must be set to describe a threshold fully.
                this.columnPeakFilterThreshold = new global::System.Data.DataColumn("PeakFilterThreshold", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThreshold);
                this.columnPeakFilterThresholdValue = new global::System.Data.DataColumn("PeakFilterThresholdValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThresholdValue);
                // PeakSelectionCriterion and PlatesCalculationType are free text.
                this.columnPeakSelectionCriterion = new global::System.Data.DataColumn("PeakSelectionCriterion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakSelectionCriterion);
                this.columnPlatesCalculationType = new global::System.Data.DataColumn("PlatesCalculationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlatesCalculationType);
                // PlatesLimit is an int column with no default, so a new row holds DBNull rather
                // than 0.
                this.columnPlatesLimit = new global::System.Data.DataColumn("PlatesLimit", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlatesLimit);
                // PrimaryHitPeakID is a short and is not constrained to match any other column.
                this.columnPrimaryHitPeakID = new global::System.Data.DataColumn("PrimaryHitPeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrimaryHitPeakID);
                // The QC LCS recovery columns are four doubles in A and B variants, each stored on
                // its own.
                this.columnQCLCSMaximumRecoveryA = new global::System.Data.DataColumn("QCLCSMaximumRecoveryA", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCLCSMaximumRecoveryA);
                this.columnQCLCSMaximumRecoveryB = new global::System.Data.DataColumn("QCLCSMaximumRecoveryB", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCLCSMaximumRecoveryB);
                this.columnQCLCSMinimumRecoveryA = new global::System.Data.DataColumn("QCLCSMinimumRecoveryA", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCLCSMinimumRecoveryA);
                this.columnQCLCSMinimumRecoveryB = new global::System.Data.DataColumn("QCLCSMinimumRecoveryB", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCLCSMinimumRecoveryB);
                // QCMaximumDeviation and QCMaximumPercentRSD are doubles with no defaults.
                this.columnQCMaximumDeviation = new global::System.Data.DataColumn("QCMaximumDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMaximumDeviation);
                this.columnQCMaximumPercentRSD = new global::System.Data.DataColumn("QCMaximumPercentRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQCMaximumPercentRSD);
                // QualifierRatioMethod is an int, so it stores a number, not text.
                this.columnQualifierRatioMethod = new global::System.Data.DataColumn("QualifierRatioMethod", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRatioMethod);
                // QuantitateByHeight is a bool with a default of false, set below.
                this.columnQuantitateByHeight = new global::System.Data.DataColumn("QuantitateByHeight", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitateByHeight);
                // QuantitationMessage is a free-text column.
                this.columnQuantitationMessage = new global::System.Data.DataColumn("QuantitationMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitationMessage);
                // QValueMinimum is an int column, unlike most threshold columns, which are
                // doubles.
                this.columnQValueMinimum = new global::System.Data.DataColumn("QValueMinimum", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueMinimum);
                // ReferenceMSPathName is stored as text, with no length limit.
                this.columnReferenceMSPathName = new global::System.Data.DataColumn("ReferenceMSPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceMSPathName);
                // The reference window override uses the same split as the non-reference one: a
                // double value plus a qualifying string.
                this.columnReferenceWindowOverride = new global::System.Data.DataColumn("ReferenceWindowOverride", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceWindowOverride);
                this.columnReferenceWindowPercentOrMinutesOverride = new global::System.Data.DataColumn("ReferenceWindowPercentOrMinutesOverride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceWindowPercentOrMinutesOverride);
                // The relative ISTD multiplier and the relative deviation and error columns in
                // this run are doubles with no defaults.
                this.columnRelativeISTDMultiplier = new global::System.Data.DataColumn("RelativeISTDMultiplier", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeISTDMultiplier);
                this.columnRelativeResponseFactorMaximumPercentDeviation = new global::System.Data.DataColumn("RelativeResponseFactorMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeResponseFactorMaximumPercentDeviation);
                this.columnRelativeRetentionTimeMaximumPercentDeviation = new global::System.Data.DataColumn("RelativeRetentionTimeMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeRetentionTimeMaximumPercentDeviation);
                this.columnRelativeStandardError = new global::System.Data.DataColumn("RelativeStandardError", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeStandardError);
                this.columnRelativeStandardErrorMaximum = new global::System.Data.DataColumn("RelativeStandardErrorMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeStandardErrorMaximum);
                // ResolutionCalculationType is text, and ResolutionLimit is a double.
                this.columnResolutionCalculationType = new global::System.Data.DataColumn("ResolutionCalculationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionCalculationType);
                this.columnResolutionLimit = new global::System.Data.DataColumn("ResolutionLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolutionLimit);
                // ResponseCheckMinimum and ResponseFactorMaximumPercentDeviation are doubles with
                // no defaults.
                this.columnResponseCheckMinimum = new global::System.Data.DataColumn("ResponseCheckMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseCheckMinimum);
                this.columnResponseFactorMaximumPercentDeviation = new global::System.Data.DataColumn("ResponseFactorMaximumPercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseFactorMaximumPercentDeviation);
                // RetentionIndex and RetentionTime are doubles. A new row holds DBNull in both
                // until values are written.
                this.columnRetentionIndex = new global::System.Data.DataColumn("RetentionIndex", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionIndex);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                // The retention-time units columns are text, and the window values, including the
                // separate RetentionTimeWindowCC, are doubles.
                this.columnRetentionTimeDeltaUnits = new global::System.Data.DataColumn("RetentionTimeDeltaUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDeltaUnits);
                this.columnRetentionTimeWindow = new global::System.Data.DataColumn("RetentionTimeWindow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeWindow);
                this.columnRetentionTimeWindowCC = new global::System.Data.DataColumn("RetentionTimeWindowCC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeWindowCC);
                this.columnRetentionTimeWindowUnits = new global::System.Data.DataColumn("RetentionTimeWindowUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeWindowUnits);
                // RightRetentionTimeDelta gets a default of 0.5, matching LeftRetentionTimeDelta.
                this.columnRightRetentionTimeDelta = new global::System.Data.DataColumn("RightRetentionTimeDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRightRetentionTimeDelta);
                // The two isotopic dilution columns are independent doubles.
                this.columnRxUnlabeledIsotopicDilution = new global::System.Data.DataColumn("RxUnlabeledIsotopicDilution", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRxUnlabeledIsotopicDilution);
                this.columnRyLabeledIsotopicDilution = new global::System.Data.DataColumn("RyLabeledIsotopicDilution", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRyLabeledIsotopicDilution);
                // SampleAmountLimitHigh and SampleAmountLimitLow form a pair stored without
                // cross-checking.
                this.columnSampleAmountLimitHigh = new global::System.Data.DataColumn("SampleAmountLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleAmountLimitHigh);
                this.columnSampleAmountLimitLow = new global::System.Data.DataColumn("SampleAmountLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleAmountLimitLow);
                // SampleMaximumPercentRSD is a double, and ScanType is text.
                this.columnSampleMaximumPercentRSD = new global::System.Data.DataColumn("SampleMaximumPercentRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleMaximumPercentRSD);
                this.columnScanType = new global::System.Data.DataColumn("ScanType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScanType);
                // SelectedMZ is a double with a caption but no default, so it starts as DBNull
                // even though MZ starts at 0.
                this.columnSelectedMZ = new global::System.Data.DataColumn("SelectedMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedMZ);
                // SignalInstance is an int, while SignalName and SignalType are strings.
                // SignalRetentionTimeOffset and SignalToNoiseMultiplier are doubles.
                this.columnSignalInstance = new global::System.Data.DataColumn("SignalInstance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalInstance);
                this.columnSignalName = new global::System.Data.DataColumn("SignalName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalName);
                this.columnSignalRetentionTimeOffset = new global::System.Data.DataColumn("SignalRetentionTimeOffset", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalRetentionTimeOffset);
                this.columnSignalToNoiseMultiplier = new global::System.Data.DataColumn("SignalToNoiseMultiplier", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseMultiplier);
                this.columnSignalType = new global::System.Data.DataColumn("SignalType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalType);
                // Smoothing is text. SmoothingFunctionWidth is an int, while
                // SmoothingGaussianWidth is a double, so the two widths accept different kinds of
                // values.
                this.columnSmoothing = new global::System.Data.DataColumn("Smoothing", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmoothing);
                this.columnSmoothingFunctionWidth = new global::System.Data.DataColumn("SmoothingFunctionWidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmoothingFunctionWidth);
                this.columnSmoothingGaussianWidth = new global::System.Data.DataColumn("SmoothingGaussianWidth", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSmoothingGaussianWidth);
                // Species is a free-text column.
                this.columnSpecies = new global::System.Data.DataColumn("Species", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecies);
                // The spectrum threshold columns are doubles, and the extraction override and scan
                // inclusion settings are text.
                this.columnSpectrumBaselineThreshold = new global::System.Data.DataColumn("SpectrumBaselineThreshold", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumBaselineThreshold);
                this.columnSpectrumExtractionOverride = new global::System.Data.DataColumn("SpectrumExtractionOverride", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumExtractionOverride);
                // SpectrumExtractionOverrideCollisionEnergy is a double, separate from the
                // CollisionEnergy column near the start of the table.
                this.columnSpectrumExtractionOverrideCollisionEnergy = new global::System.Data.DataColumn("SpectrumExtractionOverrideCollisionEnergy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumExtractionOverrideCollisionEnergy);
                this.columnSpectrumScanInclusion = new global::System.Data.DataColumn("SpectrumScanInclusion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumScanInclusion);
                this.columnSpectrumPeakHeightPercentThreshold = new global::System.Data.DataColumn("SpectrumPeakHeightPercentThreshold", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumPeakHeightPercentThreshold);
                this.columnSpectrumPercentSaturationThreshold = new global::System.Data.DataColumn("SpectrumPercentSaturationThreshold", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumPercentSaturationThreshold);
                // SpectrumQuantifierQualifierOnly is a bool with a default of false.
                this.columnSpectrumQuantifierQualifierOnly = new global::System.Data.DataColumn("SpectrumQuantifierQualifierOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpectrumQuantifierQualifierOnly);
                // Sublist is a bool with no default. In a new row it is DBNull rather than false,
                // so it can hold three states: true, false or unset.
                this.columnSublist = new global::System.Data.DataColumn("Sublist", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSublist);
                // The surrogate columns are concentration and recovery doubles stored without
                // defaults or range checks.
                this.columnSurrogateConcentration = new global::System.Data.DataColumn("SurrogateConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogateConcentration);
                this.columnSurrogateConcentrationLimitHigh = new global::System.Data.DataColumn("SurrogateConcentrationLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogateConcentrationLimitHigh);
                this.columnSurrogateConcentrationLimitLow = new global::System.Data.DataColumn("SurrogateConcentrationLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogateConcentrationLimitLow);
                this.columnSurrogatePercentRecoveryMaximum = new global::System.Data.DataColumn("SurrogatePercentRecoveryMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogatePercentRecoveryMaximum);
                this.columnSurrogatePercentRecoveryMinimum = new global::System.Data.DataColumn("SurrogatePercentRecoveryMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogatePercentRecoveryMinimum);
                // SymmetryCalculationType is text, followed by a High/Low pair of doubles.
                this.columnSymmetryCalculationType = new global::System.Data.DataColumn("SymmetryCalculationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetryCalculationType);
                this.columnSymmetryLimitHigh = new global::System.Data.DataColumn("SymmetryLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetryLimitHigh);
                this.columnSymmetryLimitLow = new global::System.Data.DataColumn("SymmetryLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetryLimitLow);
                // TargetCompoundIDStatus is a string, and ThresholdNumberOfPeaks is an int.
                this.columnTargetCompoundIDStatus = new global::System.Data.DataColumn("TargetCompoundIDStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetCompoundIDStatus);
                this.columnThresholdNumberOfPeaks = new global::System.Data.DataColumn("ThresholdNumberOfPeaks", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnThresholdNumberOfPeaks);
                // TimeReferenceFlag is the second bool with no default. Like Sublist, it reads as
                // DBNull in a new row.
                this.columnTimeReferenceFlag = new global::System.Data.DataColumn("TimeReferenceFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeReferenceFlag);
                // TimeSegment is an int column.
                this.columnTimeSegment = new global::System.Data.DataColumn("TimeSegment", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeSegment);
                // Transition and TriggeredTransitions are text, so lists are stored as single
                // strings.
                this.columnTransition = new global::System.Data.DataColumn("Transition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransition);
                this.columnTriggeredTransitions = new global::System.Data.DataColumn("TriggeredTransitions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTriggeredTransitions);
                // UncertaintyRelativeOrAbsolute and UserAnnotation are free text.
                this.columnUncertaintyRelativeOrAbsolute = new global::System.Data.DataColumn("UncertaintyRelativeOrAbsolute", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUncertaintyRelativeOrAbsolute);
                this.columnUserAnnotation = new global::System.Data.DataColumn("UserAnnotation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserAnnotation);
                // UserCustomCalculation and its High and Low limits are doubles. The table stores
                // the value without comparing it to the limits.
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.columnUserCustomCalculationLimitHigh = new global::System.Data.DataColumn("UserCustomCalculationLimitHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculationLimitHigh);
                this.columnUserCustomCalculationLimitLow = new global::System.Data.DataColumn("UserCustomCalculationLimitLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculationLimitLow);
                // UserDefined through UserDefined9 are ten string columns at ordinals 220 to 229.
                // The plain UserDefined column comes first and has no number suffix.
                this.columnUserDefined = new global::System.Data.DataColumn("UserDefined", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined);
                this.columnUserDefined1 = new global::System.Data.DataColumn("UserDefined1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined1);
                this.columnUserDefined2 = new global::System.Data.DataColumn("UserDefined2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined2);
                this.columnUserDefined3 = new global::System.Data.DataColumn("UserDefined3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined3);
                this.columnUserDefined4 = new global::System.Data.DataColumn("UserDefined4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined4);
                this.columnUserDefined5 = new global::System.Data.DataColumn("UserDefined5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined5);
                this.columnUserDefined6 = new global::System.Data.DataColumn("UserDefined6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined6);
                this.columnUserDefined7 = new global::System.Data.DataColumn("UserDefined7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined7);
                this.columnUserDefined8 = new global::System.Data.DataColumn("UserDefined8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined8);
                this.columnUserDefined9 = new global::System.Data.DataColumn("UserDefined9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined9);
                // UserDefinedTargetCompoundID is a short, limited like the other 16-bit
                // identifiers.
                this.columnUserDefinedTargetCompoundID = new global::System.Data.DataColumn("UserDefinedTargetCompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefinedTargetCompoundID);
                // VerifiedIonType is a string column.
                this.columnVerifiedIonType = new global::System.Data.DataColumn("VerifiedIonType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVerifiedIonType);
                // The wavelength extraction and reference ranges are four doubles. The last one
                // added, WavelengthReferenceRangeLow, ends up at ordinal 235.
                this.columnWavelengthExtractionRangeHigh = new global::System.Data.DataColumn("WavelengthExtractionRangeHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWavelengthExtractionRangeHigh);
                this.columnWavelengthExtractionRangeLow = new global::System.Data.DataColumn("WavelengthExtractionRangeLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWavelengthExtractionRangeLow);
                this.columnWavelengthReferenceRangeHigh = new global::System.Data.DataColumn("WavelengthReferenceRangeHigh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWavelengthReferenceRangeHigh);
                this.columnWavelengthReferenceRangeLow = new global::System.Data.DataColumn("WavelengthReferenceRangeLow", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWavelengthReferenceRangeLow);
                // Declares the key after all 236 columns exist, because a UniqueConstraint can
                // only be added over columns in this table. The true argument makes it the primary
                // key, so Rows.Find with three short values, such as new object[] { (short)1,
                // (short)2, (short)7 }, looks up a row. While the data set's EnforceConstraints is
                // true, adding a duplicate key raises ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetCompoundKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID}, true));
                // The key columns are made explicitly non-nullable. A row with a DBNull BatchID,
                // SampleID or CompoundID is rejected when it is added.
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                // Defaults are applied when a row is created, for example by NewRow. Changing a
                // DefaultValue later doesn't alter rows that already exist. Each boxed literal
                // matches its column's type: 1D for the double column.
                this.columnAccuracyLimitMultiplierLOQ.DefaultValue = ((object)(1D));
                // The bool defaults make CompoundApproved, IntegrationParametersModified,
                // ISTDFlag, QuantitateByHeight and SpectrumQuantifierQualifierOnly start as false.
                // Sublist and TimeReferenceFlag get no default and start as DBNull.
                this.columnCompoundApproved.DefaultValue = ((object)(false));
                this.columnIntegrationParametersModified.DefaultValue = ((object)(false));
                this.columnISTDFlag.DefaultValue = ((object)(false));
                // LeftRetentionTimeDelta and RightRetentionTimeDelta both default to 0.5, so a
                // fresh row has equal deltas on each side.
                this.columnLeftRetentionTimeDelta.DefaultValue = ((object)(0.5D));
                // The default of 9 is boxed as an int to match the Int32 column type. Only values
                // convertible to the column type are accepted as defaults.
                this.columnMaximumNumberOfHits.DefaultValue = ((object)(9));
                // The caption is only a display label. The column is still looked up and written
                // to XML under the name MZ, while grids bound to the table may show "m/z" as the
                // header.
                this.columnMZ.Caption = "m/z";
                // With a default of 0, a new row has a numeric MZ value at once, unlike
                // SelectedMZ, which stays DBNull until it is set.
                this.columnMZ.DefaultValue = ((object)(0D));
                // The two filter defaults differ, 0.3 on the left and 0.7 on the right. A new row
                // therefore has different left and right values unless they are changed.
                this.columnMZExtractionWindowFilterLeft.DefaultValue = ((object)(0.3D));
                this.columnMZExtractionWindowFilterRight.DefaultValue = ((object)(0.7D));
                this.columnQuantitateByHeight.DefaultValue = ((object)(false));
                this.columnRightRetentionTimeDelta.DefaultValue = ((object)(0.5D));
                // Like the MZ caption, this changes only the displayed header. The column name
                // SelectedMZ and its ordinal stay the same.
                this.columnSelectedMZ.Caption = "Selected m/z";
                // This is the last of the twelve defaults. The remaining columns outside the key
                // start as DBNull in every new row.
                this.columnSpectrumQuantifierQualifierOnly.DefaultValue = ((object)(false));
            }
        }
    }
}
#pragma warning restore 1591
