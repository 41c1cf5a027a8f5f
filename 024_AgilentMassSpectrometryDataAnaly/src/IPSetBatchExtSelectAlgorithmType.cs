/*
 * Holds one BatchExtAlgorithmType choice. This part names no base interface and puts no backing
 * attribute on the property.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetBatchExtSelectAlgorithmType {
  BatchExtAlgorithmType SelectedAlgorithm
  { get; set; }

  new IPSetBatchExtSelectAlgorithmType Clone();
  bool Equals(IPSetBatchExtSelectAlgorithmType other);
  
}; // IPSetBatchExtSelectAlgorithmType
}
