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
            this.DocId = docId;
            this.InjectionId = injectionId;
        }

        public Guid DocId { get; private set; }

        public Guid InjectionId { get; private set; }

        public bool Equals(AcamlInjectionId other)
        {
            return other != null && this.DocId == other.DocId && this.InjectionId == other.InjectionId;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as AcamlInjectionId);
        }

        public override int GetHashCode()
        {
            return this.DocId.GetHashCode() ^ (this.InjectionId.GetHashCode() * 31);
        }

        public override string ToString()
        {
            return this.DocId + "/" + this.InjectionId;
        }
    }
}
