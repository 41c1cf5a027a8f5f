/*
 * Tracks the last-modified timestamp of versioned ACAML objects, and for injection measurement
 * data also its external result path, so later calls can tell whether an object differs from what
 * was recorded. Update records the current values, and HasChanged compares an object against them.
 * Both accept a single object, a sequence or a whole ACAML document, and the larger forms call the
 * smaller ones. The two dictionaries are shared state, each guarded by locking on itself. The
 * timestamp lock is always taken before the path lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    internal class AcamlModifiedCache : IDisposable
    {
        private bool _disposed;
        /// <summary>
        /// Holds the last recorded timestamp for each object. Only objects whose Info has
        /// LastModifiedDateSpecified set are ever added.
        /// </summary>
        private readonly IDictionary<IGenericVersionedObjectType, DateTime> _acamlObjectToLastModifed = new Dictionary<IGenericVersionedObjectType, DateTime>();
        /// <summary>
        /// Holds the last recorded external result path for each injection measurement object,
        /// which may be null. Entries are added only after the object's timestamp has passed the
        /// same checks as in the timestamp dictionary.
        /// </summary>
        private readonly IDictionary<IInjectionMeasDataType, string> _injectionMeasDataToExternalResultPath =
            new Dictionary<IInjectionMeasDataType, string>();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Counts only objects in the timestamp dictionary, not the path entries.
        /// </summary>
        public int Count
        {
            get
            {
                lock (_acamlObjectToLastModifed)
                {
                    return _acamlObjectToLastModifed.Count;
                }
            }
        }

        public void Update(IGenericVersionedObjectType acamlObject)
        {
            if (acamlObject == null)
            {
                return;
            }

            // Objects without a specified timestamp are not tracked, so HasChanged later reports
            // false for them rather than true.
            if (acamlObject.Info == null || !acamlObject.Info.LastModifiedDateSpecified)
            {
                return;
            }

            lock (_acamlObjectToLastModifed)
            {
                DateTime lastModified;
                if (_acamlObjectToLastModifed.TryGetValue(acamlObject, out lastModified))
                {
                    if (!acamlObject.Info.LastModifiedDate.Equals(lastModified))
                    {
                        _acamlObjectToLastModifed[acamlObject] = acamlObject.Info.LastModifiedDate;
                    }
                }
                else
                {
                    _acamlObjectToLastModifed.Add(acamlObject, acamlObject.Info.LastModifiedDate);
                }
            }

            // The timestamp lock is released before the path lock is taken here. Nested calls from
            // the batch overloads still hold the outer timestamp lock, and lock re-entry on the
            // same thread makes that legal.
            var injectionMeasData = acamlObject as IInjectionMeasDataType;
            if (injectionMeasData != null)
            {
                lock (_injectionMeasDataToExternalResultPath)
                {
                    string lastPath;
                    if (_injectionMeasDataToExternalResultPath.TryGetValue(injectionMeasData, out lastPath))
                    {
                        if (injectionMeasData.ExternalResultPath != lastPath)
                        {
                            _injectionMeasDataToExternalResultPath[injectionMeasData] = injectionMeasData.ExternalResultPath;
                        }
                    }
                    else
                    {
                        _injectionMeasDataToExternalResultPath.Add(injectionMeasData, injectionMeasData.ExternalResultPath);
                    }
                }
            }
        }

        public void Update(IEnumerable<IGenericVersionedObjectType> acamlObjects)
        {
            if (acamlObjects == null)
            {
                return;
            }

            // Holding the lock across the whole loop lets other threads see the sequence either
            // entirely before or entirely after this batch for timestamps; the per-object lock
            // inside re-enters without blocking.
            lock (_acamlObjectToLastModifed)
            {
                foreach (var acamlObject in acamlObjects)
                {
                    Update(acamlObject);
                }
            }
        }

        public void Update(IACAML acaml)
        {
            if (acaml == null)
            {
                return;
            }

            // Collections returned as null are skipped by the sequence overload.
            lock (_acamlObjectToLastModifed)
            {
                Update(acaml.GetMethods());
                Update(acaml.GetInstruments());
                Update(acaml.GetSeparationMedia());
                Update(acaml.GetSampleSetupContexts());
                Update(acaml.GetSampleMeasDataContexts());
                Update(acaml.GetSampleSetups());
                Update(acaml.GetSampleMeasData());

                Update(acaml.GetInjectionMeasData());
                Update(acaml.GetInjectionResults());
            }
        }

        /// <summary>
        /// Throws on null, unlike Update, which ignores null.
        /// </summary>
        public bool HasChanged(IGenericVersionedObjectType acamlObject)
        {
            ParamValidator.CheckNotNull(acamlObject, "acamlObject");

            // An untracked object has nothing to compare against, so it is treated as unchanged.
            if (acamlObject.Info == null || !acamlObject.Info.LastModifiedDateSpecified)
            {
                return false;
            }

            var injectionMeasData = acamlObject as IInjectionMeasDataType;

            lock (_acamlObjectToLastModifed)
            {
                DateTime lastModified;
                // If the object is absent from the dictionary, the method falls through to return
                // true. For example, an object recorded at 10:00 and now stamped 10:05 reports
                // true until Update records 10:05.
                if (_acamlObjectToLastModifed.TryGetValue(acamlObject, out lastModified))
                {
                    var hasGenericVersionedObjectChanged = !lastModified.Equals(acamlObject.Info.LastModifiedDate);

                    // A timestamp change decides the result on its own. Only injection measurement
                    // data with an unchanged timestamp goes on to compare its external result
                    // path.
                    if (hasGenericVersionedObjectChanged || injectionMeasData == null)
                    {
                        return hasGenericVersionedObjectChanged;
                    }

                    // The lock order is timestamp then path, as in Update; reversing it in either
                    // method could let two threads deadlock.
                    lock (_injectionMeasDataToExternalResultPath)
                    {
                        string lastPath;
                        if (_injectionMeasDataToExternalResultPath.TryGetValue(injectionMeasData, out lastPath))
                        {
                            return injectionMeasData.ExternalResultPath != lastPath;
                        }

                        // A timestamp entry with no path entry counts as a change.
                        return true;
                    }
                }
            }

            return true;
        }

        public bool HasChanged(IEnumerable<IGenericVersionedObjectType> acamlObjects)
        {
            ParamValidator.CheckNotNull(acamlObjects, "acamlObjects");

            lock (_acamlObjectToLastModifed)
            {
                // Any stops at the first changed object; an empty sequence gives false.
                if (acamlObjects.Any(HasChanged))
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasChanged(IACAML acaml)
        {
            ParamValidator.CheckNotNull(acaml, "acaml");

            lock (_acamlObjectToLastModifed)
            {
                // Evaluation short-circuits, so collections after the first one that has a change
                // are not examined.
                return
                    HasChanged(acaml.GetSampleSetupContexts()) ||
                    HasChanged(acaml.GetSampleMeasDataContexts()) ||
                    HasChanged(acaml.GetSampleSetups()) ||
                    HasChanged(acaml.GetSampleMeasData()) ||
                    HasChanged(acaml.GetInjectionMeasData()) ||
                    HasChanged(acaml.GetMethods()) ||
                    HasChanged(acaml.GetInstruments()) ||
                    HasChanged(acaml.GetSeparationMedia()) ||
                    HasChanged(acaml.GetInjectionResults());
            }
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Dispose empties only the timestamp dictionary; after that, tracked objects report as
            // changed until they are updated again.
            _acamlObjectToLastModifed.Clear();
            _disposed = true;
        }
    }
}
