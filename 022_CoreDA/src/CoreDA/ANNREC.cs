/*
 * Holds one text annotation with its position, colour, alignment and object index, chained to
 * neighbours through next and prev, which the constructor leaves null; VW_NEXTANN walks the chain
 * forward.
 */
namespace CoreDA
{
    internal class ANNREC
    {
        internal ANNREC next;
        internal ANNREC prev;
        internal DORMEREX.CoreDA.I64RECT boundary;
        internal ANNREC(int x, int y, string str, int color, int alignment, int i32ObjectIndex)
        {
            X = x;
            Y = y;
            AnnotationText = str;
            Color = color;
            Alignment = alignment;
            ObjectNumber = i32ObjectIndex;
            // Annotation always refers back to this same record, since its private setter is only
            // used here.
            Annotation = this;
        }
        internal ANNREC Annotation { get; private set; }
        internal string AnnotationText { get; private set; }
        internal int ObjectNumber { get; private set; }
        internal int Alignment { get; private set; }
        internal int Color { get; private set; }
        internal int X { get; private set; } 
        internal int Y { get; private set; }


        internal ANNREC VW_NEXTANN()
        {
            return (next);
        }
    }
}
