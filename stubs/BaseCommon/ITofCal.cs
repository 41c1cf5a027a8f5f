// Stands in for the data-system TOF mass calibration interface (a list of calibration steps).
namespace Agilent.MassSpectrometry
{
	public interface ITofCal
	{
		int StepCount();
		object GetStep(int index);
		bool ApexCalibration();
	}
}
