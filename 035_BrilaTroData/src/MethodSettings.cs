/*
 * Parameters for a method, collected into one object that AppSettings loads and saves as its
 * method section. Every parameter group has an initializer, so a new instance has no null groups.
 * The template file names, AcqMethodWithRiCal and MethodName have no initializer and start as
 * null.
 */
using AppSettingsCore;

namespace BrilaTro.Data
{
    // Method control parameters part of AppSettings 

    public class MethodSettings: IMethodSettings
    {
        public LoadSampleActions LoadSampleActions { get; set; } = new LoadSampleActions();
        public FidExtractChromatogramParameters FidExtractChromatogramParameters { get; set; } =
            new FidExtractChromatogramParameters();

        public MsExtractChromatogramParameters MsExtractChromatogramParameters { get; set; } =
            new MsExtractChromatogramParameters();

        public DeconvolutionParameters Deconvolution { get; set; } = new DeconvolutionParameters();
        /// <summary>
        /// Deconvolution.MaxSpectrumPeaks (default 60) and SpectrumExtraction.MaxSpectrumPeakCount
        /// (default 100) are two separate settings.
        /// </summary>
        public SpectrumExtractionParameters SpectrumExtraction { get; set; } = new SpectrumExtractionParameters();

        public SignalNoiseParameters SignalNoise { get; set; } = new SignalNoiseParameters();
        public DefaultParameters DefaultParameters { get; set; } = new DefaultParameters();
        public CorrelationParameters CorrelationParameters { get; set; } = new CorrelationParameters();
        public LibrarySearchParameters LibrarySearchParameters { get; set; } = new LibrarySearchParameters();
        public QuantitationParameters QuantitationParameters { get; set; } = new QuantitationParameters();
        public LineupParameters LineupParameters { get; set; } = new LineupParameters();
        /// <summary>
        /// FID and TIC each get their own IntegratorParameters and PeakFilter instances, so
        /// changing one detector's settings leaves the other's unchanged.
        /// </summary>
        public IntegratorParameters FidIntegratorParameters { get; set; } = new IntegratorParameters();
        public IntegratorParameters TicIntegratorParameters { get; set; } = new IntegratorParameters();
        public PeakFilter FidPeakFilter { get; set; } = new PeakFilter();
        public PeakFilter TicPeakFilter { get; set; } = new PeakFilter();
        public string ReportTemplateFileName { get; set; }
        public string ExportTemplateFileName { get; set; }

        // point to an acq method with client settings and RICal if available
        public string AcqMethodWithRiCal { get; set; }

        public string MethodName { get; set; }
        public GridDictionary Grids { get; set; } = new GridDictionary();
        public bool IncludeSpectrumPdfReport { get; set; }
    }
}
