/*
 * Clusters chromatographic objects by retention time into groups no wider than a target width.
 * Group expects its input ordered by RT. It first cuts the list wherever consecutive RTs are more
 * than the target width apart. It then splits each piece at its largest gap until every piece is
 * narrower than the target, sorts the pieces by mean RT, and merges neighbours whose combined span
 * still fits. PeakGroup is the list type used throughout and caches its mean, lowest and highest
 * RT on first read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BasicTypes;

namespace CommonAlgorithms
{
    public class ChromObjectGrouper
    {
        public class PeakGroup : List<IChromatographyObject>
        {
            public PeakGroup(int count) : base(count)
            { }

            /// <summary>
            /// A value of 0 or less means not yet computed, so a group whose mean RT is 0 or less
            /// recomputes on every read. Values reflect the members present at the first read, so a
            /// group should be filled before RT, MinRT or MaxRT is used.
            /// </summary>
            float _rt = -1f;
            public float RT
            {
                get
                {
                    if (_rt <= 0f)
                        Calculate();

                    return _rt;
                }
            }

            float _minRT;
            public float MinRT
            {
                get
                {
                    if (_rt <= 0f)
                        Calculate();

                    return _minRT;
                }
            }

            float _maxRT;
            public float MaxRT
            {
                get
                {
                    if (_rt <= 0f)
                        Calculate();

                    return _maxRT;
                }
            }

            /// <summary>
            /// Makes a single pass for the sum, minimum and maximum of member RTs; for example, RTs
            /// 1, 2 and 6 give mean 3, min 1 and max 6.
            /// </summary>
            private void Calculate()
            {
                _rt = 0f;
                _minRT = float.MaxValue;
                _maxRT = 0f;

                foreach (IChromatographyObject obj in this)
                {
                    float rt = obj.RT;

                    _minRT = _minRT <= rt ? _minRT : rt;
                    _maxRT = _maxRT >= rt ? _maxRT : rt;
                    _rt += rt;
                }

                _rt /= Count;
            }

            /// <summary>
            /// Orders groups by ascending mean RT. The untyped overload casts both arguments to
            /// PeakGroup and throws for any other type.
            /// </summary>
            public class Comparer : IComparer<PeakGroup>, System.Collections.IComparer
            {
                public Comparer()
                { }

                public int Compare(object o1, object o2)
                {
                    PeakGroup g1 = (PeakGroup)o1;
                    PeakGroup g2 = (PeakGroup)o2;

                    return Compare(g1, g2);
                }

                public int Compare(PeakGroup g1, PeakGroup g2)
                {
                    if (object.ReferenceEquals(g1, g2))
                    {
                        return 0;
                    }

                    float rt1 = g1.RT;
                    float rt2 = g2.RT;

                    int c = 0;
                    if (rt1 < rt2)
                    {
                        c = -1;
                    }
                    else if (rt1 > rt2)
                    {
                        c = 1;
                    }

                    return c;
                }
            } //end of class Comparer
        }//end of class PeakGroup

        /// <summary>
        /// A non-positive target width disables grouping, and each object becomes its own
        /// one-member group in input order. Example with width 1 and RTs 0, 0.4, 0.5, 1.2: no
        /// consecutive gap exceeds 1, so one isolated group spans 1.2. It is split at its largest
        /// gap (0.7) into {0, 0.4, 0.5} and {1.2}, and these stay apart because 1.2 - 0 exceeds 1.
        /// </summary>
        public static IList Group(IList objectsWithRT, float targetWidth)
        {
            List<PeakGroup> groups = new List<PeakGroup>();
            if (targetWidth <= 0.0)
            {
                foreach (IChromatographyObject obj in objectsWithRT)
                {
                    PeakGroup g = new PeakGroup(1);
                    g.Add(obj);
                    groups.Add(g);
                }
                return groups;
            }

            // use threshold to separate different peaks
            List<PeakGroup> isolatedGroups = FindIsolatedGroups(objectsWithRT, targetWidth);

            // split wide groups
            foreach (PeakGroup wideO in isolatedGroups)
            {
                List<PeakGroup> splitGrps = SplitWideGroup(wideO, targetWidth);
                // MergeGroups compares only neighbours in this list, so the pieces must be ordered
                // by mean RT first.
                splitGrps.Sort(new PeakGroup.Comparer());
                List<PeakGroup> mergedGrps = MergeGroups(splitGrps, targetWidth);
                groups.AddRange(mergedGrps);
            }

            return groups;
        }

        /// <summary>
        /// Walks the list once and starts a new group wherever the next RT exceeds the previous one
        /// by more than targetWidth. An empty input gives an empty list; any other input gives at
        /// least one group.
        /// </summary>
        private static List<PeakGroup> FindIsolatedGroups(IList objectsWithRT, float targetWidth)
        {
            List<PeakGroup> objWithSameWidth = new List<PeakGroup>();
            int count = objectsWithRT.Count;
            if (count == 0)
            {
                return objWithSameWidth;
            }
            int si = 0;
            IChromatographyObject o = (IChromatographyObject)objectsWithRT[0];

            for (int i = 1; i < count; ++i)
            {
                IChromatographyObject nextO = (IChromatographyObject)objectsWithRT[i];

                if (nextO.RT-o.RT>targetWidth)
                {
                    objWithSameWidth.Add(CreateGroup(objectsWithRT, si, i - 1));
                    si = i;
                }
                o = nextO;
            }
            objWithSameWidth.Add(CreateGroup(objectsWithRT, si, count - 1));

            return objWithSameWidth;
        }

        /// <summary>
        /// Copies the objects at positions start through end, both inclusive, into a new group.
        /// </summary>
        private static PeakGroup CreateGroup(IList objectsWithRT, int start, int end)
        {
            float rt0 = ((IChromatographyObject)objectsWithRT[start]).RT;

            PeakGroup group = new PeakGroup(end - start + 1);
            for (int i = start; i <= end; ++i)
            {
                group.Add((IChromatographyObject)objectsWithRT[i]);
            }

            return group;
        }

        /// <summary>
        /// Each call merges the adjacent pair with the smallest span, if that span is within
        /// targetWidth; the span is the later group's MaxRT minus the earlier group's MinRT. The
        /// merged group lists the later group's members first and replaces the earlier group in
        /// place. The method recurses, recounting spans, only when more than one pair qualified. A
        /// list of zero or one groups is returned unchanged.
        /// </summary>
        private static List<PeakGroup> MergeGroups(List<PeakGroup> groups, float targetWidth)
        {
            int size = groups.Count;
            if (size == 1)
            {
                return groups;
            }

            float min = float.MaxValue;
            int targetIndex = -1;
            int mergingCount = 0;

            for (int i = 1; i < size; ++i)
            {
                float gap = groups[i].MaxRT - groups[i - 1].MinRT;
                if (gap <= targetWidth)
                {
                    if (min > gap)
                    {
                        min = gap;
                        targetIndex = i;
                    }

                    ++mergingCount;
                }
            }

            if (mergingCount == 0)
            {
                return groups;
            }

            PeakGroup g1 = groups[targetIndex];
            PeakGroup g2 = groups[targetIndex - 1];
            PeakGroup merged = new PeakGroup(g1.Count + g2.Count);
            merged.AddRange(g1);
            merged.AddRange(g2);
            groups[targetIndex - 1] = merged;
            groups.RemoveAt(targetIndex);

            if (mergingCount == 1)
            {
                return groups;
            }

            return MergeGroups(groups, targetWidth);
        }

        /// <summary>
        /// Recursively splits a group at its widest RT gap until each piece is narrower than
        /// threshold, judged by first and last member, so members must be in RT order. Among equal
        /// widest gaps the cut goes to the one nearest the middle. With five members and four gaps
        /// of 1, the choice moves forward only while i &lt; 2, so the cut falls after member 1,
        /// giving {0,1} and {2,3,4}. A single member has width 0 and is returned as is when
        /// threshold is positive.
        /// </summary>
        private static List<PeakGroup> SplitWideGroup(PeakGroup group, float threshold)
        {
            int tail = group.Count;
            float width = group[tail - 1].RT - group[0].RT;

            if (width < threshold)
            {
                List<PeakGroup> originalGroup = new List<PeakGroup>();
                originalGroup.Add(group);
                return originalGroup;
            }

            float maxGap = 0;  //max gap
            int index = -1;
            for (int i = 0; i < tail - 1; ++i)
            {
                float gap = group[i + 1].RT - group[i].RT;
                if ((maxGap < gap) || (maxGap == gap && i < tail/2))
                {
                    index = i;
                    maxGap = gap;
                }
            }

            PeakGroup leftHalf = new PeakGroup(index + 1);
            for (int j = 0; j <= index; ++j)
            {
                leftHalf.Add(group[j]);
            }

            PeakGroup rightHalf = new PeakGroup(tail - index - 1);
            for (int j = index + 1; j < tail; ++j)
            {
                rightHalf.Add(group[j]);
            }

            List<PeakGroup> splittedGroup = new List<PeakGroup>();
            splittedGroup.AddRange(SplitWideGroup(leftHalf, threshold));
            splittedGroup.AddRange(SplitWideGroup(rightHalf, threshold));

            return splittedGroup;
        }
    }
}
