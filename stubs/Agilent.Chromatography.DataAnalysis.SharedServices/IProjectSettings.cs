// Stand-in for the data analysis shared services contract IProjectSettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IProjectSettings : ISettings
	{
		string ProjectPath { get; }
		string DataBasePath { get; set; }
		string MethodBasePath { get; set; }
		string TemplateBasePath { get; set; }
		string AnalysisTemplateBasePath { get; set; }
		bool MethodAuditTrailEnabled { get; }
		bool AllowToPrintModifiedResultsOnClient { get; }
		bool UpdateMasterMethodDuringAcquisition { get; }
		IProjectAuditTrailSettings AllAuditTrailSettings { get; }
		IProjectAuditTrailSettings MethodAuditTrailSettings { get; }
		IProjectAuditTrailSettings ResultsAuditTrailSettings { get; }
		IProjectAuditTrailSettings SequenceAuditTrailSettings { get; }
		IEnumerable<IProjectCustomParamsSettings> SampleCustomParamsSettings { get; }
		IEnumerable<IProjectCustomParamsSettings> CompoundsCustomParamsSettings { get; }
		ISignatureLevel SignatureLevelOfCurrentUser { get; }
		IEnumerable<string> SignatureReasons { get; }
		bool LockResultsAfterSigning { get; }
		int LockResultsLevel { get; }
		void Refresh();
		Stream Serialize();
		void Deserialize(Stream stream);
	}
}
