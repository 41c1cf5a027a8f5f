/*
 * Immutable value key for one injection inside one loaded document, compared on both guids, so the
 * same injection id in two documents gives two different keys.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;

    /// <summary>
    /// Identifies an injection within a loaded ACAML document (document id and injection id); equal ids are equal keys.
    /// </summary>
    public sealed class AcamlInjectionId : IEquatable<AcamlInjectionId>
    {
        public AcamlInjectionId(Guid docId, Guid injectionId)
        {
            this.AcamlDocId = docId;
            this.InjectionId = injectionId;
        }

        public Guid AcamlDocId { get; private set; }

        public Guid InjectionId { get; private set; }

        public bool Equals(AcamlInjectionId other)
        {
            return other != null && this.AcamlDocId == other.AcamlDocId && this.InjectionId == other.InjectionId;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as AcamlInjectionId);
        }

        public override int GetHashCode()
        {
            // Multiplying the injection hash by 31 keeps a key whose two guids are equal from
            // hashing to zero under XOR.
            return this.AcamlDocId.GetHashCode() ^ (this.InjectionId.GetHashCode() * 31);
        }

        public override string ToString()
        {
            // Both guids are written in their default hyphenated form, joined by a slash, document
            // id first.
            return this.AcamlDocId + "/" + this.InjectionId;
        }
    }
}
