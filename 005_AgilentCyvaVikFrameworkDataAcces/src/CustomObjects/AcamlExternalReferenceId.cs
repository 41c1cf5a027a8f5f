/*
 * Immutable value key for one trace in an external raw data file: the owning document id plus a
 * path and a trace id, both compared ordinally (case-sensitive), so it can serve as a dictionary
 * or hash set key.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;

    /// <summary>
    /// Identifies a trace in an external raw data file referenced by a loaded ACAML document; equal ids are equal keys.
    /// </summary>
    public sealed class AcamlExternalReferenceId : IEquatable<AcamlExternalReferenceId>
    {
        public AcamlExternalReferenceId(Guid docId, string path, string traceId)
        {
            this.DocId = docId;
            this.Path = path;
            this.TraceId = traceId;
        }

        public Guid DocId { get; private set; }

        public string Path { get; private set; }

        public string TraceId { get; private set; }

        public bool Equals(AcamlExternalReferenceId other)
        {
            return other != null && this.DocId == other.DocId
                && string.Equals(this.Path, other.Path, StringComparison.Ordinal)
                && string.Equals(this.TraceId, other.TraceId, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as AcamlExternalReferenceId);
        }

        public override int GetHashCode()
        {
            // A null Path or TraceId hashes like an empty string. The multipliers 31 and 17 keep
            // equal Path and TraceId strings from cancelling each other under XOR.
            return this.DocId.GetHashCode() ^ ((this.Path ?? string.Empty).GetHashCode() * 31) ^ ((this.TraceId ?? string.Empty).GetHashCode() * 17);
        }
    }
}
