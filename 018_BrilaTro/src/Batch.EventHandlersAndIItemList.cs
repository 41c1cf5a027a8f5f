/*
 * Declares event delegate types for sample, peak, hit, x-range and sample-set notifications, plus
 * an interface for a batch-owned item collection. Each delegate except the parameterless batch
 * delegate takes a sender and a typed argument object.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BrilaTro
{
    public delegate void SampleEventHandler(object sender, SampleEventArgs e);
    public delegate void PeakEventHandler(object sender, PeakEventArgs e);
    public delegate void PeaksEventHandler(object sender, PeaksEventArgs e);
    public delegate void HitEventHandler(object sender, HitEventArgs e);
    public delegate void XRangeEventHandler(object sender, XRangeEventArgs e);
    public delegate void BatchEventHandler();
    public delegate void SamplesEventHandler(object sender, SamplesEventArgs e);
    /// <summary>
    /// Extends the non-generic IEnumerable, so a foreach over an implementer yields object unless
    /// cast. Its members cover stream persistence, re-indexing, modified and selection state, and
    /// passing those changes on to handlers.
    /// </summary>
    public interface IItemList : System.Collections.IEnumerable
    {
        Type GetType();
        void ReadFromStream(Stream stream);
        void WriteToStream(Stream stream, bool includeCachedValues = true);
        void ReIndexPrimary();
        void ReReference();
        void ReIndex();
        void Clear();
        void Add(Item item);
        void SetItemModified();
        void SetListModified();
        void InvokeChangeHandlers();
        void ClearModified();
        List<Item> GetSelection { get; }
        void InvokeSelectionHandlers();
        void ClearSelectionChanged();
        Batch GetBatch();
        void RemoveFromSelectionAndCurrent(Item item);

    }
}
