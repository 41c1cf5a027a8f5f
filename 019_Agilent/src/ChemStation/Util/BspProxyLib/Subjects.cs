namespace Agilent.ChemStation.Util.BspProxyLib
{
	/// <summary>
	/// Well-known subject types a BspLink can be registered for. SELECT_CP_VAR_SUBJECT is the type a
	/// SubjectCpVar reports (STR_CPVAR | STR_CPVAR_FORM).
	/// </summary>
	public enum Subjects : uint
	{
		SELECT_CP_VAR_SUBJECT = 0x80000001,
		RSM_ORIGIN_SCP_TERMINATE = 0x20000001,
	}
}
