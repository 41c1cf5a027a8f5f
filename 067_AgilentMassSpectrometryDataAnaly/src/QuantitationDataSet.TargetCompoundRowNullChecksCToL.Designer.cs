namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Diagnostics;

    public partial class QuantitationDataSet : DataSet, IQuantDataSet
    {
        public partial class TargetCompoundRow : DataRow, ITargetCompoundRow
        {
            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCompoundGroupNull()
            {
                return this.IsNull(this.tableTargetCompound.CompoundGroupColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCompoundGroupNull()
            {
                this[this.tableTargetCompound.CompoundGroupColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCompoundMathNull()
            {
                return this.IsNull(this.tableTargetCompound.CompoundMathColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCompoundMathNull()
            {
                this[this.tableTargetCompound.CompoundMathColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCompoundNameNull()
            {
                return this.IsNull(this.tableTargetCompound.CompoundNameColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCompoundNameNull()
            {
                this[this.tableTargetCompound.CompoundNameColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCompoundTypeNull()
            {
                return this.IsNull(this.tableTargetCompound.CompoundTypeColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCompoundTypeNull()
            {
                this[this.tableTargetCompound.CompoundTypeColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsConcentrationUnitsNull()
            {
                return this.IsNull(this.tableTargetCompound.ConcentrationUnitsColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetConcentrationUnitsNull()
            {
                this[this.tableTargetCompound.ConcentrationUnitsColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCurveFitNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitNull()
            {
                this[this.tableTargetCompound.CurveFitColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitFormulaNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitFormulaColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitFormulaNull()
            {
                this[this.tableTargetCompound.CurveFitFormulaColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitLimitHighNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitHighColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCurveFitLimitHighNull()
            {
                this[this.tableTargetCompound.CurveFitLimitHighColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCurveFitLimitLowNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitLowColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitLimitLowNull()
            {
                this[this.tableTargetCompound.CurveFitLimitLowColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitMinimumRNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitMinimumRColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitMinimumRNull()
            {
                this[this.tableTargetCompound.CurveFitMinimumRColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitMinimumR2Null()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitMinimumR2Column);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitMinimumR2Null()
            {
                this[this.tableTargetCompound.CurveFitMinimumR2Column] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCurveFitOriginNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitOriginColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCurveFitOriginNull()
            {
                this[this.tableTargetCompound.CurveFitOriginColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitRNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitRColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCurveFitRNull()
            {
                this[this.tableTargetCompound.CurveFitRColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCurveFitR2Null()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitR2Column);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCurveFitR2Null()
            {
                this[this.tableTargetCompound.CurveFitR2Column] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsCurveFitStatusNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitStatusColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCurveFitStatusNull()
            {
                this[this.tableTargetCompound.CurveFitStatusColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCurveFitWeightNull()
            {
                return this.IsNull(this.tableTargetCompound.CurveFitWeightColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetCurveFitWeightNull()
            {
                this[this.tableTargetCompound.CurveFitWeightColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDilutionHighestConcentrationNull()
            {
                return this.IsNull(this.tableTargetCompound.DilutionHighestConcentrationColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetDilutionHighestConcentrationNull()
            {
                this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDilutionPatternNull()
            {
                return this.IsNull(this.tableTargetCompound.DilutionPatternColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetDilutionPatternNull()
            {
                this[this.tableTargetCompound.DilutionPatternColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDynamicTargetCompoundIDNull()
            {
                return this.IsNull(this.tableTargetCompound.DynamicTargetCompoundIDColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetDynamicTargetCompoundIDNull()
            {
                this[this.tableTargetCompound.DynamicTargetCompoundIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsDynamicTargetRankNull()
            {
                return this.IsNull(this.tableTargetCompound.DynamicTargetRankColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetDynamicTargetRankNull()
            {
                this[this.tableTargetCompound.DynamicTargetRankColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsExpectedConcentrationNull()
            {
                return this.IsNull(this.tableTargetCompound.ExpectedConcentrationColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetExpectedConcentrationNull()
            {
                this[this.tableTargetCompound.ExpectedConcentrationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFragmentorVoltageNull()
            {
                return this.IsNull(this.tableTargetCompound.FragmentorVoltageColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetFragmentorVoltageNull()
            {
                this[this.tableTargetCompound.FragmentorVoltageColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsFragmentorVoltageDeltaNull()
            {
                return this.IsNull(this.tableTargetCompound.FragmentorVoltageDeltaColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetFragmentorVoltageDeltaNull()
            {
                this[this.tableTargetCompound.FragmentorVoltageDeltaColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFullWidthHalfMaximumLimitHighNull()
            {
                return this.IsNull(this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetFullWidthHalfMaximumLimitHighNull()
            {
                this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsFullWidthHalfMaximumLimitLowNull()
            {
                return this.IsNull(this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetFullWidthHalfMaximumLimitLowNull()
            {
                this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsFullWidthHalfMaximumNoiseRangeMultiplierNull()
            {
                return this.IsNull(this.tableTargetCompound.FullWidthHalfMaximumNoiseRangeMultiplierColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetFullWidthHalfMaximumNoiseRangeMultiplierNull()
            {
                this[this.tableTargetCompound.FullWidthHalfMaximumNoiseRangeMultiplierColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGraphicPeakChromatogramNull()
            {
                return this.IsNull(this.tableTargetCompound.GraphicPeakChromatogramColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGraphicPeakChromatogramNull()
            {
                this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsGraphicPeakQualifiersNull()
            {
                return this.IsNull(this.tableTargetCompound.GraphicPeakQualifiersColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetGraphicPeakQualifiersNull()
            {
                this[this.tableTargetCompound.GraphicPeakQualifiersColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsGraphicPeakSpectrumNull()
            {
                return this.IsNull(this.tableTargetCompound.GraphicPeakSpectrumColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetGraphicPeakSpectrumNull()
            {
                this[this.tableTargetCompound.GraphicPeakSpectrumColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsGraphicTargetCompoundCalibrationNull()
            {
                return this.IsNull(this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetGraphicTargetCompoundCalibrationNull()
            {
                this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIDNull()
            {
                return this.IsNull(this.tableTargetCompound.IDColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetIDNull()
            {
                this[this.tableTargetCompound.IDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegrationParametersNull()
            {
                return this.IsNull(this.tableTargetCompound.IntegrationParametersColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationParametersNull()
            {
                this[this.tableTargetCompound.IntegrationParametersColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsIntegrationParametersModifiedNull()
            {
                return this.IsNull(this.tableTargetCompound.IntegrationParametersModifiedColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegrationParametersModifiedNull()
            {
                this[this.tableTargetCompound.IntegrationParametersModifiedColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIntegratorNull()
            {
                return this.IsNull(this.tableTargetCompound.IntegratorColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIntegratorNull()
            {
                this[this.tableTargetCompound.IntegratorColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsIonPolarityNull()
            {
                return this.IsNull(this.tableTargetCompound.IonPolarityColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIonPolarityNull()
            {
                this[this.tableTargetCompound.IonPolarityColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIonSourceNull()
            {
                return this.IsNull(this.tableTargetCompound.IonSourceColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIonSourceNull()
            {
                this[this.tableTargetCompound.IonSourceColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsISTDCompoundIDNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDCompoundIDColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDCompoundIDNull()
            {
                this[this.tableTargetCompound.ISTDCompoundIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDConcentrationNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDConcentrationColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetISTDConcentrationNull()
            {
                this[this.tableTargetCompound.ISTDConcentrationColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsISTDFlagNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDFlagColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetISTDFlagNull()
            {
                this[this.tableTargetCompound.ISTDFlagColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDResponseLimitHighNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitHighColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetISTDResponseLimitHighNull()
            {
                this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDResponseLimitLowNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitLowColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDResponseLimitLowNull()
            {
                this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsISTDResponseMaximumPercentDeviationNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetISTDResponseMaximumPercentDeviationNull()
            {
                this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsISTDResponseMinimumPercentDeviationNull()
            {
                return this.IsNull(this.tableTargetCompound.ISTDResponseMinimumPercentDeviationColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetISTDResponseMinimumPercentDeviationNull()
            {
                this[this.tableTargetCompound.ISTDResponseMinimumPercentDeviationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsKEGGIDNull()
            {
                return this.IsNull(this.tableTargetCompound.KEGGIDColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetKEGGIDNull()
            {
                this[this.tableTargetCompound.KEGGIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLeftRetentionTimeDeltaNull()
            {
                return this.IsNull(this.tableTargetCompound.LeftRetentionTimeDeltaColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLeftRetentionTimeDeltaNull()
            {
                this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLibraryMatchScoreNull()
            {
                return this.IsNull(this.tableTargetCompound.LibraryMatchScoreColumn);
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLibraryMatchScoreNull()
            {
                this[this.tableTargetCompound.LibraryMatchScoreColumn] = Convert.DBNull;
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public bool IsLibraryMatchScoreMinimumNull()
            {
                return this.IsNull(this.tableTargetCompound.LibraryMatchScoreMinimumColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0"), DebuggerNonUserCode]
            public void SetLibraryMatchScoreMinimumNull()
            {
                this[this.tableTargetCompound.LibraryMatchScoreMinimumColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLibraryRetentionIndexNull()
            {
                return this.IsNull(this.tableTargetCompound.LibraryRetentionIndexColumn);
            }
        }
    }
}
