// Stands in for the BaseDataAccess raw-data reader's range list (shared BaseCommon assembly): the time or m/z
// ranges a read covered, in the units of the data file.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDARangeCollection : List<IRange>
    {
        public BDARangeCollection()
        {
        }

        public BDARangeCollection(IEnumerable<IRange> ranges) : base(ranges)
        {
        }
    }
}
