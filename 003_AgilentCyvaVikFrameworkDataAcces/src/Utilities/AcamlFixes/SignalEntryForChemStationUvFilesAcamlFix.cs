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
    /// Fix signal entry for spectra uv files. In ChemStation 12.17 and above, BalFiles are now
    /// generated for manually processed UvFiles. These BalFile signal entries in ACAML
    /// have now the type "BasellineChromatogram". A spectra signal entry needs to be added for these UvFiles.
    /// </summary>
    internal sealed class SignalEntryForChemStationUvFilesAcamlFix : IAcamlFix
    {
        /// <summary>
        /// Gets the order number in which the fixes should be applied.
        /// </summary>
        public Int32 OrderNumber
        {
            // Runs before the MS fix (50).
            get { return 40; }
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

            // True as soon as any ".uv" item has no signal named like the file without dots, for
            // example "DAD1A.uv" needs "DAD1Auv". Unlike Apply, this check does not skip "BAL"
            // files, so a BAL file with no signal can make this return true while Apply changes
            // nothing.
            return acaml.Doc.Content.Injections.MeasData.Any(injectionMeasData =>
                injectionMeasData.BinaryData.GetBinaryDataItems()
                    .Where(b => b.Name.EndsWith(".uv", StringComparison.OrdinalIgnoreCase)).Select(
                        binaryDataItem => new {injectionMeasData, binaryDataItems = new[] {binaryDataItem}})
                    .SelectMany(a => a.binaryDataItems, (a, binaryDataItem) => new {a.injectionMeasData, binaryDataItem})
                    .Select(a => new {a.injectionMeasData, signalName = a.binaryDataItem.Name.Replace(".", String.Empty)})
                    .Select(
                        acs => acs.injectionMeasData.Signals.FirstOrDefault(s => s.Name.Equals(acs.signalName, StringComparison.OrdinalIgnoreCase)))
                    .Any(signal => signal == null));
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
                var binaryDataItems = injectionMeasData.BinaryData.GetBinaryDataItems()
                    .Where(b => b.Name.EndsWith(".uv", StringComparison.OrdinalIgnoreCase)
                                && ((b.Name.ToUpperInvariant()).Contains("BAL") == false));

                foreach (var binaryDataItem in binaryDataItems)
                {
                    // Every dot is removed, not only the extension's, so "a.b.uv" gives "abuv".
                    var signalName = binaryDataItem.Name.Replace(".", String.Empty);
                    // Matching ignores case, so an existing "dad1auv" counts as present and no
                    // duplicate is added.
                    var signalEntryDoesNotExist = !injectionMeasData.Signals.Any(s => s.Name.Equals(signalName, StringComparison.OrdinalIgnoreCase));
                    if (signalEntryDoesNotExist)
                    {
                        var spectraSignalDescription = signalName + " " + "Spectra";
                        // Created with an empty GUID and linked to the UV binary item. Unlike the
                        // MS fix, no detector name is set.
                        injectionMeasData.Signals.Add(ObjectFactory.CreateSignalType(signalName, spectraSignalDescription, "Spectra", null, Guid.Empty, binaryDataItem));
                        isChanged = true;
                    }
                }
            }

            return isChanged;
        }
    }
}
