/*
 * Marks a property for TSV mapping and carries optional naming, bag, enum and caching settings.
 * TsvReader here only checks that the attribute is present and matches columns by the property's
 * own name.
 */
using System;

namespace BrilaTro
{
    [AttributeUsage(AttributeTargets.Property)]
    public class TsvAttribute : Attribute
    {
        public string Name { get; }
        public string ParentName { get; }
        public string BatchBag { get; }
        public string ParentBag { get; }
        public string PropertyEnum { get; }
        public bool IsCached { get; }

        public TsvAttribute(string name = null, string parentName = null, string batchBag = null,
            string parentBag = null, string propertyEnum = null, bool isCached = false)
        {
            Name = name;
            ParentName = parentName;
            BatchBag = batchBag;
            ParentBag = parentBag;
            PropertyEnum = propertyEnum;
            IsCached = isCached;
        }

        /// <summary>
        /// Sets only IsCached and leaves every string setting null.
        /// </summary>
        public TsvAttribute(bool isCached) : this(null, isCached: isCached)
        {
        }
    }
}
