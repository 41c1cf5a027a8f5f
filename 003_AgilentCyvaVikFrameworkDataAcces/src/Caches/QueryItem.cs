/*
 * Identifies a query by data context, document id and calling method name, with equality where two
 * null contexts match but one null context does not.
 */
using System;
using System.Runtime.CompilerServices;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    internal struct QueryItem
    {
        // dataContext can be null if not set, required for equality checking
        internal object dataContext;
        internal readonly Guid docId;
        internal readonly string queryMethodName;

        /// <summary>
        /// queryMethodName defaults to the caller's member name, so new QueryItem(ctx, id) called
        /// inside a method Foo records "Foo".
        /// </summary>
        internal QueryItem(object dataContext, Guid docId, [CallerMemberName] string queryMethodName = "")
        {
            this.dataContext = dataContext;
            this.queryMethodName = queryMethodName;
            this.docId = docId;
        }

        public static bool operator ==(QueryItem first, QueryItem second)
        {
            if (first.dataContext == null && second.dataContext == null)
            {
                // The operands are struct copies, so sharing one placeholder object only lets the
                // Equals check below succeed for two null contexts without altering the caller's
                // values.
                var temp = new object();
                first.dataContext = temp;
                second.dataContext = temp;
            }
            else
            {
                if (first.dataContext == null)
                    return false;
                if (second.dataContext == null)
                    return false;
            }
            return first.dataContext.Equals(second.dataContext) && first.queryMethodName.Equals(second.queryMethodName) && first.docId.Equals(second.docId);
        }

        public static bool operator !=(QueryItem first, QueryItem second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            // Any non-QueryItem object yields false; boxed values are compared through the ==
            // operator.
            return (obj is QueryItem) && this == (QueryItem)obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
}
