/*
 * Adds, replaces, clears and aggregates the peaks of an injection signal result. The static
 * helpers work on the Peaks list, and clearing also uses a caller-supplied document index. An
 * instance is bound to one document through DocId and the ResourcesProvider it fetches, which
 * supplies the calibration curves for peak aggregations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    internal class PeakTools
    {
        private readonly ResourcesProvider resourcesProvider;

        internal PeakTools(Guid docId)
        {
            DocId = docId;
            resourcesProvider = DataProviderFactory.Instance.GetProvider<ResourcesProvider>(DocId);
        }

        internal Guid DocId { get; private set; }

        internal static void AddPeak(IPeakType peak, IInjectionSignalResultType signalResult)
        {
            if (signalResult.Peaks == null)
            {
                // add new list
                signalResult.Peaks = new List<PeakType>();
            }

            signalResult.Peaks.Add((PeakType)peak);
        }

        /// <summary>
        /// Returns true only if at least one peak was removed; a null result or list, or an empty
        /// list, gives false. The list is cleared in place, unlike ClearInjectionCompounds, which
        /// replaces it.
        /// </summary>
        internal static bool ClearPeaks(IInjectionSignalResultType signalResult, AcamlDocumentIndex documentIndex)
        {
            var result = false;
            if (signalResult != null && signalResult.Peaks != null)
            {
                // remove entries from last to first
                for (int i = signalResult.Peaks.Count - 1; signalResult.Peaks != null && i >= 0; i--)
                {
                    RemoveCalibrationCurveLinkFromPeakRefInDocumentIndex(signalResult.Peaks[i].GetGuid(), documentIndex);
                    documentIndex.RemoveWithRelated(signalResult.Peaks[i], true);
                    result = true;
                }
                signalResult.Peaks.Clear();
            }

            return result;
        }

        /// <summary>
        /// Yields one aggregation per peak reference that has a calibration curve link and whose Id
        /// matches a peak, in peakRefs order; other references are skipped. The curve is looked up
        /// before the peak match, even for references that are then skipped.
        /// </summary>
        internal IEnumerable<IIdentifiedPeakAggregation> GetPeakAggregationsWithCalibCurves(IEnumerable<IPeakRefType> peakRefs, IEnumerable<IPeakType> peaks, IInjectionCompoundType injectionCompound)
        {
            var identifiedPeakAggregations = new List<IIdentifiedPeakAggregation>();
            var peakList = peaks.ToList();

            foreach (var peakRef in peakRefs)
            {
                if (peakRef.CalibrationCurve_ID != null)
                {
                    var calibrationCurve = resourcesProvider.GetCalibrationCurve(peakRef.CalibrationCurve_ID.TryGetGuid());

                    var peak = peakList.FirstOrDefault(p => p != null && p.Id.Equals(peakRef.Id));
                    if (peak != null)
                    {
                        identifiedPeakAggregations.Add(new IdentifiedPeakAggregation(peak, peakRef.CalibPeakRole,
                            calibrationCurve, injectionCompound, DocId));
                    }
                }
            }

            return identifiedPeakAggregations;
        }

        internal static void UpdatePeak(IPeakType peak, IInjectionSignalResultType signalResult)
        {
            if (signalResult == null)
            {
                return;
            }

            // Keeps the position of the peak with the same Guid: for [A, B, C] and a new B, index
            // is 1, removal leaves [A, C], and the new B is inserted at 1. If no old peak exists,
            // IndexOf gives -1 and the new peak is appended.
            var oldPeak = signalResult.Peaks.FindById(peak.GetGuid());
            var newPeak = peak as PeakType;

            var index = signalResult.Peaks.IndexOf(oldPeak);
            signalResult.Peaks.Remove(oldPeak);

            if (signalResult.Peaks.Count == 0 || signalResult.Peaks.Count <= index || index < 0)
            {
                signalResult.Peaks.Add(newPeak);
                return;
            }

            signalResult.Peaks.Insert(index, newPeak);
        }

        /// <summary>
        /// Keeps the index entries related to the peak whose instance is a PeakRefType with a
        /// calibration curve link, and removes each link from the dependency list. The
        /// CalibrationCurve_ID properties themselves stay set.
        /// </summary>
        private static void RemoveCalibrationCurveLinkFromPeakRefInDocumentIndex(Guid peakId, AcamlDocumentIndex documentIndex)
        {
            var relatedPeakReferences = documentIndex.GetRelatedObjects(peakId);
            if (relatedPeakReferences == null)
            {
                return;
            }
            var relatedObjects = relatedPeakReferences.Select(relatedPeakReference => relatedPeakReference.Instance as PeakRefType);

            foreach (var peakRef in relatedObjects.Where(peakRef => peakRef != null && peakRef.CalibrationCurve_ID != null))
            {
                documentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
            }
        }
    }
}
