/*
 * Carries a data item id with X and Y zoom ranges; the id is fixed at construction, both ranges
 * stay settable.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class SetXYZoomRangeParam
    {
        public SetXYZoomRangeParam(int dataItemId, IRange xZoomRange, IRange yZoomRange)
        { DataItemId = dataItemId; XZoomRange = xZoomRange; YZoomRange = yZoomRange; }

        public int DataItemId { get; private set; }
        public IRange XZoomRange { get; set; }
        public IRange YZoomRange { get; set; }
    }
}
