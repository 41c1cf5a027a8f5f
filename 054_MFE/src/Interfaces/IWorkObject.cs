namespace MFE.CorrelationNormalizationEngine
{
	public interface IWorkObject
	{
	}
}
