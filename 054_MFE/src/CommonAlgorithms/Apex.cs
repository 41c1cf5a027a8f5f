/*
 * Finds local maxima in an intensity array and orders them. DetectApexes reports each point that
 * is higher than its left neighbour and not lower than its right one. On a flat top only the
 * leftmost point counts, so [1,3,3,1] yields index 1 only. The first and last points are never
 * reported, and arrays shorter than three give an empty list. ApexComparer sorts apexes either by
 * position or from tallest to shortest.
 */
using System;
using System.Collections.Generic;

namespace CommonAlgorithms
{
    internal struct Apex
    {
        public int Index;
        public float Height;

        public Apex(int index, float height)
        {
            Index = index;
            Height = height;
        }

        public static List<Apex> DetectApexes(float[] spectrum)
        {
            int size = spectrum.Length;
            List<Apex> list = new List<Apex>();

            for (int i = 1; i < size - 1; ++i)
            {
                float intensity = spectrum[i];

                if (intensity > spectrum[i - 1] && intensity >= spectrum[i + 1])
                {
                    list.Add(new Apex(i, intensity));
                }
            }

            return list;
        }
    }

    internal class ApexComparer : IComparer<Apex>
    {
        public enum SortingType
        {
            AscendingIndex,
            DescendingHeight
        }

        SortingType m_type;

        public ApexComparer(SortingType type)
        {
            m_type = type;
        }

        /// <summary>
        /// Equal keys compare as 0, and List.Sort is not stable, so tied apexes keep no guaranteed
        /// order.
        /// </summary>
        public int Compare(Apex a1, Apex a2)
        {
            int comp = 0;
            switch (m_type)
            {
                case SortingType.DescendingHeight:
                    if (a1.Height == a2.Height)
                    {
                        comp = 0;
                    }
                    else
                    {
                        comp = a1.Height > a2.Height ? -1 : 1;
                    }
                    break;

                case SortingType.AscendingIndex:
                    if (a1.Index == a2.Index)
                    {
                        comp = 0;
                    }
                    else
                    {
                        comp = a1.Index > a2.Index ? 1 : -1;
                    }
                    break;
            }

            return comp;
        }
    }
}
