/*
 * Plain property bag holding a trace identifier, a description and raw byte content.
 */
namespace Agilent.CyvaVik.RawData
{
    public class RawDataGenericResults : IRawDataGenericResults
    {
        public string TraceId { get; set; }

        public string Description { get; set; }

        public byte[] Content { get; set; }
    }
}
