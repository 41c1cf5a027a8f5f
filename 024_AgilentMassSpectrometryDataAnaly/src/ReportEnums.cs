/*
 * Declares the report option enumerations: page size, output destination, content sections,
 * template engine, page orientation, footer options and report style. Every enum except
 * ReportTemplateEngine carries a DisplayTextResourceAssemblyAttribute naming a resources class,
 * and each of its members carries a DisplayTextResourceAttribute key built as a prefix, an
 * underscore and the member name. ReportFooterOptions is the only bit-flag set. The others are
 * single-choice values whose integers come from declaration order, except ReportContents, which
 * numbers its members explicitly.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Enums

    /// <summary>
    /// Only two page sizes exist, with implicit values A4 = 0 and Letter = 1, so
    /// default(ReportPageSize) is A4.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportPageSize
    {
        [DisplayTextResourceAttribute("ReportPageSize_A4")]
        A4,
        [DisplayTextResourceAttribute("ReportPageSize_Letter")]
        Letter,
    }

    /// <summary>
    /// Values are implicit and run from PrintPreview = 0 to Clipboard = 14 in declaration order, so
    /// default(ReportDestination) is PrintPreview. Inserting or reordering a member shifts every
    /// later integer, which changes the meaning of any value stored or passed as a number.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportDestination
    {
        [DisplayTextResourceAttribute("ReportDestination_PrintPreview")]
        PrintPreview,
        [DisplayTextResourceAttribute("ReportDestination_Print")]
        Print,
        [DisplayTextResourceAttribute("ReportDestination_XMLFile")]
        XMLFile,
        [DisplayTextResourceAttribute("ReportDestination_PDFFile")]
        PDFFile,
        [DisplayTextResourceAttribute("ReportDestination_HTMLFile")]
        HTMLFile,
        [DisplayTextResourceAttribute("ReportDestination_CSVFile")]
        CSVFile,
        [DisplayTextResourceAttribute("ReportDestination_EMFFile")]
        EMFFile,
        [DisplayTextResourceAttribute("ReportDestination_BMPFile")]
        BMPFile,
        [DisplayTextResourceAttribute("ReportDestination_XLSFile")]
        XLSFile,
        [DisplayTextResourceAttribute("ReportDestination_MzDataFile")]
        MzDataFile,
        /// <summary>
        /// XLSXFile follows MzDataFile rather than XLSFile, which gives it the value 10. Moving it
        /// next to XLSFile would renumber it and every member after it.
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_XLSXFile")]
        XLSXFile,
        [DisplayTextResourceAttribute("ReportDestination_PKLFile")]
        PKLFile,
        [DisplayTextResourceAttribute("ReportDestination_MGFFile")]
        MGFFile,
        [DisplayTextResourceAttribute("ReportDestination_CEFFile")]
        CEFFile,
        [DisplayTextResourceAttribute("ReportDestination_Clipboard")]
        Clipboard,
    }

    /// <summary>
    /// Unlike the neighbouring enums, every member here has an explicit value, running without gaps
    /// from 0 to 28. A new member should take 29 so the existing numbers stay fixed.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportContents
    {
        [DisplayTextResourceAttribute("ReportContents_ChromatogramGraphics")]
        ChromatogramGraphics = 0,
        [DisplayTextResourceAttribute("ReportContents_SpectrumGraphics")]
        SpectrumGraphics = 1,
        [DisplayTextResourceAttribute("ReportContents_UserSpectrumGraphics")]
        UserSpectrumGraphics = 2,
        [DisplayTextResourceAttribute("ReportContents_IntegrationTable")]
        IntegrationTable = 3,
        [DisplayTextResourceAttribute("ReportContents_PeakTable")]
        PeakTable = 4,
        [DisplayTextResourceAttribute("ReportContents_CompoundTable")]
        CompoundTable = 5,
        /// <summary>
        /// AllDataItems is an ordinary value of 6, not a combination of the other members. The enum
        /// has no Flags attribute, and OR-ing members such as ChromatogramGraphics (0) and
        /// PeakTable (4) just yields PeakTable again.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_AllDataItems")]
        AllDataItems = 6,
        [DisplayTextResourceAttribute("ReportContents_SampleInfo")]
        SampleInfo = 7,
        [DisplayTextResourceAttribute("ReportContents_DAMethod")]
        DAMethod = 8,
        [DisplayTextResourceAttribute("ReportContents_AcqMethod")]
        AcqMethod = 9,
        [DisplayTextResourceAttribute("ReportContents_MSTune")]
        MSTune = 10,
        [DisplayTextResourceAttribute("ReportContents_MSActuals")]
        MSActuals = 11,
        [DisplayTextResourceAttribute("ReportContents_FormulaTable")]
        FormulaTable = 12,
        [DisplayTextResourceAttribute("ReportContents_FormulaMSMSDetailsTable")]
        FormulaMSMSDetailsTable = 13,
        [DisplayTextResourceAttribute("ReportContents_FormulaCalculatorResultsTable")]
        FormulaCalculatorResultsTable = 14,
        [DisplayTextResourceAttribute("ReportContents_MassCalculatorResultsTable")]
        MassCalculatorResultsTable = 15,
        [DisplayTextResourceAttribute("ReportContents_DeconvolutedSpectrumGraphics")]
        DeconvolutedSpectrumGraphics = 16,
        [DisplayTextResourceAttribute("ReportContents_UVSpectrumGraphics")]
        UVSpectrumGraphics = 17,
        [DisplayTextResourceAttribute("ReportContents_MsDataObject")]
        MsDataObject = 18,
        [DisplayTextResourceAttribute("ReportContents_DeconvolutionMirrorPlot")]
        DeconvolutionMirrorPlot = 19,
        [DisplayTextResourceAttribute("ReportContents_SequenceCoveragePlot")]
        SequenceCoveragePlot = 20,
        [DisplayTextResourceAttribute("ReportContents_HistogramPlot")]
        HistogramPlot = 21,
        [DisplayTextResourceAttribute("ReportContents_CoelutionPlot")]
        CoelutionPlot = 22,
        [DisplayTextResourceAttribute("ReportContents_ResultsCompareTable")]
        ResultsCompareTable = 23,
        [DisplayTextResourceAttribute("ReportContents_SampleChromatogramMirrorPlot")]
        SampleChromatogramMirrorPlot = 24,
        [DisplayTextResourceAttribute("ReportContents_MSSpectrumMirrorPlot")]
        MSSpectrumMirrorPlot = 25,
        [DisplayTextResourceAttribute("ReportContents_FragmentSpectrumMirrorPlot")]
        FragmentSpectrumMirrorPlot = 26,
        [DisplayTextResourceAttribute("ReportContents_CompoundChromatogramMirrorPlot")]
        CompoundChromatogramMirrorPlot = 27,
        [DisplayTextResourceAttribute("ReportContents_SequenceLadderPlot")]
        SequenceLadderPlot = 28
    }

    /// <summary>
    /// This is the only enum here without display-text resource attributes, so its members have no
    /// resource keys. Values are implicit: Excel = 0, XSL = 1, RptBld = 2.
    /// </summary>
    public enum ReportTemplateEngine
    {
        Excel,
        XSL,
        RptBld,
    }

    /// <summary>
    /// Portrait is 0, so an unset ReportOrientationType field defaults to Portrait.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportOrientationType
    {
        [DisplayTextResourceAttribute("ReportOrientationType_Portrait")]
        Portrait,
        [DisplayTextResourceAttribute("ReportOrientationType_Landscape")]
        Landscape,
    }

    /// <summary>
    /// Members are distinct powers of two, so they can be combined. For example, PageNumber |
    /// CustomText is 0x06, and testing it with HasFlag(CustomText) masks out 0x04 and returns true.
    /// </summary>
    [Flags()]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportFooterOptions : int
    {
        /// <summary>
        /// As the zero value, Unspecified means no bits are set. HasFlag(Unspecified) returns true
        /// for any value, so test for it with equality instead.
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_Unspecified")]
        Unspecified = 0x00,
        /// <summary>
        /// NoFooter is a separate bit like the others, and nothing in the enum stops it being
        /// combined with PageNumber or CustomText.
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_NoFooter")]
        NoFooter = 0x01,
        [DisplayTextResourceAttribute("ReportFooter_PageNumber")]
        PageNumber = 0x02,
        [DisplayTextResourceAttribute("ReportFooter_CustomText")]
        CustomText = 0x04

    }

    /// <summary>
    /// Values are implicit from User = 0 to SequenceConfirmationReport = 18. Because None sits in
    /// the middle at 7, default(ReportStyleType) is User, not None.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportStyleType
    {
        [DisplayTextResourceAttribute("ReportStyleType_User")]
        User,
        [DisplayTextResourceAttribute("ReportStyleType_Graphic")]
        Graphic,
        [DisplayTextResourceAttribute("ReportStyleType_Table")]
        Table,
        [DisplayTextResourceAttribute("ReportStyleType_Quant")]
        Quant,
        [DisplayTextResourceAttribute("ReportStyleType_MSTune")]
        MSTune,
        [DisplayTextResourceAttribute("ReportStyleType_DAMethod")]
        DAMethod,
        [DisplayTextResourceAttribute("ReportStyleType_AcqMethod")]
        AcqMethod,
        /// <summary>
        /// None has the value 7, between AcqMethod (6) and AnalysisReport (8). Moving it would
        /// renumber every report-type member that follows it.
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_None")]
        None,
        [DisplayTextResourceAttribute("ReportStyleType_AnalysisReport")]
        AnalysisReport,
        [DisplayTextResourceAttribute("ReportStyleType_CompoundReport")]
        CompoundReport,
        [DisplayTextResourceAttribute("ReportStyleType_CompoundDiscoveryReport")]
        CompoundDiscoveryReport,
        [DisplayTextResourceAttribute("ReportStyleType_TargetScreeningReport")]
        TargetScreeningReport,
        [DisplayTextResourceAttribute("ReportStyleType_SamplePurityReport")]
        SamplePurityReport,
        [DisplayTextResourceAttribute("ReportStyleType_PlotReport")]
        PlotReport,
        [DisplayTextResourceAttribute("ReportStyleType_ProteinReport")]
        ProteinReport,
        [DisplayTextResourceAttribute("ReportStyleType_DigestReport")]
        DigestReport,
        [DisplayTextResourceAttribute("ReportStyleType_ReleasedGlycanReport")]
        ReleasedGlycanReport,
        [DisplayTextResourceAttribute("ReportStyleType_TargetPlusImpuritiesReport")]
        TargetPlusImpuritiesReport,
        [DisplayTextResourceAttribute("ReportStyleType_SequenceConfirmationReport")]
        SequenceConfirmationReport,
    }
    #endregion

}
