/*
 * Chooses whether a multi-sample report is built as one combined report or one report per sample.
 */
namespace BrilaTro
{
    public enum CombineMultiSampleReport
    {
        AllInOne,
        OneByOne
    }
}
