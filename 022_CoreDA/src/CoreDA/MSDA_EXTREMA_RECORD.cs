/*
 * Plain record of x and y low/high bounds, plus a y value and an x maximum, all doubles.
 */
using Agilent.MassSpectrometry.MSDChem;

namespace CoreDA
{
    class MSDA_EXTREMA_RECORD
    {
        internal double xlow, xhigh;
        internal double ylow, yhigh;
        internal double y, xmax;
    };
}
