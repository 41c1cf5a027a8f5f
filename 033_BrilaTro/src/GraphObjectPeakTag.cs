/*
 * Tag pairing a peak with the kind of peak graph object it marks.
 */
namespace BrilaTro;

public class GraphObjectPeakTag(Peak peak, PeakGraphObjectType peakGraphObjectType) : GraphObjectTag
{
    public PeakGraphObjectType PeakGraphObjectType = peakGraphObjectType;
    public Peak Peak = peak;
}
