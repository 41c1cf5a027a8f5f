/*
 * Internal enum naming three spectrum record identifiers with fixed integer values.
 */
namespace Agilent.CyvaVik.RawData
{
    enum SpectrumIdentifier
    {
        SpectrumRecordIdentifierAbsolute = 65,
        SpectrumRecordIdentifierCompressed = 67,
        SpectrumRecordIdentifierFloat = 70
    }
}
