/*
 * Property bag of sample and acquisition details, from sequence index, vial and replicate to
 * operator and method name. The acquisition date and time is kept as text, not parsed.
 */
namespace Agilent.CyvaVik.RawData
{
    public class RawDataLegacyMetadata
    {
        public int SeqIndex { get; set; }

        public string Vial { get; set; }

        public int Replicate { get; set; }

        public string SampleName { get; set; }

        public string Barcode { get; set; }

        public string Operator { get; set; }

        public string AcquisitionDateTime { get; set; }

        public string AcquisitionMethodName { get; set; }

        public string SignalDescription { get; set; }
    }
}
