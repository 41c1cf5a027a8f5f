/*
 * Correlates low- and high-fragmentor compounds into coelution groups of precursors with their
 * products. Run pools both channels, sorts them by retention time and groups them using a
 * tolerance equal to the average RT deviation of multi-ion compounds. Each group is split back by
 * channel and passed to PrecursorProductAssociator with its group index. The resulting precursors
 * are optionally filtered, bucketed again by that index, and empty buckets are dropped. Non-empty
 * groups are ordered by descending height and renumbered; CoelusionGroups stays null until Run has
 * been called.
 */
using System.Collections.Generic;
using CommonAlgorithms;
using MFE;
using MFE.HighLowFragmentor;
using MFE.HighLowFragmentor.Filters;
using System.Collections;
using Biochemistry;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Agilent.MassSpectrometry.DataAnalysis;
using Float = System.Single;

namespace Mfe
{
	public class PrecursorProductCorrelator
	{
		IList<ICompound> m_lowFragmentorCompounds;
		IList<ICompound> m_highFragmentorCompounds;
		/// <summary>
		/// Collects, across all groups, the high-fragmentor compounds left without a precursor.
		/// </summary>
		readonly List<ICompound> m_unmatchedHighFragmentorCompounds = new List<ICompound>();

		/// <summary>
		/// Null when no filter parameters were given, in which case Run keeps every precursor.
		/// </summary>
		PrecursorFilters m_filters;
		List<ICoelutedPrecursors> m_groups;

		public IList<ICoelutedPrecursors> CoelusionGroups
		{
			get { return m_groups; }
		}

		public IList<ICompound> UnmatchedHighFragmentorCompounds
		{
			get { return m_unmatchedHighFragmentorCompounds; }
		}

		public PrecursorProductCorrelator(IList<ICompound> lowFragmentorCompounds, IList<ICompound> highFragmentorCompounds, PrecursorFilterParameters filterParameters)
		{
			m_lowFragmentorCompounds = lowFragmentorCompounds;
			m_highFragmentorCompounds = highFragmentorCompounds;
			if (filterParameters == null)
				m_filters = null;
			else
				m_filters = new PrecursorFilters(filterParameters);
		}

		public void Run()
		{
			IList<IList<ChromatographyObjectAdapter>> groups = GroupCoelusionGroups();

			int groupID = 0;
			List<PrecursorCompound> assignedPrecursors = new List<PrecursorCompound>();
			foreach (var coelutionGroup in groups)
			{
				IList<ICompound> unmatchedHighFragmentorCompounds;
				// Each group gets the next index counting from 0, and precursorGroups below is
				// indexed by TemperaryGroupID within 0 to groups.Count - 1.
				IList<PrecursorCompound> matches = SortOutPrecursorsAndProducts(coelutionGroup, groupID++, out unmatchedHighFragmentorCompounds);
				assignedPrecursors.AddRange(matches);
				m_unmatchedHighFragmentorCompounds.AddRange(unmatchedHighFragmentorCompounds);
			}

			IList<PrecursorCompound> unfilteredPrecursors = assignedPrecursors;

			if (m_filters != null)
				unfilteredPrecursors = m_filters.FilterPrecursors(assignedPrecursors);

			List<PrecursorCompound>[] precursorGroups = new List<PrecursorCompound>[groups.Count];
			for (int i = 0; i < groups.Count; i++)
				precursorGroups[i] = new List<PrecursorCompound>();
			// Filtering may drop precursors, so some buckets can end up empty; those are skipped
			// below.
			foreach (PrecursorCompound compound in unfilteredPrecursors)
				precursorGroups[compound.TemperaryGroupID].Add(compound);

			m_groups = new List<ICoelutedPrecursors>(groups.Count);
			foreach (List<PrecursorCompound> list in precursorGroups)
				if (list.Count != 0)
					m_groups.Add(new CoelutedPrecursors(list));

			// Tallest group first; GroupID is then reassigned to match this order, replacing the
			// temporary index.
			m_groups.Sort(new Comparer());

			int groupCount = m_groups.Count;
			for (int i = 0; i < groupCount; i++)
				((CoelutedPrecursors)(m_groups[i])).GroupID = i;
		}

		IList<IList<ChromatographyObjectAdapter>> GroupCoelusionGroups()
		{
			int n = m_lowFragmentorCompounds.Count + m_highFragmentorCompounds.Count;
			var compoundList = new ChromatographyObjectAdapter[n];
			var rtList = new Float[n];
			int index = 0;
			// The foreach casts each entry to MfeCompound, so any other ICompound throws
			// InvalidCastException; tag 0 marks low-fragmentor and 1 high-fragmentor compounds.
			foreach (MfeCompound comp in m_lowFragmentorCompounds)
			{
				var o = new ChromatographyObjectAdapter(comp, 0);
				rtList[index] = comp.RT;
				compoundList[index++] = o;
			}
			foreach (MfeCompound comp in m_highFragmentorCompounds)
			{
				var o = new ChromatographyObjectAdapter(comp, 1);
				rtList[index] = comp.RT;
				compoundList[index++] = o;
			}

			// Sorts the adapters by the parallel retention-time keys.
			System.Array.Sort(rtList, compoundList);

			// This is -1 when no compound has more than one ion, and that value goes to the
			// grouper unchanged.
			var aveRTDeviation = CalculateAveRTDeviation(compoundList);
			float deviationExpansion = 1;
			var groups = ChromObjectGrouper.Group(compoundList, aveRTDeviation * deviationExpansion);

			var correlationGroups = new IList<ChromatographyObjectAdapter>[groups.Count];
			index = 0;
			// Copies each non-generic group into a typed array.
			foreach (IList list in groups)
			{
				var items = new ChromatographyObjectAdapter[list.Count];
				int j = 0;
				foreach (ChromatographyObjectAdapter o in list)
					items[j++] = o;

				correlationGroups[index++] = items;
			}
			return correlationGroups;
		}

		static Float CalculateAveRTDeviation(IList<ChromatographyObjectAdapter> compounds)
		{
			Float totalRTDeviation = 0;
			int totalDevationCounts = 0;
			foreach (ChromatographyObjectAdapter o in compounds)
			{
				var compound = o.Compound;
				if (compound.HasOnlySingleIon == false)
				{
					totalRTDeviation += compound.RTDeviation;
					totalDevationCounts++;
				}
			}
			// Example: deviations 0.02 and 0.04 from two multi-ion compounds average to 0.03;
			// single-ion compounds are ignored.
			if (totalDevationCounts <= 0)
				return -1;
			return totalRTDeviation / totalDevationCounts;
		}

		IList<PrecursorCompound> SortOutPrecursorsAndProducts(IList<ChromatographyObjectAdapter> group, int groupID, out IList<ICompound> unmatchedHighFragmentorCompounds)
		{
			var lowFragmentorCompounds = new List<MfeCompound>();
			var highFragmentorCompounds = new List<MfeCompound>();

			foreach (ChromatographyObjectAdapter o in group)
			{
				// Any channel other than 0 is treated as high fragmentor.
				if (o.ChannelID == 0)
					lowFragmentorCompounds.Add(o.Compound);
				else
					highFragmentorCompounds.Add(o.Compound);
			}

			return PrecursorProductAssociator.Associate(lowFragmentorCompounds, highFragmentorCompounds, groupID, out unmatchedHighFragmentorCompounds);
		}

		class Comparer : IComparer<ICoelutedPrecursors>
		{
			#region IComparer<ICoelutedPrecursors> Members

			/// <summary>
			/// Orders by height, larger first; equal heights compare equal, and because List.Sort
			/// is unstable their order is not kept.
			/// </summary>
			public int Compare(ICoelutedPrecursors x, ICoelutedPrecursors y)
			{
				var xh = x.Height;
				var yh = y.Height;
				if (xh == yh)
					return 0;
				if (xh > yh)
					return -1;
				return 1;
			}

			#endregion
		}
	}
}
