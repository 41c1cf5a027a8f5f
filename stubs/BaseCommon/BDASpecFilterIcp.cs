// Stands in for the BaseDataAccess raw-data reader's ICP spectrum filter (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDASpecFilterIcp : BDASpecFilter, IBDASpecFilterIcp
    {
        public DataValueType YDataValueType { get; set; }
    }
}
