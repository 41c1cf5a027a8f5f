// Stands in for the BaseDataAccess raw-data reader type IBdaMsScanRecordCollection (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBdaMsScanRecordCollection
    {
        /// <summary>The number of scan records.</summary>
        int Count { get; }
    }
}
