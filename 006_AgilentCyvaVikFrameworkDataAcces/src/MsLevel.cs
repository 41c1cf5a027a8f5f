namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// MS level.
	/// </summary>
	[System.Flags]
	public enum MsLevel
	{
		MS = 1,
		MSMS = 2
	}
}
