/*
 * On first use, registers the one-letter symbols A, C, U and G with their elemental compositions
 * in the inherited set.
 */
namespace Biochemistry
{
    public class Ribonucleotides : SuperAtomSet
    {
        static Ribonucleotides()
        {
            AllocateMemory(4);

            Add("A", "C10H12O6N5P");
            Add("C", "C9H12O7N3P");
            Add("U", "C9H11O8N2P");
            Add("G", "C10H12O7N5P");
        }
    }
}
