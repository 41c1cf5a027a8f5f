/*
 * Bundles the parameter sets a library search uses: single and multiple library selection,
 * unit-mass and accurate-mass search settings, a general search-settings base, a peak filter, file
 * information and an IsGCData flag.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.MassSpectrometry.DataAnalysis.NegativeFindMolecularFeatures;
using Agilent.CyvaVik.Framework.DataAnalysis.Chromatography;
using Agilent.CyvaVik.Framework.DataAnalysis.SpectralData;
using Agilent.MassSpectrometry.DataAnalysis.Res;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ILibrarySearchSettings
    {
        IPSetMultipleLibrarySelection MultiLibrarySelection { get; set; }
        IPSetLibrarySearch UnitMassSearchSettings { get; set; }
        IPSetLibrarySearchLC AccurateMassSearchSettings { get; set; }
	    IPSetPeakFilter PeakFilter { get; set; }
        IBDAFileInformation FileInformation { get; set; }
	    IPSetLibrarySelection LibrarySelection { get; set; }
	    IPSetLibrarySearchBase SearchSettings { get; set; }
	    Boolean IsGCData { get; set; }
    }
}
