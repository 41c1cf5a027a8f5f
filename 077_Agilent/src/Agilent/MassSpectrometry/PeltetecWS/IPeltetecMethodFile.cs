/*
 * A method file's compound table and ISTD entries as peak records, plus noise type, uncertainty
 * and instrument type, with section lookup and disposal.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecMethodFile : System.IDisposable, IPeltetecFile
    {

        IPeltetecPeakRecord[] GetCompoundTable();
        IPeltetecPeakRecord[] GetISTDs();

        PeltetecNoiseType NoiseType { get; }
        PeltetecUncertainty Uncertainty { get; }
        string InstrumentType { get; }
    }
}
