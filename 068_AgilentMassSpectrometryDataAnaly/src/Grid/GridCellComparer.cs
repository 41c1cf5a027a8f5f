using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
	/// <summary>
	/// Sort comparer the band configuration sets on its columns: compares the cells' values, empty cells first,
	/// numerically where both read as numbers.
	/// </summary>
	public class GridCellComparer : IComparer
	{
		public static readonly GridCellComparer Instance = new GridCellComparer();

		public int Compare( object x, object y )
		{
			object vx = x is UltraGridCell ? ( (UltraGridCell)x ).Value : x;
			object vy = y is UltraGridCell ? ( (UltraGridCell)y ).Value : y;
			bool nx = vx == null || vx is DBNull;
			bool ny = vy == null || vy is DBNull;
			if ( nx || ny ) {
				return nx == ny ? 0 : ( nx ? -1 : 1 );
			}
			double dx, dy;
			if ( double.TryParse( Convert.ToString( vx, System.Globalization.CultureInfo.CurrentCulture ), out dx ) &&
				 double.TryParse( Convert.ToString( vy, System.Globalization.CultureInfo.CurrentCulture ), out dy ) ) {
				return dx.CompareTo( dy );
			}
			if ( vx is string && vy is string ) {
				return string.Compare( (string)vx, (string)vy, StringComparison.CurrentCultureIgnoreCase );
			}
			return Comparer.Default.Compare( vx, vy );
		}
	}
}
