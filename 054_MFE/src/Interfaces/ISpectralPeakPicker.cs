namespace Mfe
{
	public interface ISpectralPeakPicker
	{
	}
}
