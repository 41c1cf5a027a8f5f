/*
 * Keeps an injection result's compounds and the document index for DocId in step; the index is
 * fetched from AcamlObjectStore on each call. AddInjectionCompound gives a compound an
 * identification item, registers its calibration curve link and appends it.
 * AddInjectionCompoundToDocumentIndex then registers the compound and its peaks. Removal and
 * clearing run the other way: contained references leave the dependency list first, then the
 * compound and its related entries leave the index, and only then the result's list. Links from
 * identified peaks to calibration curves are replaced or dropped through the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    internal class InjectionCompoundTools
    {
        internal InjectionCompoundTools(Guid docId)
        {
            DocId = docId;
        }

        internal Guid DocId { get; private set; }

        /// <summary>
        /// Registers each peak reference as a member of the item's Peaks list (flag true, with the
        /// owning list). Each peak's calibration curve reference is registered with that peak as
        /// owner (flag false, no list). A compound without an identification item or peak list adds
        /// nothing.
        /// </summary>
        private void AddContainedEntitiesOfInjectionCompoundToDocumentIndex(IInjectionCompoundType injectionCompound)
        {
            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);

            // Add peaks and peak references as dependent if any
            if (injectionCompound.Identification == null || injectionCompound.Identification.Item == null || injectionCompound.Identification.Item.Peaks == null)
            {
                return;
            }
            var item = injectionCompound.Identification.Item;
            foreach (var pk in item.Peaks)
            {
                documentIndex.Add(pk, item, injectionCompound.Identification.Item.GetType().GetProperty("Peaks"), true, item.Peaks);
                if (pk.CalibrationCurve_ID != null)
                {
                    documentIndex.Add(pk.CalibrationCurve_ID, pk, pk.GetType().GetProperty("CalibrationCurve_ID"), false);
                }
            }
        }

        /// <summary>
        /// Precondition: injectionCompound must be an InjectionCompoundType, because the direct
        /// cast below throws InvalidCastException otherwise. The compound itself is not put into
        /// the index here.
        /// </summary>
        internal void AddInjectionCompound(IInjectionResultType injectionResult, IInjectionCompoundType injectionCompound)
        {
            injectionResult = ParamValidator.CheckNotNull(injectionResult, "injectionResult");
            // A missing identification or item is replaced by an empty qualified identification,
            // so the peak link methods later find an item instead of returning early.
            if (injectionCompound.Identification == null || injectionCompound.Identification.Item == null)
            {
                injectionCompound.Identification = new InjectionCompoundIdentificationType
                {
                    Item = new QualifiedInjectionCompoundIdentificationType()
                };
            }

            // The compound's own calibration curve link is registered here;
            // RemoveContainedEntitiesOfInjectionCompoundFromDocumentIndex drops it again.
            if (injectionCompound.CalibrationCurve_ID != null)
            {
                var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
                documentIndex.Add(injectionCompound.CalibrationCurve_ID, injectionCompound, injectionCompound.GetType().GetProperty("CalibrationCurve_ID"), false);
            }
            if (injectionResult.InjectionCompounds == null)
            {
                injectionResult.InjectionCompounds = new List<InjectionCompoundType>();
            }
            injectionResult.InjectionCompounds.Add((InjectionCompoundType)injectionCompound);
        }

        /// <summary>
        /// Passes the result's current InjectionCompounds list as the owning collection. Calling it
        /// after AddInjectionCompound therefore hands the index the list that holds the compound;
        /// before that call the list may still be null.
        /// </summary>
        internal void AddInjectionCompoundToDocumentIndex(IInjectionResultType injectionResult, IInjectionCompoundType injectionCompound)
        {
            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
            documentIndex.Add(injectionCompound, injectionResult, injectionResult.GetType().GetProperty("InjectionCompounds"), true, injectionResult.InjectionCompounds);
            AddContainedEntitiesOfInjectionCompoundToDocumentIndex(injectionCompound);
        }

        /// <summary>
        /// Links the identified peak (typically from an ISTD) to the calibration
        /// curve, replacing an existing link.
        /// </summary>
        /// <param name="injectionCompound">Holds the identified peak (aggregated peak) to link to a calibration curve.</param>
        /// <param name="peakId">Identifies the peak in the aggregated peak.</param>
        /// <param name="calibrationCurveId">Identifies the calibration curve.</param>
        internal void AddOrUpdateLinkFromIdentifiedPeakToCalibrationCurve(IInjectionCompoundType injectionCompound, Guid peakId, Guid calibrationCurveId)
        {
            // Does nothing when the compound has no identification item, no peak list, or no peak
            // whose Guid equals peakId.
            if (injectionCompound.Identification == null || 
                injectionCompound.Identification.Item == null)
            {
                return;
            }

            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
            var qualifiedInjCompundIdentificationType = injectionCompound.Identification.Item; 
            if (qualifiedInjCompundIdentificationType == null || qualifiedInjCompundIdentificationType.Peaks == null)
            {
                return;
            }

            // An item without a peak list has been handled above by returning.
            var peakRef = qualifiedInjCompundIdentificationType.Peaks.FirstOrDefault(p => p.GetGuid().Equals(peakId));
            if (peakRef == null)
            {
                return;
            }

            // The old link leaves the dependency list before the property is overwritten;
            // otherwise the index would keep an entry for a reference the peak no longer holds.
            if (peakRef.CalibrationCurve_ID != null)
            {
                documentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
            }

            // The curve is stored as the string form of its Guid in a new reference object, which
            // is registered with the peak as owner.
            peakRef.CalibrationCurve_ID = new CalibrationCurveRefType { Id = calibrationCurveId.ToString() };
            documentIndex.Add(peakRef.CalibrationCurve_ID, peakRef, peakRef.GetType().GetProperty("CalibrationCurve_ID"), false);
        }

        internal bool ClearInjectionCompounds(IInjectionResultType injectionResult)
        {
            // Returns true only when a non-empty list was cleared; a null result, null list or
            // empty list returns false and changes nothing.
            var result = false;

            if (injectionResult != null && injectionResult.InjectionCompounds != null  &&  injectionResult.InjectionCompounds.Count > 0)
            {
                var docIdx = AcamlObjectStore.GetDocumentIndex(DocId);

                // remove entries from last to first
                for (int i = injectionResult.InjectionCompounds.Count - 1; injectionResult.InjectionCompounds != null && i >= 0; i--)
                {
                    // Each compound first has its contained references removed from the dependency
                    // list, then is removed from the index together with its related entries, the
                    // same order RemoveInjectionCompound uses.
                    var compound = injectionResult.InjectionCompounds[i];
                    RemoveContainedEntitiesOfInjectionCompoundFromDocumentIndex(compound);
                    docIdx.RemoveWithRelated(compound, true);
                }
                // The list is replaced by a new empty list rather than cleared in place, so any
                // other holder of the old list still sees its entries.
                injectionResult.InjectionCompounds = new List<InjectionCompoundType>();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Removes from the dependency list the compound's calibration curve link, every peak's
        /// link, the Peaks list, and the item's VirtualPeaks and InjectionCompounds lists. The
        /// compound's own index entry is left for callers to remove with RemoveWithRelated.
        /// </summary>
        internal void RemoveContainedEntitiesOfInjectionCompoundFromDocumentIndex(IInjectionCompoundType injectionCompound)
        {
            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);

            // Remove injection compound from dependency list
            documentIndex.RemoveFromDependencyList(injectionCompound.CalibrationCurve_ID);

            if (injectionCompound.Identification == null)
            {
                return;
            }
            var item = injectionCompound.Identification.Item;
            if (item == null)
            {
                return;
            }
            if (item.Peaks != null)
            {
                // Remove peaks from dependency list
                foreach (var peakRef in item.Peaks)
                {
                    documentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
                }
                documentIndex.RemoveFromDependencyList(item.Peaks);
            }
            documentIndex.RemoveFromDependencyList(item.VirtualPeaks);
            documentIndex.RemoveFromDependencyList(item.InjectionCompounds);
        }

        /// <summary>
        /// Returns true only when a compound with the given Id was found. Its dependency entries go
        /// first, then its index entries, then the list entry.
        /// </summary>
        internal bool RemoveInjectionCompound(Guid injectionCompoundId, IInjectionResultType injectionResult)
        {
            var result = false;
            if (injectionResult != null && injectionResult.InjectionCompounds != null)
            {
                var docIdx = AcamlObjectStore.GetDocumentIndex(DocId);
                var compound = injectionResult.InjectionCompounds.FindById(injectionCompoundId);
                if (compound != null)
                {
                    // Remove injection compound from dependency list
                    RemoveContainedEntitiesOfInjectionCompoundFromDocumentIndex(compound);

                    // Remove all objects from document index that have been added with this object.
                    docIdx.RemoveWithRelated(compound, true);
                    injectionResult.InjectionCompounds.Remove(compound);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns without change when there is no identification item, no peak list or no matching
        /// peak. Otherwise the link leaves the dependency list before the property is set to null,
        /// so neither the index nor the peak refers to the curve.
        /// </summary>
        internal void UnlinkIdentifiedPeakFromCalibrationCurve(IInjectionCompoundType injectionCompound, Guid peakId)
        {
            if (injectionCompound.Identification == null || 
                injectionCompound.Identification.Item == null)
            {
                return;
            }

            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
            var qualifiedInjCompundIdentificationType = injectionCompound.Identification.Item;
            if (qualifiedInjCompundIdentificationType != null && qualifiedInjCompundIdentificationType.Peaks != null)
            {
                // An item without a peak list is skipped by the check above.
                var peakRef = qualifiedInjCompundIdentificationType.Peaks.FirstOrDefault(p => p.GetGuid().Equals(peakId));

                if (peakRef != null)
                {
                    documentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
                    peakRef.CalibrationCurve_ID = null;
                }
            }
        }

        /// <summary>
        /// Unlinks the identified peak (typically from an ISTD) from the calibration
        /// curve.
        /// </summary>
        /// <param name="peakRef">Reference to aggregated peak</param>
        internal void UnlinkIdentifiedPeakFromCalibrationCurve(IPeakRefType peakRef)
        {
            if (peakRef == null)
            {
                return;
            }

            var documentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
            // The dependency entry is removed before the property is cleared because the removal
            // needs the current CalibrationCurve_ID value.
            documentIndex.RemoveFromDependencyList(peakRef.CalibrationCurve_ID);
            peakRef.CalibrationCurve_ID = null;
        }
    }
}
