/*
 * Exposes a list of IPSetColorByPlots entries through a generic getter and setter, with the
 * element type chosen by the caller.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetColorByPlotsCollection : IParameterSet

{
  ICoreList<T> GetColorForPlots<T>() where T : IPSetColorByPlots;
  void SetColorForPlots<T>(ICoreList<T> eventTable) where T : IPSetColorByPlots;

}; // IPSetColorByPlotsCollection
}
