using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
    /// <summary>
    /// Fix tic and eic signal entries for spectra matrixes. Since we introduced the MsdSpectraMatrixFileSerializer,
    /// the acaml files generated in previous version do not have the complete signal entries. 
    /// 1. We need to update the tic signal entries by removing them and then adding the new tic ms metadata entries.
    /// 2. We need to add the new eic signal entries.
    /// </summary>
    internal sealed class SignalEntryForChemStationMsFilesAcamlFix : IAcamlFix
    {
        private const String ExtractedChromatogram = "ExtractedChromatogram";
        private const String Spectra = "Spectra";

        /// <summary>
        /// Gets the order number in which the fixes should be applied.
        /// </summary>
        public Int32 OrderNumber
        {
            // Fixes run by ascending order number, so this one runs after the UV fix (40).
            get { return 50; }
        }

        /// <summary>
        /// Determines whether this instance can apply the fix to the specified ACAML file.
        /// </summary>
        public Boolean NeedsFix(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            if (acaml.Doc.Content.Injections == null || acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // Any document with measurement data is treated as needing the fix; Apply decides what
            // actually changes.
            return true;
        }

        /// <summary>
        /// Prepares a default ACAML file
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Will be disposed when the main data storage is disposed.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Extracting parts of the fix apply would only make the complexity worse.")]
        public Boolean Apply(IPathHelper pathHelper, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            var isChanged = false;
            foreach (var injectionMeasData in acaml.Doc.Content.Injections.MeasData)
            {
                // Only binary items whose name ends in ".ms" are handled, matched
                // case-insensitively, for example "MSD1.MS" or "msd1.ms".
                var binaryDataItems = injectionMeasData.BinaryData.GetBinaryDataItems()
                    .Where(b => b.Name.EndsWith(".ms", StringComparison.OrdinalIgnoreCase));

                // Null when there are no results or none point at this measurement data;
                // RemoveTics then only drops the signal entries.
                var injectionResult = acaml.Doc.Content.Injections.Results == null
                    ? null
                    : acaml.Doc.Content.Injections.Results.FirstOrDefault(i =>
                        i.InjectionMeasData_ID != null && i.InjectionMeasData_ID.Id.Equals(injectionMeasData.Id));

                foreach (var binaryDataItem in binaryDataItems)
                {
                    // Upper-cases the name before stripping the extension, so "msd1.ms" gives
                    // "MSD1". Every later name match ignores case, so the upper-case form still
                    // finds lower-case signal names.
                    var spectraMatrixName = binaryDataItem.Name.ToUpperInvariant().Replace(".MS", String.Empty);

                    // Order matters. EICs are relinked first, and the TIC ("MSD1tic") is removed
                    // before the spectra signal "MSD1" is added. The EIC prefix match would also
                    // catch a TIC whose description contains "EIC", so that one is removed in the
                    // next step anyway.
                    UpdateExistingEics(spectraMatrixName, injectionMeasData, binaryDataItem);
                    RemoveTics(spectraMatrixName, injectionMeasData, injectionResult);
                    CreateSignalForSpectraMatrix(spectraMatrixName, injectionMeasData, binaryDataItem);

                    // Reports a change for every ".ms" item, even when nothing was relinked,
                    // removed or added.
                    isChanged = true;
                }
            }

            return isChanged;
        }

        private static void CreateSignalForSpectraMatrix(string spectraMatrixName, InjectionMeasDataType injectionMeasData,
            BinaryDataItemType binaryDataItem)
        {
            // An existing spectra signal with this exact name is kept, so running the fix again
            // adds no duplicate.
            var spectraSignalPresent = injectionMeasData.Signals.Any(s => s.Name.Equals(spectraMatrixName, StringComparison.OrdinalIgnoreCase));
            if (spectraSignalPresent)
            {
                return;
            }

            var signalDescription = spectraMatrixName + " " + Spectra;
            // The spectra signal is created with an empty GUID and links to the ".ms" binary item
            // itself.
            var signalEntry = ObjectFactory.CreateSignalType(spectraMatrixName, signalDescription, Spectra, null, Guid.Empty, binaryDataItem);
            signalEntry.DetectorName = "msd";
            injectionMeasData.Signals.Add(signalEntry);
        }

        private static void UpdateExistingEics(string spectraMatrixName, InjectionMeasDataType injectionMeasData,
            BinaryDataItemType binaryDataItem)
        {
            //// Since start time is added to eic file names, search for the patern {spectraMatrix} eic-{startTime}
            //// to identify the eic signal entries
            var eicPattern = new Predicate<SignalType>(s => s.Name.StartsWith(spectraMatrixName, StringComparison.OrdinalIgnoreCase) && s.Description.ToUpperInvariant().Contains("EIC"));
            // Lazy query over Signals. The loop only changes properties and never adds or removes
            // entries, so enumerating while iterating is fine.
            var eicSignals = injectionMeasData.Signals.Where(s => eicPattern(s));
            foreach (var eicSignalType in eicSignals)
            {
                // Each EIC gets its own new binary-data list that holds only the ".ms" item,
                // replacing any earlier links.
                eicSignalType.BinaryData = new BinaryDataType { DataItems = new System.Collections.Generic.List<BinaryDataItemType> { binaryDataItem } };
                eicSignalType.Type = ExtractedChromatogram;
            }
        }

        private static void RemoveTics(string spectraMatrixName, IInjectionMeasDataType injectionMeasData, InjectionResultType injectionResult)
        {
            if (injectionResult != null && injectionResult.SignalResults != null)
            {
                // Result entries are cleared before the TIC signals are removed, because the
                // signal ids are needed to find those result entries.
                var ticSignals = injectionMeasData.Signals.Where(s => s.Name.Equals(spectraMatrixName + "tic", StringComparison.OrdinalIgnoreCase));
                var removedSignalResults = 0;
                foreach (var ticSignalType in ticSignals)
                {
                    removedSignalResults += injectionResult.SignalResults.RemoveAll(s =>
                        s.Signal_ID != null && s.Signal_ID.Id.Equals(ticSignalType.Id));
                }

                // When TIC signal results were removed, clears all injection compounds of the result,
                // not only those of the TIC, because they may refer to the removed signal results.
                if (removedSignalResults > 0)
                {
                    injectionResult.InjectionCompounds = null;
                }
            }

            // Runs even without results, so the stale TIC signal entries are always dropped.
            injectionMeasData.Signals.RemoveAll(s => s.Name.Equals(spectraMatrixName + "tic", StringComparison.OrdinalIgnoreCase));
        }
    }
}
