/*
 * Collects the fragment ions of one precursor. Fragment peaks are grouped into isotope clusters,
 * or taken one peak per cluster, and each cluster is given a charge. Clusters are then filtered
 * against a noise threshold, marked by whether they fit a fragment-to-parent relation, and trimmed
 * to at most MaxProductIonCount. Both constructors store the parent cluster and then call
 * SetupFragments, which fills FragmentIons. Parameter holds the tolerances and limits used along
 * the way.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
	public class ParentFragmentData
	{
		/// <summary>
		/// Builds the parent as one peak of height 1 at parentLowestMZ and makes each deisotoped
		/// fragment peak its own one-peak cluster. Throws when fragmentZs and the peaks differ in
		/// count.
		/// </summary>
		public ParentFragmentData(double parentLowestMZ,
			int parentZ, //parentPrecusorZ
			IList<SpectralPeak> deisotopedFragmentPeaks,
			IList<int> fragmentZs,
			Parameter parameter)
		{
			m_parentClusterPeaks = new SpectralPeak[] { new SpectralPeak(parentLowestMZ, 1.0f) };
			m_parentZ = parentZ;

			int nFragments = deisotopedFragmentPeaks.Count;
			if (fragmentZs.Count != nFragments) throw new Exception();

			SpectralPeak[][] clusters = new SpectralPeak[nFragments][];
			for (int i = 0; i < nFragments; i++)
			{
				clusters[i] = new[] { deisotopedFragmentPeaks[i] };
			}
			SetupFragments(parentZ, parentLowestMZ, clusters, fragmentZs, parameter);
		}

		/// <summary>
		/// Groups the fragment peaks into isotope clusters with MS2IsotopeGrouper. The first parent
		/// peak's m/z serves as the precursor m/z, so parentClusterPeaks must not be empty.
		/// </summary>
		public ParentFragmentData(IList<SpectralPeak> parentClusterPeaks,
			int parentZ, //parentPrecusorZ
			IList<SpectralPeak> fragmentSpectra,
			Parameter parameter)
		{
			m_parentClusterPeaks = parentClusterPeaks;
			m_parentZ = parentZ;
			int deDuctedZ = (parentZ > 0) ? 1 : -1;

			IList<SpectralPeak[]> clusters = null;
			IList<int> clusterZvalues = null;
			{
				int length = fragmentSpectra.Count;
				SpectralPeak[] spectralPeaks = new SpectralPeak[length];
				fragmentSpectra.CopyTo(spectralPeaks, 0);
				IList<IIsotopeCluster> ms2IsotopeClusters =
					MS2IsotopeGrouper.Run(spectralPeaks, parentZ,
						parameter.FragmentMassAccurancyCoefficients,
						parameter.IsotopeCharacteristics, parameter.IsolationWindow);
				int count = ms2IsotopeClusters.Count;
				clusters = new SpectralPeak[count][];
				clusterZvalues = new int[count];
				for (int i = 0; i < count; i++)
				{
					// The cast expects the grouper to return IsotopeCluster instances.
					IsotopeCluster cluster = (IsotopeCluster)ms2IsotopeClusters[i];
					PeakList sourcePeaks = cluster.Peaks;
					int nPeaks = cluster.Length;
					clusters[i] = new SpectralPeak[nPeaks];
					for (int j = 0; j < nPeaks; j++)
					{
						double location = sourcePeaks[j].Location;
						float height = (float)sourcePeaks[j].Intensity;
						clusters[i][j] = new SpectralPeak(location, height);
					}
					int iZresult = cluster.Z;
					// An undetermined charge of 0 becomes +1 or -1, following the parent's sign.
					clusterZvalues[i] = (iZresult == 0) ? deDuctedZ : iZresult;
				}
			}
			SetupFragments(parentZ, parentClusterPeaks[0].CentroidMZ, clusters, clusterZvalues, parameter);
			return;
		}

		private readonly IList<SpectralPeak> m_parentClusterPeaks;
		private readonly int m_parentZ;
		private IList<FragmentIon> m_fragmentIons = null;
		/// <summary>
		/// Drops clusters whose highest peak is below MinSNRatio times the estimated noise. Each
		/// remaining cluster's first m/z and charge are tested against the parent, and all of them
		/// are kept when they fit within MaxProductIonCount.
		/// </summary>
		private void SetupFragments(int parentZ, double parentMZ,
			IList<SpectralPeak[]> clusters, IList<int> clusterZvalues,
			Parameter parameter)
		{
			SpectrumSetMetadata.MSPolarity polarity = (parentZ > 0) ? SpectrumSetMetadata.MSPolarity.Positive : SpectrumSetMetadata.MSPolarity.Negative;
			Biochemistry.FragmentParentIonRelation relation
				= new Biochemistry.FragmentParentIonRelation(parameter.FragmentMassAccurancyCoefficients,
					parameter.MinNeutralLossMass, polarity);
			int nClusters = clusters.Count;
			// A threshold of 0 disables the height filter; this happens when MinSNRatio is not
			// positive or EstimateNoise returns 0.
			float minThreshold = 0f;
			if (parameter.MinSNRatio > 0f)
			{
				minThreshold = parameter.MinSNRatio * EstimateNoise(parentMZ, parentZ, clusters, clusterZvalues);
			}

			List<FragmentIon> validfragmentIons = new List<FragmentIon>();
			for (int i = 0; i < nClusters; i++)
			{
				SpectralPeak[] cluster = clusters[i];
				if ((minThreshold > 0f) && (MaxHeight(cluster) < minThreshold)) continue;
				bool bTrueFragment = relation.RelationHolds(parentMZ, (byte)Math.Abs(parentZ),
					(double)cluster[0].CentroidMZ, (byte)Math.Abs(clusterZvalues[i]));
				FragmentIon frag = new FragmentIon(cluster, (short)clusterZvalues[i], bTrueFragment);
				validfragmentIons.Add(frag);
			}
			if (validfragmentIons.Count <= parameter.MaxProductIonCount)
			{
				m_fragmentIons = validfragmentIons;
				return;
			}
			int nValidFrags = validfragmentIons.Count;
			FragmentIon[] sortedFragmentIons = new FragmentIon[nValidFrags];
			float[] contributionValues = new float[nValidFrags];
			float maxVaildPeakHeight = 0f;
			for (int i = 0; i < nValidFrags; i++)
			{
				FragmentIon x = validfragmentIons[i];
				sortedFragmentIons[i] = x;
				float height = x.Intensity;
				// Array.Sort orders ascending, so negated intensities put the strongest ions
				// first.
				contributionValues[i] = -height; //negative
				if (!x.TrueFragment) maxVaildPeakHeight = Math.Max(maxVaildPeakHeight, height);
			}
			// Each true fragment's key is lowered by the largest height among the other ions, so
			// no true fragment sorts behind a non-true one. Example: other heights 50 and 20 and a
			// true fragment of height 10 give keys -50, -20 and -60, so the true fragment comes
			// first.
			for (int i = 0; i < nValidFrags; i++)
			{
				if (sortedFragmentIons[i].TrueFragment) contributionValues[i] -= maxVaildPeakHeight;
			}
			Array.Sort(contributionValues, sortedFragmentIons);
			int nResult = parameter.MaxProductIonCount;
			m_fragmentIons = new FragmentIon[nResult];
			for (int i = 0; i < nResult; i++)
			{
				m_fragmentIons[i] = sortedFragmentIons[i];
			}
			return;
		}

		private static float MaxHeight(SpectralPeak[] cluster)
		{
			int n = cluster.Length;
			float height = cluster[0].Height;
			for (int i = 1; i < n; i++)
			{
				height = Math.Max(height, cluster[i].Height);
			}
			return height;
		}

		/// <summary>
		/// Measures noise from clusters lying above the parent: those whose first-peak mass (m/z
		/// times charge, with charge 0 counted as 1) exceeds parent m/z times parent charge by more
		/// than 10. Returns 0 when any cluster's charge exceeds the parent's, or when two or fewer
		/// heights are found. Otherwise it returns the third-largest height; for example, heights
		/// 1, 2, 5, 8 and 9 give 5.
		/// </summary>
		private static float EstimateNoise(double parentMZ, int parentZ,
				IList<SpectralPeak[]> clusters, IList<int> clusterZvalues)
		{
			int nClusters = clusters.Count;
			int absZ = Math.Abs(parentZ);
			List<float> allHeights = new List<float>();
			for (int i = 0; i < nClusters; i++)
			{
				int z = Math.Abs(clusterZvalues[i]);
				if (z == 0) z = 1;
				if (z > absZ) return 0;
				double parentRemainderMZ = parentMZ * absZ;
				SpectralPeak[] cluster = clusters[i];
				double massFirstComponent = (double)cluster[0].CentroidMZ * z;
				if (massFirstComponent <= parentRemainderMZ + 10.0) continue;
				foreach (SpectralPeak peak in cluster) allHeights.Add(peak.Height);
			}
			if (allHeights.Count <= 2) return 0;
			allHeights.Sort();
			return allHeights[allHeights.Count - 1 - 2]; //consider to have two potential pattern
		}

		public IList<SpectralPeak> ParentPeaks { get { return m_parentClusterPeaks; } }
		public IList<FragmentIon> FragmentIons { get { return m_fragmentIons; } }

		public class FragmentIon
		{
			private readonly IList<SpectralPeak> m_isotopePeaks;
			private readonly short m_z;
			private readonly bool m_trueFrgament = true;
			private float m_intensity = -1.0f;
			private double m_neutralizedMass = -1.0;
			public FragmentIon(IList<SpectralPeak> isotopePeaks, short z, bool trueFrgament)
			{
				m_isotopePeaks = isotopePeaks;
				m_z = z;
				m_trueFrgament = trueFrgament;
			}
			public IList<SpectralPeak> SpectralPeaks { get { return m_isotopePeaks; } }
			public short Z { get { return m_z; } }
			public bool TrueFragment { get { return m_trueFrgament; } }
			/// <summary>
			/// Sum of the cluster's peak heights, computed on first read; -1 marks it as not yet
			/// computed.
			/// </summary>
			public float Intensity
			{
				get
				{
					if (m_intensity < 0)
					{
						m_intensity = 0;
						foreach (SpectralPeak peak in SpectralPeaks) m_intensity += peak.Height;
					}
					return m_intensity;
				}
			}
			public double NeutralizedMass { get { return IonMass + Z * Biochemistry.Constants.ElectronMass; } }
			/// <summary>
			/// Taken from the first isotope peak as m/z times the absolute charge; NeutralizedMass
			/// adds Z electron masses to it.
			/// </summary>
			public double IonMass { get { int deductedZ = (Z >= 0) ? Z : -Z; return deductedZ * SpectralPeaks[0].CentroidMZ; } }
		}
		/// <summary>
		/// Defaults apply unless the caller sets the fields. MaxProductIonCount caps FragmentIons,
		/// and MinSNRatio scales the noise threshold.
		/// </summary>
		public class Parameter
		{
			public IsolationWindow IsolationWindow;
			public double[] ParentMassAccurancyCoefficients = new double[] { 2.0e-3, 5.6e-6 };
			public double[] FragmentMassAccurancyCoefficients = new double[] { 5.0e-3, 6e-6 };
			public IsotopeCharacteristics IsotopeCharacteristics = IsotopeCharacteristics.CommonCompound;
			public double MinNeutralLossMass = 1.0078250319;
			public RadicalCationOrAnion ParentChargeType = RadicalCationOrAnion.No;
			public int MaxProductIonCount = 30;
			public float MinSNRatio = 0.50f;
		}
	}

}
