/*
 * Groups compounds into coelution groups by retention time and ranks the groups. The grouping
 * width is the mean RT deviation of compounds with more than one ion, times the maxGroupSread
 * factor. Compounds are sorted by RT in place before ChromObjectGrouper.Group runs. The resulting
 * groups are ordered by descending MaxVolume and numbered from 0 in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CommonAlgorithms
{
  public class CompoundGrouper
  {
    /// <summary>
    /// If no compound has multiple ions the average is -1, so any positive spread gives a negative
    /// width and each compound ends up in its own group. Example: deviations 0.02 and 0.04 from two
    /// multi-ion compounds with spread 3 give a width of 0.09.
    /// </summary>
    public static CoelutionGroup[] GroupCompounds(IList compounds, float maxGroupSread)
    {        
        // Average RT deviation from all MFS component
        float averageRTDeviation = CalculateAveRTDeviation(compounds);

        // Sorts the caller's list in place; the grouper's gap scan depends on RT order.
        MfeCompound.SortListBy(compounds, MfeCompound.SortingType.ByRT, true);

        // group the compounds by tR
        IList output = ChromObjectGrouper.Group(compounds, averageRTDeviation * maxGroupSread);
        int count = output.Count;
        CoelutionGroup[] coelutionGroups = new CoelutionGroup[count];
        for (int i = 0; i < count; ++i)
        {
            IList group = (IList)output[i];
            int groupCount = group.Count;
            ICompound[] arrayCompounds = new ICompound[groupCount];
            // Each member must also be an ICompound, because copying into the typed array checks
            // every element's type.
            group.CopyTo(arrayCompounds, 0);
            coelutionGroups[i] = new CoelutionGroup(arrayCompounds);
        }

        return SortByVolume(coelutionGroups);
    }

    /// <summary>
    /// The list object must also implement the non-generic IList, as List&lt;T&gt; and arrays do,
    /// because it is passed to the grouper through a cast that otherwise throws
    /// InvalidCastException.
    /// </summary>
    public static CoelutionGroup[] GroupCompounds(IList<MfeCompound> compounds, float maxGroupSread)
    {
        // Average RT deviation from all MFS component
        float averageRTDeviation = CalculateAveRTDeviation(compounds);

        MfeCompound.SortListBy(compounds, MfeCompound.SortingType.ByRT, true);

        // group the compounds by tR
        IList output = ChromObjectGrouper.Group((IList)compounds, averageRTDeviation * maxGroupSread);
        int count = output.Count;
        CoelutionGroup[] coelutionGroups = new CoelutionGroup[count];
        for (int i = 0; i < count; ++i)
        {
            IList group = (IList)output[i];
            int groupCount = group.Count;
            ICompound[] arrayCompounds = new ICompound[groupCount];
            group.CopyTo(arrayCompounds, 0);
            coelutionGroups[i] = new CoelutionGroup(arrayCompounds);
        }

        return SortByVolume(coelutionGroups);
    }

    /// <summary>
    /// Averages RTDeviation over compounds that do not have only a single ion, and returns -1 when
    /// there are none. Every item must be an MfeCompound, or the foreach cast throws.
    /// </summary>
    public static float CalculateAveRTDeviation(IList compounds)
    {
        float totalRTDeviation = 0;
        int multiIonCmpdCount = 0;
        foreach (MfeCompound cmpd in compounds)
        {
            if (!cmpd.HasOnlySingleIon)
            {
                totalRTDeviation += cmpd.RTDeviation;
                ++multiIonCmpdCount;
            }
        }
        if (multiIonCmpdCount <= 0)
        {
            // this is possible if the set of compounds are all from fragment trace trawling or miscolution removal
            return -1f;
        }

        return (totalRTDeviation / multiIonCmpdCount);
    }

    private static float CalculateAveRTDeviation(IList<MfeCompound> compounds)
    {
        float totalRTDeviation = 0;
        int multiIonCmpdCount = 0;
        foreach (MfeCompound cmpd in compounds)
        {
            if (!cmpd.HasOnlySingleIon)
            {
                totalRTDeviation += cmpd.RTDeviation;
                ++multiIonCmpdCount;
            }
        }
        if (multiIonCmpdCount <= 0)
        {
            // this is possible if the set of compounds are all from fragment trace trawling or miscolution removal
            return -1f;
        }

        return (totalRTDeviation / multiIonCmpdCount);
    }

    /// <summary>
    /// Sorting the negated MaxVolume values as keys reorders the groups in place from largest to
    /// smallest volume. Array.Sort is not stable, so groups with equal volumes keep no set order.
    /// IDs are then assigned by rank.
    /// </summary>
    private static CoelutionGroup[] SortByVolume(CoelutionGroup[] groups)
    {
        int size = groups.Length;
        float[] volumes = new float[size];
        for (int i = 0; i < size; ++i)
        {
            volumes[i] = -groups[i].MaxVolume;
        }
        Array.Sort(volumes, groups);
        for (int i = 0; i < size; ++i)
        {
            groups[i].ID = (short)i;
        }

        return groups;
    }
  }
}
