/*
 * Declares no members of its own beyond Clone and Equals typed to this interface.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetDynamicStrings : IParameterSet

{
  new IPSetDynamicStrings Clone();
  bool Equals(IPSetDynamicStrings other);
  
}; // IPSetDynamicStrings
}
