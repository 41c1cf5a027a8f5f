/*
 * Internal three-way file mode; Complete is zero, so default(SpectraFileMode) yields Complete.
 */
namespace Agilent.CyvaVik.RawData
{
    enum SpectraFileMode
    {
        Complete,
        DataOnly,
        DirectoryOnly
    }
}
