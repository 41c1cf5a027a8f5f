// Stands in for the Genie integrator's settings block: the settings and defaults of the 043 port (BrilaTro.Integrator.GetAndSet).
namespace GenieIntegrator
{
	public class GetAndSet : BrilaTro.Integrator.GetAndSet
	{
	}
}
