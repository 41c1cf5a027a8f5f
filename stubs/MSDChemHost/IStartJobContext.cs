// Stands in for the host's print-job context (the key of a started print job).
namespace Agilent.MassSpectrometry.MSDChem
{
	public interface IStartJobContext
	{
		/// <summary>Places an item on the print job.</summary>
		void Add(IPrintOutputItem item);
	}
}
