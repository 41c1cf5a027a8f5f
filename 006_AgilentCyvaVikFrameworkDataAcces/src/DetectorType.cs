namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Kind of detector that produced a signal.
	/// </summary>
	public enum DetectorType
	{
		Unknown,
		Adc,
		Afc,
		Ce,
		Dad,
		Dfpd,
		Ecd,
		Elsd,
		Fid,
		Fld,
		Fpd,
		Mecd,
		Ms,
		Msms,
		Mwd,
		Npd,
		Rid,
		Tcd,
		Tst,
		Uv,
		Vwd
	}
}
