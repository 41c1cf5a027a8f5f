/*
 * Internal enum of three writer formats; its default value is Excalibur.
 */
namespace Agilent.CyvaVik.RawData
{
    enum WriterFormat
    {
        Excalibur,
        Archer,
        ExcaliburAndArcher
    }
}
