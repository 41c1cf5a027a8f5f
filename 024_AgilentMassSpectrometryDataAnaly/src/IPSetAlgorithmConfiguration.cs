/*
 * Declares a parameter set with one enum property, MassErrorCalculation, plus Clone and Equals
 * overloads typed to this interface.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetAlgorithmConfiguration : IParameterSet

{
  [MsBackedProperty(PropertyName="MassErrorCalculation", PropertyType="Agilent.MassSpectrometry.DataAnalysis.MassErrorCalculation", UseMsBackingForGet=true)]
  MassErrorCalculation MassErrorCalculation
  { get; set; }

  new IPSetAlgorithmConfiguration Clone();
  bool Equals(IPSetAlgorithmConfiguration other);
  
}; // IPSetAlgorithmConfiguration
}
