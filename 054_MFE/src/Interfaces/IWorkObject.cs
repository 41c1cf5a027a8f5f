namespace MFE.CorrelationNormalizationEngine
{
	/// <summary>
	/// An object the standard finder works on.
	/// </summary>
	public interface IWorkObject
	{
		string ID { get; }
		double XLocation { get; }
		double YLocation { get; }
		double Intensity { get; }
		bool IsStandard { get; set; }
	}
}
