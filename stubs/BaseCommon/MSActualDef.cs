// Stands in for the data-system definition of an instrument actual, written into MSActualDefs.xml (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MSActualDef
    {
        public MSActualDef()
        {
            DisplayName = string.Empty;
            Category = string.Empty;
            Unit = string.Empty;
            DataType = DataFileValueDataType.DFVT_DOUBLE;
        }

        public int ActualId { get; set; }
        public ActualType ActualType { get; set; }
        public string DisplayName { get; set; }
        public DataFileValueDataType DataType { get; set; }
        public int DisplayFormat { get; set; }
        public int DisplayEffects { get; set; }
        public int DisplayDigits { get; set; }
        public string Category { get; set; }
        public string Unit { get; set; }

        public void Validate()
        {
            if (ActualId <= 0)
                throw new ArgumentOutOfRangeException("ActualId");
            if (string.IsNullOrEmpty(DisplayName))
                throw new ArgumentException("DisplayName");
        }
    }
}
