/*
 * Defines electron-state (Even, Odd, Either) and mass-isotope choice enumerations with fixed
 * integer values.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using SMC = SharedMSConstants;

    public enum CompoundElectronState { Even = 0, Odd = 1, Either = 2 }

    public enum MassIsotopeChoice { LowestIsotope = 0, Monoisotopic = 1 };

}
