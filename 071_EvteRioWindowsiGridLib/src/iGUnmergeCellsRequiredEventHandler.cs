namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Represents the method that will handle the UnmergeCellsRequired 
	/// event of an iGrid component.
	/// </summary>
	public delegate void iGUnmergeCellsRequiredEventHandler(object sender, iGUnmergeCellsRequiredEventArgs e);
}
