/*
 * Wraps a channeled compound as a product of one or more precursors, passing mass, retention time,
 * channels and abundance through to it and keeping the list of linked precursors. Several wrappers
 * can share one channeled compound, so Confirm on any of them marks the shared compound as
 * claimed.
 */
using System.Collections.Generic;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
	///<summary>
	///Product Compound
	///</summary>
	public class ProductCompound : IProductCompound
	{
		readonly ChanneledCompound m_compound;
		List<IPrecursorCompound> m_precursors = new List<IPrecursorCompound>();

		internal ProductCompound(ChanneledCompound compound)
		{
			m_compound = compound;
		}

		#region IProductCompound Members

		public void Confirm()
		{
			m_compound.ClaimedAsProduct = true;
		}

		public double GetAbundance(int channel)
		{
			return m_compound.GetAbundance(channel);
		}

		public IList<Peak3D>[] Peaks
		{
			get
			{
				// Builds new lists on each call, one per channel; a channel whose compound is null
				// or not an MfeCompound yields an empty list.
				ICompound[] cs = m_compound.CompoundChannels;
				int n_channel = cs.Length;
				List<Peak3D>[] ret = new List<Peak3D>[n_channel];
				for (int i = 0; i < n_channel; i++)
				{
					var c = cs[i] as MfeCompound;
					ret[i] = new List<Peak3D>();
					if (c == null) continue;
					foreach (Peak3D peak in c.AllPeaks)
						ret[i].Add(peak);
				}
				return ret;
			}
		}

		#endregion //IProductCompound Members

		public void AddRelation(PrecursorCompound precursor)
		{
			m_precursors.Add(precursor);
		}

		public IList<IPrecursorCompound> Precursors
		{
			get { return m_precursors; }
		}

		/// <summary>
		/// List.Remove drops only the first matching link.
		/// </summary>
		public void RemoveRelation(PrecursorCompound precursor)
		{
			m_precursors.Remove(precursor);
		}

		#region IChanneledCompound Members

		public double Mass
		{
			get { return m_compound.Mass; }
		}

		public double RetentionTime
		{
			get { return m_compound.RetentionTime; }
		}

		public ICompound[] CompoundChannels
		{
			get { return m_compound.CompoundChannels; }
		}

		#endregion //IChanneledCompound Members
	}
}
