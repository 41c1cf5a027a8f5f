// Stands in for the host's contract of an item placed on a print job's page.
using System.Drawing;

namespace Agilent.MassSpectrometry.MSDChem
{
	public interface IPrintOutputItem
	{
		int Row { get; }
		int Column { get; }
		void Render(Graphics g, IStartJobContext startJobContext);
	}
}
