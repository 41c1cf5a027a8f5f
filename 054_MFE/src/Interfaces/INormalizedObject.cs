namespace MFE.CorrelationNormalizationEngine
{
	public interface INormalizedObject
	{
	}
}
