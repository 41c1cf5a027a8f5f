/*
 * Caches, for a named group of atoms, the masses and electron count that NaturalMolecule.Parse
 * derives from its composition formula, so they are computed once at construction; the electron
 * count is narrowed to ushort.
 */
namespace Biochemistry
{
    class SuperAtom
    {
        public string Symbol;
        public string ResidueComposition;
        public double LowestIsotopeMass;
        public double MonoisotopicMass0;
        public ushort ElectronCount;

        internal SuperAtom(string symbol, string composition)
        {
            Symbol = symbol;
            ResidueComposition = composition;

            NaturalMolecule mol = NaturalMolecule.Parse(composition);

            LowestIsotopeMass = mol.LowestIsotopeMass;
            MonoisotopicMass0 = mol.MonoisotopicMass;

            ElectronCount = (ushort)mol.ElectronCount;
        }
    }
}
