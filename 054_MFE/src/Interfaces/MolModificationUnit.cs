namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// A plain modification unit: its formula and charge.
	/// </summary>
	public class MolModificationUnit : IMolModificationUnit
	{
		public string Formula { get; set; }
		public short Z { get; set; }
	}
}
