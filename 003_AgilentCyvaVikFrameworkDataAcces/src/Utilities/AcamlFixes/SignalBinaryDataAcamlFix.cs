using System.IO;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
	/// <summary>
	/// Resolves missing chromatogram binary data of ChemStation data acquisition.
	/// ChemStation might not write chromatogram binary data contained in the 
	/// .ch files in the xml file. Instead it might just write a reference 
	/// to the .ch directory within the .D directory in the xml file.
	/// This Fix fixes this behavior by adding the missing binary data for all
	/// chromatogram signals.
	/// </summary>
	internal sealed class SignalBinaryDataAcamlFix : IAcamlFix
	{
		private const string ExtractedChromatogram = "ExtractedChromatogram";
		private const string ExtractedSpectrum = "ExtractedSpectrum";

		#region IACAML FIX

		/// <summary>
		/// Gets the Order Number.
		/// </summary>
		public int OrderNumber
		{
			get
			{
				// Fixes run ordered by this number, so this one runs before the baseline fix at
				// 200.
				return 30;
			}
		}

		/// <summary>
		/// Method applies the Fix.
		/// </summary>
		/// <param name="pathHelper">IPathHelper.</param>
		/// <param name="acaml">IACAML.</param>
		/// <returns>Whether contents where changed or not.</returns>
		public bool Apply(IPathHelper pathHelper, IACAML acaml)
		{
			acaml = ParamValidator.CheckNotNull(acaml, "acaml");

			bool wasFixed = false;

			// First determine signals which could not be extracted.

			var injectionMeasDataToSignals = acaml.Doc.Content.Injections.MeasData.Where(m => m.Signals != null).ToDictionary(m => m, m => m.Signals);

			var signalsToRemove = new System.Collections.Generic.List<string>();

			foreach (var injectionMeasDataToSignal in injectionMeasDataToSignals)
			{
				foreach (var signal in injectionMeasDataToSignal.Value)
				{
					// See method comments (ticket 88874), the fix has to take two
					// use cases of the ChemStation adapter into account.

					// 1. CASE: If the .ch directory contains a data item one-to-one named like the
					// signal we fix it by found data item.
					// The data item name might also be named by
					// signal name + "," + some additional information
					// (from ChemStation 3.08 in ticket 87390).
					var dataItem = GetBinaryDataItem(injectionMeasDataToSignal.Key, signal) ??
					               GetBinaryDataItemFromEZChromDirItem(injectionMeasDataToSignal.Key);

					if (dataItem != null)
					{
						// Any existing BinaryData on the signal is replaced, not merged, with a
						// list holding just this one item.
						signal.BinaryData = new BinaryDataType
						{
							DataItems = new System.Collections.Generic.List<BinaryDataItemType>
							{
								dataItem as BinaryDataItemType
							}
						};
						wasFixed = true;
					}
					else
					{
						// 2. CASE: If the .ch directory does not contain corresponding data item
						// the .ch directory reference must be contained in the injection. See ticket 89530.
						var application = acaml.Doc.DocInfo.CreatedByApplication.Item as AgilentAppType;
						// The removal case applies only when the document itself, or its original
						// creator, is the application identified by Item001; other documents keep
						// a signal that has no data.
						if ((application != null && application.Name == AgilentApplicationEnum.Item001) ||
						    acaml.Doc.DocInfo.GetOriginalApplicationName() ==
						    AgilentApplicationEnum.Item001)
						{
							// Identification via SignalTypeExtensions.IsCreatedByChemStationAdapter() is not possible.
							// It accounts to all ChemStation signals not only to EIC signals.
							if (injectionMeasDataToSignal.Key.AcquisitionSoftware.StartsWith("ChemStation", System.StringComparison.Ordinal) &&
							    !signal.Name.StartsWith("MSD", System.StringComparison.OrdinalIgnoreCase) &&
							    !signal.Description.ToUpperInvariant().Contains("EIC"))
							{
								// Only the id is recorded here because removing from the Signals
								// list while it is being enumerated would throw; the signal is
								// dropped after the inner loop finishes.
								signalsToRemove.Add(signal.Id);
								wasFixed = true;
							}
						}
					}
				}
				// The list is shared across all injections and never cleared, so ids collected for
				// an earlier injection are passed again for each later injection; removal by id
				// simply finds nothing there.
				if (signalsToRemove.Any())
				{
					RemoveSignals(signalsToRemove, injectionMeasDataToSignal.Key, acaml);
				}
			}

			return wasFixed;
		}

		/// <summary>
		/// Method determines whether the fix is necessary for the given IACAML instance.
		/// </summary>
		/// <param name="pathHelper">IPathHelper.</param>
		/// <param name="acaml">IACAML.</param>
		/// <returns>True if the given IACAML instance needs the fix.</returns>
		public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
		{
			acaml = ParamValidator.CheckNotNull(acaml, "acaml");

			if (acaml.Doc.Content.Injections == null ||
				acaml.Doc.Content.Injections.MeasData == null)
			{
				return false;
			}

			var signals = acaml.Doc.Content.Injections.MeasData
				.Where(m => m.Signals != null)
				.SelectMany(m => m.Signals)
				.Cast<ISignalType>().ToList();

			// Despite its name, this selects signals whose BinaryData is null; any such signal
			// makes the fix necessary.
			var notEmptySignals = signals.Where(signal => signal.BinaryData == null);
			if (notEmptySignals.Any())
			{
				return true;
			}

			// Past the null check every signal has BinaryData, and a null or empty file reference
			// in any of them also requires the fix.
			return signals
				.Select(signal => signal.BinaryData.GetRelativeDataFileReferences())
				.Any(fileReferences => fileReferences.Any(string.IsNullOrEmpty));
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Try to get the binary signal data from corresponding binary data item.
		/// </summary>
		/// <param name="injectionMeasData">InjectionMeasDataType.</param>
		/// <param name="signal">ISignalType.</param>
		/// <returns>Instance of IBinaryDataItemType or null if not found.</returns>
		private static IBinaryDataItemType GetBinaryDataItem(
			InjectionMeasDataType injectionMeasData,
			ISignalType signal)
		{
			// check if there are binary data items which can be used
			var binaryDataItems = injectionMeasData.BinaryData.GetBinaryDataItems().ToList();
			// good case
			if (binaryDataItems.Count() == 1 &&
				!binaryDataItems[0].Name.EndsWith(".ch", System.StringComparison.OrdinalIgnoreCase))
			{
				return binaryDataItems[0];
			}

			// if not CyvaVik DataAnalysis cannot handle this properly, we must search
			// compare without blanks
			var signalName = signal.Name.Replace(" ", string.Empty);
			// remove : "R7FT61 Q3 TIC1,     0 #"
			// ouch even "Spectrum  Detector #"?!?! blah and "Ug  2   ..."
			// _any_ char followed by multiple spaces is abitrary (UV_VIS ... )
			// look for a comma in string and remove it and everything behind it
			var loc = signalName.IndexOf(",", System.StringComparison.OrdinalIgnoreCase);
			if (loc != -1)
				signalName = signalName.Substring(0, loc);
			
			var matchingItem = binaryDataItems.FirstOrDefault(dataItem =>
			{
				var itemNameNoExt = System.IO.Path.GetFileNameWithoutExtension(dataItem.Name);
				// This is a substring test, so a signal named "DAD1" also matches an item named
				// "DAD10"; the first match in item order wins.
				return itemNameNoExt != null &&
					(itemNameNoExt.IndexOf(signalName, System.StringComparison.OrdinalIgnoreCase) != -1);
			});

			return matchingItem;
		}

		/// <summary>
		/// Method treats the special case that the chromatogram extraction data from ChemStation
		/// which should be in the .ch directory is NOT in the .ch directory but in the .D directory
		/// which is by definition not valid in CyvaVik data formats.
		/// (refer ticket 89530)
		/// </summary>
		/// <param name="injectionMeasData">InjectionMeasDataType.</param>
		/// <returns>Instance of IBinaryDataItemType or null if not found.</returns>
		private static IBinaryDataItemType GetBinaryDataItemFromEZChromDirItem(
			InjectionMeasDataType injectionMeasData)
		{
			// Get binary directory reference.
			IBinaryDataItemType dataItem = null;
			var binDirectory = injectionMeasData.BinaryData.GetBinaryDirItems().FirstOrDefault();

			if (binDirectory != null)
			{
				// Only a directory that is neither a .ch nor a .d folder is turned into a data
				// item; its name is used as both item name and reference.
				if (!binDirectory.Name.EndsWith(".ch", System.StringComparison.OrdinalIgnoreCase) &&
					!binDirectory.Name.EndsWith(".d", System.StringComparison.OrdinalIgnoreCase))
				{
					// Create a BinaryDataItemType from the BinaryDataDirectoryType.
					dataItem = ObjectFactory.CreateBinaryDataItem(binDirectory.Name, binDirectory.Name);
				}
			}
			return dataItem;
		}

		/// <summary>
		/// Removes the signal as well as all signal results related to the given signals
		/// from the InjectionMeasDataType and the InjectionResultType (same id) respectively.
		/// </summary>
		/// <param name="signalsToRemove">
		/// System.Collections.Generic.IEnumerable of type string. For all signal ids given in this collection
		/// the corresponding signal and the corresponding signal results shall be removed.
		/// </param>
		/// <param name="injectionMeasData">
		/// InjectionMeasDataType from which the signals must be removed.
		/// </param>
		/// <param name="acaml">
		/// IACAML which contains the InjectionMeasDataType passed with parameter injectionMeasData.
		/// </param>
		private static void RemoveSignals(System.Collections.Generic.IEnumerable<string> signalsToRemove,
											IInjectionMeasDataType injectionMeasData,
											IACAML acaml)
		{
			foreach (var signalId in signalsToRemove)
			{
				// Results are looked up per signal id; when the document has no Results list, only
				// the signal itself is removed.
				injectionMeasData.Signals.RemoveAll(s => s.Id == signalId);

				// Maybe there are signal results for the not extracted signals.
				// These signal results must be removed, too.
				var injectionResult = acaml.Doc.Content.Injections.Results != null ?
					acaml.Doc.Content.Injections.Results.FirstOrDefault(i => i.InjectionMeasData_ID.Id == injectionMeasData.Id) : null;

				if (injectionResult != null && injectionResult.SignalResults != null)
				{
					injectionResult.SignalResults.RemoveAll(s => s.Signal_ID.Id == signalId);
				}
			}
		}

		#endregion
	}
}
