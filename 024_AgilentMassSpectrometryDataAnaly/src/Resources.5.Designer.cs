namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string PeakFilterType_SNR {
            get {
                return ResourceManager.GetString("PeakFilterType_SNR", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_Unspecified {
            get {
                return ResourceManager.GetString("PeakFilterType_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakFlags_AreaSum {
            get {
                return ResourceManager.GetString("PeakFlags_AreaSum", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Manual {
            get {
                return ResourceManager.GetString("PeakFlags_Manual", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Negative {
            get {
                return ResourceManager.GetString("PeakFlags_Negative", resourceCulture);
            }
        }
        
        internal static string PeakFlags_NoFlags {
            get {
                return ResourceManager.GetString("PeakFlags_NoFlags", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Normal {
            get {
                return ResourceManager.GetString("PeakFlags_Normal", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Solvent {
            get {
                return ResourceManager.GetString("PeakFlags_Solvent", resourceCulture);
            }
        }
        
        internal static string PeakFlags_TangentSkim {
            get {
                return ResourceManager.GetString("PeakFlags_TangentSkim", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Arrow {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Arrow", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Bold {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Bold", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Lines {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Lines", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_None {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_None", resourceCulture);
            }
        }
        
        internal static string PeakLocationType_Centroid {
            get {
                return ResourceManager.GetString("PeakLocationType_Centroid", resourceCulture);
            }
        }
        
        internal static string PeakLocationType_Top {
            get {
                return ResourceManager.GetString("PeakLocationType_Top", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_MS {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_MS", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_MSMS {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_MSMS", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_Unspecified {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_UV {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_UV", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Accepted {
            get {
                return ResourceManager.GetString("PeakStatus_Accepted", resourceCulture);
            }
        }
        
        internal static string PeakStatus_All {
            get {
                return ResourceManager.GetString("PeakStatus_All", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Inspect {
            get {
                return ResourceManager.GetString("PeakStatus_Inspect", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Rejected {
            get {
                return ResourceManager.GetString("PeakStatus_Rejected", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Unspecified {
            get {
                return ResourceManager.GetString("PeakStatus_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_AllowedUSP {
            get {
                return ResourceManager.GetString("PeakUtilities_AllowedUSP", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_ArgumentValid {
            get {
                return ResourceManager.GetString("PeakUtilities_ArgumentValid", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_PeakNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_PeakNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_PlateNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_PlateNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_SymmetryNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_SymmetryNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_HalfTheoreticalWidth {
            get {
                return ResourceManager.GetString("PeakWidthFilter_HalfTheoreticalWidth", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_TheoreticalWidth {
            get {
                return ResourceManager.GetString("PeakWidthFilter_TheoreticalWidth", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_Uncertainty {
            get {
                return ResourceManager.GetString("PeakWidthFilter_Uncertainty", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_Unspecified {
            get {
                return ResourceManager.GetString("PeakWidthFilter_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeptideAdduct_Ammonium {
            get {
                return ResourceManager.GetString("PeptideAdduct_Ammonium", resourceCulture);
            }
        }
        
        internal static string PeptideAdduct_Potassium {
            get {
                return ResourceManager.GetString("PeptideAdduct_Potassium", resourceCulture);
            }
        }
        
        internal static string PeptideAdduct_Proton {
            get {
                return ResourceManager.GetString("PeptideAdduct_Proton", resourceCulture);
            }
        }
        
        internal static string PeptideAdduct_ProtonLoss {
            get {
                return ResourceManager.GetString("PeptideAdduct_ProtonLoss", resourceCulture);
            }
        }
        
        internal static string PeptideAdduct_Sodium {
            get {
                return ResourceManager.GetString("PeptideAdduct_Sodium", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_BP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_BP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_DAB {
            get {
                return ResourceManager.GetString("Pharmacopoeia_DAB", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_EP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_EP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_JP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_JP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_None {
            get {
                return ResourceManager.GetString("Pharmacopoeia_None", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_USP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_USP", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_X {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_X", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_XY {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_XY", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_Y {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_Y", resourceCulture);
            }
        }
        
        internal static string PointerTip_Arrow {
            get {
                return ResourceManager.GetString("PointerTip_Arrow", resourceCulture);
            }
        }
        
        internal static string PointerTip_FilledTriangle {
            get {
                return ResourceManager.GetString("PointerTip_FilledTriangle", resourceCulture);
            }
        }
        
        internal static string PointerTip_None {
            get {
                return ResourceManager.GetString("PointerTip_None", resourceCulture);
            }
        }
        
        internal static string PointerTip_NonFillTriangle {
            get {
                return ResourceManager.GetString("PointerTip_NonFillTriangle", resourceCulture);
            }
        }
        
        internal static string Qual_ResultAttribute_PrecursorMZ_D {
            get {
                return ResourceManager.GetString("Qual_ResultAttribute_PrecursorMZ_D", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_Custom {
            get {
                return ResourceManager.GetString("QualWorkflows_Custom", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_Interactive {
            get {
                return ResourceManager.GetString("QualWorkflows_Interactive", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_SamplePurity {
            get {
                return ResourceManager.GetString("QualWorkflows_SamplePurity", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_TargetScreening {
            get {
                return ResourceManager.GetString("QualWorkflows_TargetScreening", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_UnknownIdentification {
            get {
                return ResourceManager.GetString("QualWorkflows_UnknownIdentification", resourceCulture);
            }
        }
        
        internal static string QualWorkflows_Unspecified {
            get {
                return ResourceManager.GetString("QualWorkflows_Unspecified", resourceCulture);
            }
        }
        
        internal static string RangeType_Asymmetric {
            get {
                return ResourceManager.GetString("RangeType_Asymmetric", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidth {
            get {
                return ResourceManager.GetString("RangeType_CenterWidth", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidthPercent {
            get {
                return ResourceManager.GetString("RangeType_CenterWidthPercent", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidthPpm {
            get {
                return ResourceManager.GetString("RangeType_CenterWidthPpm", resourceCulture);
            }
        }
        
        internal static string RangeType_MinMax {
            get {
                return ResourceManager.GetString("RangeType_MinMax", resourceCulture);
            }
        }
        
        internal static string ReportContents_AcqMethod {
            get {
                return ResourceManager.GetString("ReportContents_AcqMethod", resourceCulture);
            }
        }
        
        internal static string ReportContents_AllDataItems {
            get {
                return ResourceManager.GetString("ReportContents_AllDataItems", resourceCulture);
            }
        }
        
        internal static string ReportContents_ChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_ChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_CompoundChromatogramMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_CompoundChromatogramMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_CompoundTable {
            get {
                return ResourceManager.GetString("ReportContents_CompoundTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_DAMethod {
            get {
                return ResourceManager.GetString("ReportContents_DAMethod", resourceCulture);
            }
        }
        
        internal static string ReportContents_DeconvolutedSpectrumGraphics {
            get {
                return ResourceManager.GetString("ReportContents_DeconvolutedSpectrumGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_DeconvolutionMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_DeconvolutionMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaCalculatorResultsTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaCalculatorResultsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaMSMSDetailsTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaMSMSDetailsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_FragmentSpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_FragmentSpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_HistogramPlot {
            get {
                return ResourceManager.GetString("ReportContents_HistogramPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_IntegrationTable {
            get {
                return ResourceManager.GetString("ReportContents_IntegrationTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_MassCalculatorResultsTable {
            get {
                return ResourceManager.GetString("ReportContents_MassCalculatorResultsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_MSActuals {
            get {
                return ResourceManager.GetString("ReportContents_MSActuals", resourceCulture);
            }
        }
        
        internal static string ReportContents_MSSpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_MSSpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_MSTune {
            get {
                return ResourceManager.GetString("ReportContents_MSTune", resourceCulture);
            }
        }
        
        internal static string ReportContents_PeakTable {
            get {
                return ResourceManager.GetString("ReportContents_PeakTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_SampleChromatogramMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_SampleChromatogramMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_SampleInfo {
            get {
                return ResourceManager.GetString("ReportContents_SampleInfo", resourceCulture);
            }
        }
        
        internal static string ReportContents_SequenceLadderPlot {
            get {
                return ResourceManager.GetString("ReportContents_SequenceLadderPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_SpectrumChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_SpectrumChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_UserSpectrumChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_UserSpectrumChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_UVSpectrumGraphics {
            get {
                return ResourceManager.GetString("ReportContents_UVSpectrumGraphics", resourceCulture);
            }
        }
        
        internal static string ReportDestination_BMPFile {
            get {
                return ResourceManager.GetString("ReportDestination_BMPFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_CEFFile {
            get {
                return ResourceManager.GetString("ReportDestination_CEFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_Clipboard {
            get {
                return ResourceManager.GetString("ReportDestination_Clipboard", resourceCulture);
            }
        }
        
        internal static string ReportDestination_CSVFile {
            get {
                return ResourceManager.GetString("ReportDestination_CSVFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_EMFFile {
            get {
                return ResourceManager.GetString("ReportDestination_EMFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_HTMLFile {
            get {
                return ResourceManager.GetString("ReportDestination_HTMLFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_MGFFile {
            get {
                return ResourceManager.GetString("ReportDestination_MGFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_MzDataFile {
            get {
                return ResourceManager.GetString("ReportDestination_MzDataFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_PDFFile {
            get {
                return ResourceManager.GetString("ReportDestination_PDFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_PKLFile {
            get {
                return ResourceManager.GetString("ReportDestination_PKLFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_Print {
            get {
                return ResourceManager.GetString("ReportDestination_Print", resourceCulture);
            }
        }
        
        internal static string ReportDestination_PrintPreview {
            get {
                return ResourceManager.GetString("ReportDestination_PrintPreview", resourceCulture);
            }
        }
        
        internal static string ReportDestination_XLSFile {
            get {
                return ResourceManager.GetString("ReportDestination_XLSFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_XMLFile {
            get {
                return ResourceManager.GetString("ReportDestination_XMLFile", resourceCulture);
            }
        }
        
        internal static string ReportFooter_CustomText {
            get {
                return ResourceManager.GetString("ReportFooter_CustomText", resourceCulture);
            }
        }
        
        internal static string ReportFooter_NoFooter {
            get {
                return ResourceManager.GetString("ReportFooter_NoFooter", resourceCulture);
            }
        }
        
        internal static string ReportFooter_PageNumber {
            get {
                return ResourceManager.GetString("ReportFooter_PageNumber", resourceCulture);
            }
        }
        
        internal static string ReportFooter_Unspecified {
            get {
                return ResourceManager.GetString("ReportFooter_Unspecified", resourceCulture);
            }
        }
        
        internal static string ReportOrientationType_Landscape {
            get {
                return ResourceManager.GetString("ReportOrientationType_Landscape", resourceCulture);
            }
        }
        
        internal static string ReportOrientationType_Portrait {
            get {
                return ResourceManager.GetString("ReportOrientationType_Portrait", resourceCulture);
            }
        }
        
        internal static string ReportPageSize_A4 {
            get {
                return ResourceManager.GetString("ReportPageSize_A4", resourceCulture);
            }
        }
        
        internal static string ReportPageSize_Letter {
            get {
                return ResourceManager.GetString("ReportPageSize_Letter", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_AcqMethod {
            get {
                return ResourceManager.GetString("ReportStyleType_AcqMethod", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_AnalysisReport {
            get {
                return ResourceManager.GetString("ReportStyleType_AnalysisReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_CompoundDiscoveryReport {
            get {
                return ResourceManager.GetString("ReportStyleType_CompoundDiscoveryReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_CompoundReport {
            get {
                return ResourceManager.GetString("ReportStyleType_CompoundReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_DAMethod {
            get {
                return ResourceManager.GetString("ReportStyleType_DAMethod", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_DigestReport {
            get {
                return ResourceManager.GetString("ReportStyleType_DigestReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Graphic {
            get {
                return ResourceManager.GetString("ReportStyleType_Graphic", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_MSTune {
            get {
                return ResourceManager.GetString("ReportStyleType_MSTune", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_None {
            get {
                return ResourceManager.GetString("ReportStyleType_None", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_ProteinReport {
            get {
                return ResourceManager.GetString("ReportStyleType_ProteinReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Quant {
            get {
                return ResourceManager.GetString("ReportStyleType_Quant", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_ReleasedGlycanReport {
            get {
                return ResourceManager.GetString("ReportStyleType_ReleasedGlycanReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_SamplePurityReport {
            get {
                return ResourceManager.GetString("ReportStyleType_SamplePurityReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_SequenceConfirmationReport {
            get {
                return ResourceManager.GetString("ReportStyleType_SequenceConfirmationReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Table {
            get {
                return ResourceManager.GetString("ReportStyleType_Table", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_TargetPlusImpuritiesReport {
            get {
                return ResourceManager.GetString("ReportStyleType_TargetPlusImpuritiesReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_TargetScreeningReport {
            get {
                return ResourceManager.GetString("ReportStyleType_TargetScreeningReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_User {
            get {
                return ResourceManager.GetString("ReportStyleType_User", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AALocation {
            get {
                return ResourceManager.GetString("ResultAttribute_AALocation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AALocation_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AALocation_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AALocation_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AALocation_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAModification {
            get {
                return ResourceManager.GetString("ResultAttribute_AAModification", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAModification_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AAModification_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAModification_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AAModification_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AccumulationTime {
            get {
                return ResourceManager.GetString("ResultAttribute_AccumulationTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AgilentId {
            get {
                return ResourceManager.GetString("ResultAttribute_AgilentId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area {
            get {
                return ResourceManager.GetString("ResultAttribute_Area", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Area_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Area_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaGlycan {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaGlycan", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaGlycan_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaGlycan_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaGlycan_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaGlycan_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AttemptedSequenceOrMassMatch {
            get {
                return ResourceManager.GetString("ResultAttribute_AttemptedSequenceOrMassMatch", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSArea {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSArea", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSArea_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSArea_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMSHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMSHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime", resourceCulture);
            }
        }
    }
}
