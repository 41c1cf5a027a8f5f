/*
 * Tests the feature-extraction steps on synthetic data. Profile spectra are built from calculated
 * isotope patterns plus seeded noise, then peak-picked and grouped into isotope clusters, and the
 * tests check the clusters' charges and neutral masses. Other tests bin signals into EIC
 * collections, round-trip compound filter settings through XML, and check that the settings lock
 * is released. The helpers SyntheticProfile and Grouper are the only shared pieces, and each call
 * returns new objects, so no test sees another's state.
 */
extern alias msutils;
using System;
using System.Collections.Generic;
using System.Linq;
using BasicTypes;
using CommonAlgorithms;
using Xunit;
using A = msutils::Agilent.MassSpectrometry.DataAnalysis;
using D = Agilent.MassSpectrometry.DataAnalysis;

namespace MFE.Tests
{
	public class FeatureExtractionTests
	{
		/// <summary>
		/// Subtracted from a cluster's lowest m/z before multiplying by the charge to get the
		/// neutral mass, e.g. (181.0707 − 1.00728) × 1 ≈ 180.0634.
		/// </summary>
		private const double Proton = 1.00727646;

		/// <summary>Profile spectrum (0.001 m/z steps, resolution 25000, noise 20..30) of a compound's [M+H]+ and a 2+ peptide.</summary>
		private static void SyntheticProfile(string formula, out double[] mz, out double[] y)
		{
			// The compound's pattern heights are multiplied by 50000, so its strongest isotope
			// stands far above the 20..30 noise.
			List<A.SpectralPeak> ions = new List<A.SpectralPeak>();
			ions.AddRange(A.MSCalculator.CalculateIsotopePattern(formula, new A.IonSpeciesDetails(1, 1, -1, "", true), null).Peaks
				.Select(p => new A.SpectralPeak(p.CentroidMZ, p.Height * 50000f)));
			// The peptide's pattern is scaled by 80000 and adds the 2+ cluster that every profile
			// carries next to the compound.
			ions.AddRange(A.MSCalculator.CalculateIsotopePattern("C50H80N14O12", new A.IonSpeciesDetails(1, 2, -2, "", true), null).Peaks
				.Select(p => new A.SpectralPeak(p.CentroidMZ, p.Height * 80000f)));
			List<double> xs = new List<double>(), ys = new List<double>();
			// A fixed seed makes the noise the same on every run, so the height threshold of 300
			// and the exact peak counts stay stable.
			Random random = new Random(1);
			// Adding 0.001 at each step accumulates floating-point error, so the stored x values
			// drift slightly from exact multiples of 0.001.
			for (double m = 170; m < 545; m += 0.001)
			{
				double v = 20 + random.NextDouble() * 10;
				foreach (A.SpectralPeak p in ions)
				{
					// d measures the distance in units of m/z × 2e-5 (0.004 at m/z 200). Beyond
					// |d| = 6 the term exp(-36) is negligible, so those ions are skipped.
					double d = (m - p.CentroidMZ) / (p.CentroidMZ * 2e-5);
					if (Math.Abs(d) < 6)
						v += p.Height * Math.Exp(-d * d);
				}
				xs.Add(m);
				ys.Add(v);
			}
			mz = xs.ToArray();
			y = ys.ToArray();
		}

		/// <summary>
		/// Each call builds a new grouper, so tests never share grouping state.
		/// </summary>
		private static IsotopeGrouper1 Grouper()
		{
			return new IsotopeGrouper1(new ChromMetadata.MZError(new[] { 0.002, 5e-6 }, new[] { 0.004, 1e-5 }),
				msutils::Mfe.IsotopeCharacter.CommonSmallMolecule, 3, 0);
		}

		[Fact]
		public void FeaturesOfTwoCompoundsWithTheirMassesAndCharges()
		{
			double[] mz, y;
			SyntheticProfile("C6H12O6", out mz, out y);
			D.SpectralPeakFinder finder = new D.SpectralPeakFinder(new D.SpectralPeakFinderParameters(), new A.FunctionLinear(new double[] { 0, 4e-5 }));
			PeakList peaks = new PeakList();
			// Requiring a height above 300 drops the noise bumps, which stay near 20..30, and
			// keeps the real isotope peaks.
			foreach (D.SpectralPeakFinder.Peak p in finder.FindPeaks(mz, y, 1e7f).Where(p => p.Height > 300))
				peaks.Add(new Peak2D(p.MZ, p.MZ, p.Height));
			// The peaks are put in m/z order before they are handed to the grouper.
			peaks.Sort(PeakList.SortingType.ByLocation);

			// Ordering by lowest isotope m/z puts the compound cluster (near 181) before the
			// peptide cluster (near 535).
			List<IsotopeCluster> features = Grouper().Run(peaks, 3).OrderBy(c => c.LowestIsotopeMZ).ToList();

			Assert.Equal(2, features.Count);
			Assert.Equal(1, features[0].ChargeCount);
			Assert.Equal(180.06339, (features[0].LowestIsotopeMZ - Proton) * 1, 3);
			Assert.Equal(2, features[1].ChargeCount);
			// C50H80N14O12 = 1068.6080
			Assert.Equal(1068.6080, (features[1].LowestIsotopeMZ - Proton) * 2, 2);
			// The peptide cluster must hold at least four isotopes, not just its strongest peaks.
			Assert.True(features[1].Length >= 4);
		}

		[Fact]
		public void PeakFinderFindsTheClustersOfAnUncalibratedProfile()
		{
			double[] mz, y;
			SyntheticProfile("C8H10N4O2", out mz, out y);
			// The profile is rebuilt from the first m/z and a fixed 0.001 step instead of the
			// stored x values, which carry accumulated drift.
			MSProfile raw = new MSProfile(y.Select(v => (float)v).ToArray(), mz[0], 0.001f, 1f);
			Mfe.PeakFinder finder = new Mfe.PeakFinder(new D.SpectralPeakFinderParameters(), new A.FunctionLinear(new double[] { 0, 4e-5 }), 0.001f);

			List<Peak> peaks = finder.FindPeaks(raw).Cast<Peak>().Where(p => p.Height > 300).ToList();

			// caffeine [M+H]+ 195.0877 (50000 counts) and the peptide's 2+ monoisotopic peak 535.3113 (80000) at their heights
			Assert.Contains(peaks, p => Math.Abs(p.Location - 195.0877) < 0.002 && p.Height > 40000);
			// 535.3113 = (1068.6080 + 2 × 1.00728) / 2, the 2+ monoisotopic m/z of the peptide.
			Assert.Contains(peaks, p => Math.Abs(p.Location - 535.3113) < 0.002 && p.Height > 60000);
			// three caffeine isotopes and five of the peptide, none split
			Assert.Equal(8, peaks.Count);
		}

		[Fact]
		public void EverySignalIsBinnedAcrossTheMzRange()
		{
			ChromMetadata metadata = new ChromMetadata(new Ionization(D.MassHunter.SpectrumSetMetadata.MSSourceType.ESI, D.MassHunter.SpectrumSetMetadata.MSPolarity.Positive),
				new ChromMetadata.InstrumentInfo(D.MassHunter.SpectrumSetMetadata.MSInstrumentType.TOF));
			metadata.ScanTimes = new float[] { 1.0f, 1.1f, 1.2f };
			// The range 100..600 encloses all three test ions.
			metadata.CurrentSpectralXRange = new msutils::Mathematics.RangeDouble(100, 600);
			List<Signal3D> signals = new List<Signal3D>();
			foreach (double mz in new[] { 181.0707, 300.1000, 500.2500 })
				for (int scan = 0; scan < 3; scan++)
					signals.Add(new Signal3D(1000f, mz, 1.0f + 0.1f * scan, scan, Peak.Tag.Normal));

			// Nine signals go in: three m/z values, each seen in scans 0..2 at the times listed in
			// ScanTimes.
			EICCollection eics = XYCollectionLineBinner.Run(signals, metadata, float.NaN);

			// the three ions each keep their own bin with all three scans
			List<EICCollection.SignalBin> filled = eics.SignalBins.Where(b => b.NonZeroSignals.Count > 0).ToList();
			// Ions this far apart must not share a bin, and no scan may be dropped.
			Assert.Equal(3, filled.Count);
			Assert.All(filled, b => Assert.Equal(3, b.NonZeroSignals.Count));
		}

		[Fact]
		public void NeutralModificationFilterKeepsItsFormulasThroughXml()
		{
			CompoundFilters.NeutralModificationFilter.Parameter chosen = new CompoundFilters.NeutralModificationFilter.Parameter();
			chosen.m_status = D.MassHunter.FilterStatus.PassOnlyThese;
			chosen.m_modificationList = new HashSet<ChargeUnit> { new ChargeUnit("H2O", 0) };

			CompoundFilters.NeutralModificationFilter.Parameter back = new CompoundFilters.NeutralModificationFilter.Parameter();
			// The settings are written into a fresh XmlDocument and read back into a separate,
			// default-built parameter object.
			back.FromXml(chosen.ToXml(new System.Xml.XmlDocument()));

			Assert.True(back == chosen);
		}

		[Fact]
		public void SpecialTimeAndPeakWidthFiltersKeepTheirSettingsThroughXml()
		{
			D.MassHunter.CompoundFilterParameters chosen = new D.MassHunter.CompoundFilterParameters();
			chosen.SpecialTimeParameters.m_status = D.MassHunter.FilterStatus.PassOnlyThese;
			chosen.SpecialTimeParameters.m_valueList = new double[] { 1.5 };
			chosen.TimePeakWidthParameters.m_status = D.MassHunter.FilterStatus.Block;
			chosen.TimePeakWidthParameters.m_maxWidth = 0.5f;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// The filter element becomes the document root, and FromXml reads it back through the
			// document's child nodes.
			doc.AppendChild(CompoundFilters.CompoundFilterXml.ToXml(doc, chosen));

			D.MassHunter.CompoundFilterParameters back = new D.MassHunter.CompoundFilterParameters();
			CompoundFilters.CompoundFilterXml.FromXml(doc.ChildNodes, back);

			Assert.True(back.SpecialTimeParameters == chosen.SpecialTimeParameters);
			// The value set through m_status must be readable back through the FilterStatus
			// property.
			Assert.Equal(D.MassHunter.FilterStatus.Block, back.TimePeakWidthParameters.FilterStatus);
			Assert.Equal(0.5f, back.TimePeakWidthParameters.m_maxWidth);
		}

		[Fact]
		public void SignalsPastTheTemplateBinsGoToTheLastBin()
		{
			// a sample's signals binned into the bins of a template (100..100.5..101), one above them
			EICCollection template = new EICCollection(new float[] { 100f, 100.5f }, new float[] { 100f, 100.5f, 101f }, new List<Signal3D>());
			// 100.2 falls between the first two edges. 101.3 lies above the last edge (101), and
			// the assertions expect it in the last bin, so each bin holds exactly one signal.
			EICCollection eics = new EICCollection(template, new List<Signal3D> { new Signal3D(500f, 100.2, 60f, 0, Peak.Tag.Normal), new Signal3D(800f, 101.3, 60f, 0, Peak.Tag.Normal) });
			Assert.Single(eics.SignalBins[0].NonZeroSignals);
			Assert.Single(eics.SignalBins[1].NonZeroSignals);
		}

		[Fact]
		public void NoPeaksGiveNoFeatures()
		{
			// An empty peak list must give an empty result rather than an exception.
			Assert.Empty(Grouper().Run(new PeakList(), 3));
		}

		[Fact]
		public void FlatSpectrumGivesNoPeaks()
		{
			// 2000 points of constant height have no local maximum, so the finder must report
			// nothing.
			double[] mz = Enumerable.Range(0, 2000).Select(i => 200 + i * 0.001).ToArray();
			double[] y = Enumerable.Repeat(25.0, 2000).ToArray();
			D.SpectralPeakFinder finder = new D.SpectralPeakFinder(new D.SpectralPeakFinderParameters(), new A.FunctionLinear(new double[] { 0, 4e-5 }));
			Assert.Empty(finder.FindPeaks(mz, y, 1e7f));
		}

		[Fact]
		public void SettingsReleaseTheirLockWhenAnotherThreadMadeTheValue()
		{
			// a second reader waits on the lock while the first one makes the value
			object sync = typeof(MFE2005.Properties.Settings).GetField("m_SyncObject", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			// The main thread takes the private sync object first, so this thread's read of
			// Settings.Value has to block on it.
			System.Threading.Thread second = new System.Threading.Thread(() => { MFE2005.Properties.Settings s = MFE2005.Properties.Settings.Value; });
			System.Threading.Monitor.Enter(sync);
			second.Start();
			// Polls until the second thread is blocked. A thread waiting to enter a Monitor shows
			// WaitSleepJoin.
			while ((second.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0)
				System.Threading.Thread.Sleep(10);
			// Monitor is reentrant, so the main thread can make the value while it still holds the
			// lock. The blocked reader then finds the value already made.
			Assert.NotNull(MFE2005.Properties.Settings.Value);
			System.Threading.Monitor.Exit(sync);
			second.Join();

			// If the second reader had ended while still holding the lock, TryEnter would time out
			// after 1000 ms and the test would fail.
			Assert.True(System.Threading.Monitor.TryEnter(sync, 1000));
			System.Threading.Monitor.Exit(sync);
		}
	}
}
