/*
 * Value key for a signal of one loaded document. Equality and hashing use only the document id and
 * the signal's Id string, never the signal object itself.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;

    /// <summary>
    /// Identifies a signal of a loaded ACAML document (document id and the signal's id); equal ids are equal keys.
    /// </summary>
    public sealed class AcamlSignalId : IEquatable<AcamlSignalId>
    {
        public AcamlSignalId(Guid docId, ISignalType signal)
        {
            this.DocId = docId;
            this.Signal = signal;
        }

        public Guid DocId { get; private set; }

        public ISignalType Signal { get; private set; }

        /// <summary>
        /// Two different signal objects with the same Id make one key. A null signal gives a null
        /// key, which equals only another null key of the same document.
        /// </summary>
        private string SignalKey
        {
            get { return this.Signal == null ? null : this.Signal.Id; }
        }

        public bool Equals(AcamlSignalId other)
        {
            return other != null && this.DocId == other.DocId && string.Equals(this.SignalKey, other.SignalKey, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as AcamlSignalId);
        }

        public override int GetHashCode()
        {
            return this.DocId.GetHashCode() ^ (this.SignalKey == null ? 0 : this.SignalKey.GetHashCode() * 31);
        }
    }
}
