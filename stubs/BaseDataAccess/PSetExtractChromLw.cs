// Stands in for the data-system data-access parameter set PSetExtractChromLw (BaseDataAccess): the light-weight
// chromatogram request that wraps the reader's chromatogram filter (BDAChromFilter) and shows its values as an
// IPSetExtractChrom.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetExtractChromLw : PSetExtractChrom
    {
        public PSetExtractChromLw(IBDAChromFilter chromFilter)
        {
            BDAChromFilter = chromFilter;
            ChromatogramType = chromFilter.ChromatogramType;
            ExtractOneChromatogramPerScanSegment = chromFilter.ExtractOneChromatogramPerScanSegment;
            IncludeMassRanges = BaseConverter.ConvertArrayToRangeCollectionNoClone(chromFilter.IncludeMassRanges);
            IonPolarityFilter = chromFilter.IonPolarityFilter;
            MSLevelFilter = chromFilter.MSLevelFilter;
            MSScanTypeFilter = chromFilter.MSScanTypeFilter;
            MzOfInterestFilter = BaseConverter.ConvertArrayToRangeCollectionNoClone(chromFilter.MzOfInterestFilter);
            ReferenceWavelength = chromFilter.ReferenceWavelength;
            ScanRange = chromFilter.ScanRange;
            ScanSegmentNumber = chromFilter.ScanSegmentNumber;
            SignalWavelength = chromFilter.SignalWavelength;
            UseReference = chromFilter.UseReference;
            YValueInCounts = chromFilter.YValueInCounts;
            DeviceName = chromFilter.DeviceName;
            OrdinalNumber = chromFilter.OrdinalNumber;
            SignalName = chromFilter.SignalName;
        }

        /// <summary>The reader's filter this request wraps.</summary>
        public IBDAChromFilter BDAChromFilter { get; private set; }
    }
}
