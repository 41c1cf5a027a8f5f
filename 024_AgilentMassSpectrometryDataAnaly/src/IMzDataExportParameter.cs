/*
 * Gathers the settings for an mzData export: export options, peak filters and charge-state
 * assignment for MS and MS/MS, TOF peak finder parameters, and an output file name with a
 * UseDefaultFileName flag; Clone and Equals are typed to this interface.
 */
using System;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.MassSpectrometry.DataAnalysis.Compound;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.MassSpectrometry.DataAnalysis.Preferences;
using Agilent.MassSpectrometry.DataAnalysis.NegativeFindMolecularFeatures;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.DataAnalysis.Messaging;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface IMzDataExportParameter : ICloneable
	{
        	IPSetMzDataExportOptions MzDataExportOptions { get; set; }
		/// <summary>
		/// MS and MS/MS each get their own filter and charge-state parameter sets.
		/// </summary>
		IPSetPeakFilter MsPeakFilters { get; set; }
		IPSetPeakFilter MsMsPeakFilters { get; set; }
		IPSetChargeStateAssignment MsChargeStateParameters { get; set; }
		IPSetChargeStateAssignment MsMsChargeStateParameters { get; set; }
		IPSetTofPeakFinder TofPeakFindParameters { get; set; }
        Boolean UseDefaultFileName { get; set; }
        String FileName { get; set; }
        IMzDataExportParameter Clone();
        Boolean Equals(IMzDataExportParameter other);
	}
}
