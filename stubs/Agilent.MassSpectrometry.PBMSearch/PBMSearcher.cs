// Stands in for the PBM library search engine. The search here is a plain cosine match of the
// unknown against each library entry's stored spectrum (abundances square-root weighted, masses
// rounded to integers); the quality is 100 times the cosine. It is not the PBM algorithm.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.PBMSearch
{
	public class PBMSearcher
	{
		public bool m_pbm_DelDupCAS;
		public ushort m_pbm_HighMW;
		public ushort m_pbm_LowMW;
		public ushort m_pbm_MaxList = 20;
		public CPbmSearchResults m_PbmSearchResults;
		private bool initialized;

		public void PbmInitialize()
		{
			initialized = true;
			m_PbmSearchResults = null;
		}

		public void PbmTerminate()
		{
			initialized = false;
		}

		/// <summary>Nominal (integer) mass of an m/z value.</summary>
		public static short PbmMsRound(double mass)
		{
			return (short)Math.Floor(mass + 0.3);
		}

		/// <summary>Uniqueness value of a mass (higher masses are more specific), 0..20.</summary>
		public short asgnu(short mass)
		{
			return (short)Math.Min(20, Math.Max(0, mass / 25));
		}

		/// <summary>Uniqueness of a mass as used for the key ions, one less than asgnu.</summary>
		public short upasn(short mass)
		{
			return (short)Math.Max(0, asgnu(mass) - 1);
		}

		/// <summary>Abundance value of a peak: 0 for under 1 % of the base peak up to 10 for the base peak.</summary>
		public short aasgn(short abundance, short mass)
		{
			return (short)Math.Max(0, Math.Min(10, Math.Round(Math.Log(Math.Max(abundance, (short)1)) / Math.Log(10000.0) * 10.0)));
		}

		/// <summary>Searches the library for each spectrum; the hits of the last one stay in m_PbmSearchResults.</summary>
		public void PbmSearchSetOf(string libraryName, MassSpectrum[] spectra, ref short numHits)
		{
			if (!initialized)
			{
				throw new InvalidOperationException("The searcher is not initialized.");
			}
			List<CPbmMsDb.LibraryEntry> library = CPbmMsDb.ReadLibrary(libraryName);
			foreach (MassSpectrum spectrum in spectra)
			{
				IFXArrayStore store = (IFXArrayStore)spectrum.XYStore;
				Dictionary<int, double> unknown = Vector(store.XArray, store.YArray.Select(y => (double)y).ToArray());
				List<DAPBM_ONEPBMHIT> hits = new List<DAPBM_ONEPBMHIT>();
				for (int i = 0; i < library.Count; i++)
				{
					CPbmMsDb.LibraryEntry entry = library[i];
					LIBDF_HEADERRECORD h = entry.header;
					if (h.Deleted != 0 || (m_pbm_LowMW > 0 && h.weight < m_pbm_LowMW) || (m_pbm_HighMW > 0 && h.weight > m_pbm_HighMW))
					{
						continue;
					}
					double cosine = Cosine(unknown, Vector(entry.mass, entry.abundance));
					if (cosine <= 0.0)
					{
						continue;
					}
					DAPBM_ONEPBMHIT hit = new DAPBM_ONEPBMHIT();
					hit.genericPart.Name = h.name;
					hit.genericPart.CASNo = h.CASnumber;
					hit.genericPart.EntryNo = i + 1;
					hit.genericPart.Quality = (int)Math.Round(100.0 * cosine);
					hit.pbmPart.MW = (short)Math.Round(h.weight);
					hit.pbmPart.formula = h.formula;
					hit.pbmPart.headerIndex = i + 1;
					hit.pbmPart.Class4 = (short)hit.genericPart.Quality;
					hits.Add(hit);
				}
				IEnumerable<DAPBM_ONEPBMHIT> ordered = hits.OrderByDescending(h => h.genericPart.Quality).ThenBy(h => h.genericPart.EntryNo);
				if (m_pbm_DelDupCAS)
				{
					ordered = ordered.GroupBy(h => h.genericPart.CASNo == 0 ? -h.genericPart.EntryNo : h.genericPart.CASNo).Select(g => g.First())
						.OrderByDescending(h => h.genericPart.Quality).ThenBy(h => h.genericPart.EntryNo);
				}
				m_PbmSearchResults = new CPbmSearchResults(libraryName, ordered.Take(m_pbm_MaxList == 0 ? int.MaxValue : m_pbm_MaxList));
				numHits = (short)m_PbmSearchResults.Count;
			}
		}

		private static Dictionary<int, double> Vector(double[] mass, double[] abundance)
		{
			Dictionary<int, double> v = new Dictionary<int, double>();
			for (int i = 0; i < Math.Min(mass.Length, abundance.Length); i++)
			{
				int m = PbmMsRound(mass[i]);
				double a = Math.Sqrt(Math.Max(0.0, abundance[i])) * m;
				double old;
				v[m] = v.TryGetValue(m, out old) ? old + a : a;
			}
			return v;
		}

		private static double Cosine(Dictionary<int, double> a, Dictionary<int, double> b)
		{
			double dot = 0, na = a.Values.Sum(x => x * x), nb = b.Values.Sum(x => x * x);
			foreach (KeyValuePair<int, double> p in a)
			{
				double q;
				if (b.TryGetValue(p.Key, out q))
				{
					dot += p.Value * q;
				}
			}
			return na > 0 && nb > 0 ? dot / Math.Sqrt(na * nb) : 0.0;
		}
	}

	/// <summary>The hits of one search, best first, with the library searched.</summary>
	public class CPbmSearchResults
	{
		private readonly List<DAPBM_ONEPBMHIT> hits;
		public string m_MSDatabaseName;
		public bool m_usSearched;

		public CPbmSearchResults(string libraryName, IEnumerable<DAPBM_ONEPBMHIT> hits)
		{
			m_MSDatabaseName = libraryName;
			this.hits = new List<DAPBM_ONEPBMHIT>(hits);
			m_usSearched = true;
		}

		public int Count { get { return hits.Count; } }
		public DAPBM_ONEPBMHIT this[int index] { get { return hits[index]; } }
	}

	/// <summary>One hit: the library-independent part and the PBM figures of merit.</summary>
	public class DAPBM_ONEPBMHIT
	{
		public GenericPart genericPart = new GenericPart();
		public PbmPart pbmPart = new PbmPart();

		public class GenericPart
		{
			public string Name = string.Empty;
			public int CASNo;
			public int EntryNo;
			public int Quality;
		}

		/// <summary>PBM figures of merit; this stand-in fills MW, formula, header index and Class4 (the quality).</summary>
		public class PbmPart
		{
			public short MW;
			public string formula = string.Empty;
			public bool MI_Used;
			public int headerIndex;
			public short KValue, DeltaK, NumFlag, MinRho, Contam, Class1, Class4, preTiltRel, postTiltRel;
			public int xcf;
		}
	}
}
