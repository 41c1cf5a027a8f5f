/*
 * Splits one coelution group into precursors and products by comparing low- and high-fragmentor
 * compounds. Both lists are sorted by mass and merged into channeled entries, with channel 0
 * holding the low-fragmentor compound and channel 1 the high one. Entries found only in channel 1
 * become products. Entries found only in channel 0, or with a high/low height ratio up to 1,
 * become precursors, and the rest stay undetermined. Each precursor links to every candidate that
 * passes the neutral-loss and height-ratio tests, an abundance rule drops links the precursor
 * cannot explain, and surviving products are marked claimed. Unclaimed undetermined entries are
 * promoted to precursors last, and products with no precursor are reported through their
 * high-fragmentor compound.
 */
using MFE;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using Biochemistry;
using System;
using Float = System.Single;

namespace Mfe
{
	class PrecursorProductAssociator
	{
		/// <summary>
		/// Losses lighter than this are rejected before the neutral-loss lookup, so a compound
		/// compared with itself (loss 0) is never its own product.
		/// </summary>
		const double MinNeutralLossMass = 5.0;
		/// <summary>
		/// Upper bound on the high/low height ratio for a two-channel entry to count as a
		/// precursor; above it the entry is left undetermined.
		/// </summary>
		const double MaxRatio = 1;
		/// <summary>
		/// Mass tolerance for treating a low- and a high-fragmentor compound as the same compound
		/// when pairing channels.
		/// </summary>
		static double MaxMassError = 0.05;

		public static List<PrecursorCompound>
			Associate(IList<MfeCompound> lowFragmentorCompounds,
				IList<MfeCompound> highFragmentorCompounds, int groupID,
				out IList<ICompound> unmatchedHighFragmentorCompounds)
		{
			IList<IChanneledCompound> combinedCompoundList =
				PairUpTwoChannels(lowFragmentorCompounds,
					highFragmentorCompounds);
			var precursors = new List<PrecursorCompound>();
			var products = new List<ProductCompound>();
			var undetermined = new List<ChanneledCompound>();
			double maxPrecursorMass = 0;
			foreach (ChanneledCompound cmp in combinedCompoundList)
			{
				// No low-fragmentor compound: the entry was seen only at high fragmentor, so it
				// can only be a product.
				if (cmp.CompoundChannels[0] == null)
				{
					products.Add(new ProductCompound(cmp));
					continue;
				}
				// Seen only at low fragmentor, so it is a precursor outright.
				if (cmp.CompoundChannels[1] == null)
				{
					maxPrecursorMass = (maxPrecursorMass < cmp.Mass
						? cmp.Mass : maxPrecursorMass);
					precursors.Add(new PrecursorCompound(cmp, groupID));
					continue;
				}
				// Both channels present: heights 800 high and 1000 low give 0.8, a precursor; 1500
				// and 1000 give 1.5, undetermined.
				var ratio = (Float)(cmp.CompoundChannels[1].MaxHeight
					/ cmp.CompoundChannels[0].MaxHeight);
				if (ratio <= MaxRatio)
					precursors.Add(new PrecursorCompound(cmp, groupID));
				else
					undetermined.Add(cmp);
			}

			// The count is taken before any promotion, and only these entries are revisited.
			int n = undetermined.Count;
			// Known precursors claim their products first, so undetermined entries they take
			// through Confirm are skipped by the promotion loop below.
			foreach (PrecursorCompound compound in precursors)
				CollectAllProducts(compound, precursors, products, undetermined);
			var undeterminedPrecursors = new List<PrecursorCompound>();
			for (int i = 0; i < n; i++)
			{
				ChanneledCompound u = undetermined[i];
				if (u.ClaimedAsProduct)
					continue;
				// An unclaimed entry becomes a precursor and can claim undetermined entries that
				// come after it, so the order of the list affects the outcome.
				PrecursorCompound p = new PrecursorCompound(u, groupID);
				CollectAllProducts(p, precursors, products, undetermined);
				undeterminedPrecursors.Add(p);
			}
			// Appended after the loop, so the precursor list scanned in CollectAllProducts during
			// promotion holds only first-pass precursors.
			precursors.AddRange(undeterminedPrecursors);
			unmatchedHighFragmentorCompounds = new List<ICompound>();
			foreach (ProductCompound product in products)
			{
				// A product linked to no precursor is reported by its high-fragmentor compound;
				// products claimed from the precursor or undetermined lists are separate wrappers
				// and never appear here.
				if (product.Precursors.Count > 0)
					continue;
				var c = product.CompoundChannels[1];
				unmatchedHighFragmentorCompounds.Add(c);
			}

			return precursors;
		}

		///<summary>
		/// Neutral loss mass must pass certain criteria.
		///</summary>
		static bool NeutralLossMassIsJustified(IChanneledCompound precursor,
			IChanneledCompound product)
		{
			// Example: precursor 300.0 and product 297.0 give a loss of 3.0, which is rejected
			// before the lookup; a loss of 18.0 is passed to CompoundMass.PossibleAsNeutralLoss.
			var neutralLossMass = precursor.Mass - product.Mass;
			if (neutralLossMass < MinNeutralLossMass)
				return false;
			return CompoundMass.PossibleAsNeutralLoss(neutralLossMass);
		}

		///<summary>
		///Check if product is a product of the precursor.
		///</summary>
		static bool HasPrecursorProductRelation(
			IChanneledCompound precursor, IChanneledCompound product)
		{
			if (!NeutralLossMassIsJustified(precursor, product))
				return false;
			// A candidate seen only at low fragmentor is accepted only for a precursor that also
			// lacks a high-fragmentor compound.
			if (product.CompoundChannels[1] == null)
				return precursor.CompoundChannels[1] == null;
			// Rejects a product whose low-fragmentor height is more than 20 times the precursor's;
			// every precursor built in Associate has a channel-0 compound.
			if (product.CompoundChannels[0] != null
				&& product.CompoundChannels[0].MaxHeight
					/ precursor.CompoundChannels[0].MaxHeight > 20)
				return false;
			Float productRatio;
			ICompound cmp = product.CompoundChannels[0];
			// A product absent at low fragmentor gets the largest ratio, so it passes the final
			// test for any finite precursor ratio.
			if (cmp == null)
				productRatio = Float.MaxValue;
			else
				productRatio = (Float)(product.CompoundChannels[1].MaxHeight / cmp.MaxHeight);

			Float precursorRatio;
			var precursorCompound = precursor.CompoundChannels[1];
			// Without a high-fragmentor compound the precursor ratio is 0.
			if (precursorCompound == null)
				precursorRatio = 0;
			else
				precursorRatio = (Float)(precursorCompound.MaxHeight / precursor.CompoundChannels[0].MaxHeight);
			// The product must rise relative to the precursor: with a precursor ratio of 0.5, a
			// product needs a ratio above 0.45.
			return productRatio > 0.9f * precursorRatio;
		}

		/// <summary>
		/// Links both sides, so the precursor lists the product and the product lists the
		/// precursor; RemoveRelation on the product undoes only its half.
		/// </summary>
		static void AddRelation(PrecursorCompound precursor, ProductCompound product)
		{
			precursor.AddRelation(product);
			product.AddRelation(precursor);
		}

		/// <summary>
		/// Tests this precursor against the other precursors, the products and the undetermined
		/// entries, and links each one that passes HasPrecursorProductRelation. It then prunes with
		/// the efficiency rule and confirms what remains; confirming marks the wrapped compound as
		/// claimed, so Associate skips it when promoting.
		/// </summary>
		static void CollectAllProducts(PrecursorCompound precursor,
			List<PrecursorCompound> precursors,
			List<ProductCompound> products,
			List<ChanneledCompound> undetermined)
		{
			foreach (var precursor2 in precursors)
			{
				// Another precursor can also be a product of this one; it gets a new product
				// wrapper while staying in the precursor list.
				if (HasPrecursorProductRelation(precursor, precursor2))
				{
					ProductCompound product = new ProductCompound(precursor2.Compound);
					AddRelation(precursor, product);
				}
			}
			foreach (ProductCompound product2 in products)
			{
				if (HasPrecursorProductRelation(precursor, product2))
					AddRelation(precursor, product2);
			}
			int n = undetermined.Count;
			for (int i = 0; i < n; i++)
			{
				ChanneledCompound t = undetermined[i];
				if (!HasPrecursorProductRelation(precursor, t))
					continue;
				var product = new ProductCompound(t);
				AddRelation(precursor, product);
			}

			ApplyEffeciencyRule(precursor);
			foreach (ProductCompound product in precursor.Products)
				product.Confirm();
		}

		/// <summary>
		/// Drops a product when its abundance gain from channel 0 to channel 1 is not exceeded by
		/// the precursor's own loss plus the losses of later-listed products that could be its
		/// precursor.
		/// </summary>
		static void ApplyEffeciencyRule(PrecursorCompound precursor)
		{
			precursor.SortProductByMass();
			double precursorAbundanceDiff = precursor.GetAbundance(0) - precursor.GetAbundance(1);
			var products = precursor.ProductList;
			int removedCounts = 0;
			int n = products.Count;
			// Walks backwards, so entries after i have already been judged; cleared (null) entries
			// are skipped and add nothing to the total.
			for (int i = n - 1; i >= 0; i--)
			{
				var product = products[i] as ProductCompound;
				var productAbundanceDiff = product.GetAbundance(1) - product.GetAbundance(0);
				if (productAbundanceDiff <= 0)
					continue;
				double total = precursorAbundanceDiff;
				for (int j = i + 1; j < n; j++)
				{
					var product2 = products[j];
					if (product2 == null)
						continue;
					if (!NeutralLossMassIsJustified(product2, product))
						continue;
					total += product2.GetAbundance(0) - product2.GetAbundance(1);
				}
				// Example: precursor abundances 1000 and 400 give a loss of 600; a product going
				// from 100 to 800 gains 700, and with no qualifying later product 600 is not above
				// 700, so the link is removed.
				if (total > productAbundanceDiff)
					continue;
				product.RemoveRelation(precursor);
				products[i] = null;
				removedCounts++;
			}
			// Cleared slots are counted so that CleanUpNonProducts is told how many to drop.
			if (removedCounts > 0)
				precursor.CleanUpNonProducts(removedCounts);
		}

		enum CompareResult
		{
			AIsSmaller, Same, AIsLarger
		}

		/// <summary>
		/// Example with tolerance 0.05: 500.03 against 500.00 is Same, and 499.90 against 500.00 is
		/// AIsSmaller.
		/// </summary>
		static CompareResult CompareMasses(double massA, double massB)
		{
			var massDiff = massA - massB;
			if (massDiff < -MaxMassError)
				return CompareResult.AIsSmaller;
			if (massDiff > MaxMassError)
				return CompareResult.AIsLarger;
			return CompareResult.Same;
		}

		//Populates the combinedCompoundList with the results of matching
		//lowFragmentorCompounds and highFragmentorCompounds by mass
		static IList<IChanneledCompound>
			PairUpTwoChannels(IList<MfeCompound> lowFragmentorCompounds,
				IList<MfeCompound> highFragmentorCompounds)
		{
			// Merges the two mass-sorted lists in one pass; readIndex marks the first
			// high-fragmentor compound not yet emitted.
			MfeCompound.SortListBy(lowFragmentorCompounds, MfeCompound.SortingType.ByMass, true);
			MfeCompound.SortListBy(highFragmentorCompounds, MfeCompound.SortingType.ByMass, true);

			var combinedCompoundList = new List<IChanneledCompound>();
			int readIndex = 0;
			int hiFragCmpListCount = highFragmentorCompounds.Count;
			// Example: low masses 100 and 200 with high masses 150 and 200.02 give (100, none),
			// (none, 150) and (200, 200.02).
			foreach (MfeCompound lowFragmentorCompound in lowFragmentorCompounds)
			{
				double lowFragmentorMass = lowFragmentorCompound.Mass;
				bool doesLowFragCmpHaveMatch = false;
				for (int j = readIndex; j < hiFragCmpListCount; j++)
				{
					var highFragmentorCompound = highFragmentorCompounds[j];
					var r = CompareMasses(highFragmentorCompound.Mass, lowFragmentorMass);
					ChanneledCompound matchedCmp = null;
					switch (r)
					{
						case CompareResult.Same:
							matchedCmp = new ChanneledCompound(lowFragmentorCompound,
								highFragmentorCompound);
							readIndex = j + 1;
							doesLowFragCmpHaveMatch = true;
							break;
						// The high compound is lighter, so it is emitted alone and passed over,
						// and the scan continues for this low compound.
						case CompareResult.AIsSmaller:
							matchedCmp = new ChanneledCompound(null,
								highFragmentorCompound);
							readIndex = j + 1;
							doesLowFragCmpHaveMatch = false;
							break;
						case CompareResult.AIsLarger:
							//in this case it is obvious that the "lowFragmentorCompound" does not match with
							//"highFragmentorCompounds[j]". So only record the
							//"lowFragmentorCompound"
							matchedCmp = new ChanneledCompound(lowFragmentorCompound, null);
							// The high compound stays unread for the next low compound; the flag
							// is set here only to stop the scan.
							readIndex = j;
							doesLowFragCmpHaveMatch = true;
							break;
					}
					combinedCompoundList.Add(matchedCmp);
					if (doesLowFragCmpHaveMatch)
						break;
				}
				// Reached when the scan ran out of high-fragmentor compounds without a Same or
				// AIsLarger result, or never started.
				if (!doesLowFragCmpHaveMatch)
				{
					//if we couldnt find a match for lowFragmentorCompound in highFragmentorCompounds
					//the lowFragmentorCompound gets recorded on its own.
					var comp = new ChanneledCompound(lowFragmentorCompound, null);
					combinedCompoundList.Add(comp);
				}
			}
			//if we ran out of low frag cmps we will add the remaining high frag cmps to result.

			for (int i = readIndex; i < hiFragCmpListCount; i++)
			{
				var c = new ChanneledCompound(null, highFragmentorCompounds[i]);
				combinedCompoundList.Add(c);
			}
			return combinedCompoundList;
		}
	}
}
