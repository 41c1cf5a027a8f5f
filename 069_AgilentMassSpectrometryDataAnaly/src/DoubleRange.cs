/*
 * Closed interval of doubles, inclusive at both ends, built from two bounds or copied from an
 * IRange's Start and End. Containment, the overlap tests and the overlap calculation all compare
 * against Min and Max with inclusive operators, so ranges that touch at a single endpoint count as
 * overlapping.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class DoubleRange
    {
        private double m_min;
        private double m_max;

        public DoubleRange(double min, double max)
        {
            this.m_min = min;
            this.m_max = max;
        }
        
        /// <summary>
        /// Start and End are read once, so later changes to the source range do not affect this
        /// instance.
        /// </summary>
        public DoubleRange(IRange range)
        {
            this.m_min = range.Start;
            this.m_max = range.End;
        }

        public double Min { get { return m_min; } }
        public double Max { get { return m_max; } }
        /// <summary>
        /// Midpoint of the bounds; for 2..6 it gives 4.
        /// </summary>
        public double Center { get { return 0.5 * (m_min + m_max); } }
        public double Width { get { return m_max - m_min; } }

        public bool Contains(double value)
        {
            return value >= m_min && value <= m_max;
        }

        /// <summary>
        /// The branch picks whichever range starts first and checks that its end reaches the
        /// other's start; for this 5..10 and an argument 1..5 the first branch tests 5 &gt;= 5 and
        /// returns true.
        /// </summary>
        public bool Overlaps(DoubleRange range)
        {
            bool overlaps = false;
            if (range.m_min < m_min)
                overlaps = range.m_max >= m_min;
            else
                overlaps = range.m_min <= m_max;
            return overlaps;
        }

        public bool Overlaps(double min, double max)
        {
            bool overlaps = false;
            if (min < m_min)
                overlaps = max >= m_min;
            else
                overlaps = min <= m_max;
            return overlaps;
        }

        /// <summary>
        /// Clips the given bounds to this range and returns null when they miss it. For this 5..10,
        /// (2, 12) gives 5..10, (7, 12) gives 7..10 and (11, 12) gives null.
        /// </summary>
        public DoubleRange GetOverlap(double start, double end)
        {
            // assumption: start < end in argument i.e.  start <= end

            DoubleRange overlap = null;
            if (start < m_min)
            {
                if (end >= m_min)
                {
                    if (end > m_max)
                        end = m_max;
                    overlap = new DoubleRange(m_min, end);
                }
            }
            else
            {
                if (start <= m_max)
                {
                    if (end > m_max)
                        end = m_max;
                    overlap = new DoubleRange(start, end);
                }
            }
            return overlap;
        }
    }

}
