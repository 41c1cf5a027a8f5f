/*
 * Wraps a DataRange in a GraphObjectTag subclass, kept in a public, reassignable field.
 */
namespace BrilaTro
{
    public class GraphObjectRangeTag : GraphObjectTag
    {
        public GraphObjectRangeTag(DataRange range)
        {
            Range = range;
        }

        public DataRange Range;
    }
}
