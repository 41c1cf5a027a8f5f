/*
 * Hands out readers for a Peltetec file, a data file and a method file. Each static method
 * constructs the matching implementation from the given path.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    public class PeltetecFileReader
    {
        public static IPeltetecFile OpenFile(string aPeltetecFileName)
        {
            return new PeltetecFile(aPeltetecFileName);
        }
        public static ICyleNo OpenDataFile(string aDataFileName)
        {
            return new CyleNo(aDataFileName);
        }
        public static IPeltetecMethodFile OpenMethodFile(string aMethodFileName)
        {
            return new PeltetecMethodFile(aMethodFileName);
        }
    }
}
