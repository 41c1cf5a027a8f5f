// Stands in for the data-system list of program modules that raise user messages.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum ProgramModule
	{
		Unknown = 0,
		BaseMsUtils,
		BaseTof,
		BaseDataWriter,
		DataWriter,
		MfeBase,
		MassAnalyzer1,
		ComparativeProfileAnalysis,
		BaseDataAccess,
	}
}
