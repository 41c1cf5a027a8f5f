// Stands in for the data-system TOF mass calibration interface (a list of calibration steps).
namespace Agilent.MassSpectrometry
{
	public interface ITofCal
	{
		int StepCount();
		Agilent.MassSpectrometry.DataAnalysis.ITofCalStep GetStep(int index);
		bool ApexCalibration();
		void AppendStep(Agilent.MassSpectrometry.DataAnalysis.ITofCalStep step);
		/// <summary>The mass for a flight time, through all steps in order.</summary>
		double TimeToMass(double flightTime);
	}
}
