/*
 * Lists TIC peak-finding modes; TraceableIntegrator reuses Integration's value 1.
 */
namespace BrilaTro.Data
{
   public enum TicPeakFinder
   {
      None = 0,
      Integration = 1,
      Deconvolution = 2,
      TraceableIntegrator = Integration
   }
}
