using System.Drawing;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	/// <summary>
	/// A residue symbol: draws itself into a rectangle, on GDI+ or on the plot engine's surface.
	/// </summary>
	public interface GlycanShape
	{
		bool NeedsRotation();
		void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation);
		void Draw(IGraphics ig, Color c, Pen pen, string label, Rectangle rect, int rotation);
	}
}
