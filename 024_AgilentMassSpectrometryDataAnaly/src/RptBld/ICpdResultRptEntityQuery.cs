namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
	/// <summary>
	/// Intented to support the reporting of predictive results for an given IRptEntityCpd.
	/// This results info is transformed to an appropreit IRptEntity for reporting.
	/// </summary>
	public interface ICpdResultRptEntityQuery
	{
		/// <summary>
		/// Returns report entities for the result types in missingTypes for one compound entity,
		/// read through dataAccess and shaped by resultOptions.
		/// </summary>
		IRptEntity[] MissingCpdResultEntities(
			IRptEntityCpd cpdEntity,
			IDataAccess dataAccess,
			CpdDataObjectType missingTypes,
			IParameterSet resultOptions);
	}
}
