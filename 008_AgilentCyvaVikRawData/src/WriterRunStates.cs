/*
 * Internal writer run states; a zero-initialized field starts as Idle, not UnInit.
 */
namespace Agilent.CyvaVik.RawData
{
    enum WriterRunStates
    {
        Idle,
        Writing_Data,
        UnInit
    }
}
