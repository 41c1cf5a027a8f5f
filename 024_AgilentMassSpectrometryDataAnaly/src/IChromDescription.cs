/*
 * Declares the descriptive metadata of a chromatogram: its type and subtype, compound numbers,
 * signal name and description, and a cycle-summed flag.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IChromDescription : IDescription, IConvertibleValueContainer
    {
        ChromType ChromType { get; set; }
        ChromSubType ChromSubType { get; set; }

        ICoreList<int> CompoundNumbers { get; set; }

        string SignalDescription { get; set; }
        string SignalName { get; set; }

        bool IsCycleSummed { get; set; }
    }
}
