/*
 * Tests the correlation engine and the saving of its parameters. Feature is a minimal correlatable
 * compound with mass, time and intensity and no metadata. One test runs the engine on two samples
 * and checks that only the matching pair shares a bucket. The other saves the parameters under a
 * decimal-comma culture and reads them back under the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace MFE.Tests
{
	public class CorrelationTests
	{
		/// <summary>A compound of one sample as the caller of the correlation engine hands it in.</summary>
		private class Feature : ICorrelatableObject
		{
			public Feature(double mass, float time, float intensity)
			{
				Mass = mass;
				Time = time;
				Intensity = intensity;
			}

			public float Intensity { get; private set; }
			public float Time { get; private set; }
			public double Mass { get; private set; }
			/// <summary>
			/// With no ID name and a metadata distance of 0, only mass and time can separate
			/// features.
			/// </summary>
			public string IdName { get { return null; } }

			public float GetMetadataSquaredDistance(ICorrelatableObject other, CorrelatorParameters parameters)
			{
				return 0;
			}
		}

		[Fact]
		public void CompoundsOfTwoSamplesAreCorrelatedByMassAndTime()
		{
			List<ICorrelatableObject> sample1 = new List<ICorrelatableObject> { new Feature(180.0634, 5.00f, 1000), new Feature(300.1000, 7.00f, 500), new Feature(450.2000, 9.00f, 300) };
			// 300.1003 at 7.5 min is outside the default correlation time tolerance of 0.3 min
			List<ICorrelatableObject> sample2 = new List<ICorrelatableObject> { new Feature(180.0636, 5.05f, 2000), new Feature(300.1003, 7.50f, 1000) };

			// The expected buckets: the 180.063x features pair up (0.0002 mass and 0.05 min
			// apart). The 300.1 features split at 0.5 min apart. 450.2 stands alone. That makes 4
			// buckets.
			List<IBucket> buckets = CnEngine.Run(new List<ICollection<ICorrelatableObject>> { sample1, sample2 }, 2, null, new CnEngine.UserParameters())
				.OrderBy(b => b.ObjectList.First(o => o != null).Mass).ThenBy(b => b.ObjectList.First(o => o != null).GetTime(false)).ToList();

			Assert.Equal(4, buckets.Count);
			Assert.Equal(2, buckets[0].ObjectList.Count(o => o != null));
			// ObjectList slots follow the input sample order: slot 0 is sample1 and slot 1 is
			// sample2.
			Assert.Equal(180.0634, buckets[0].ObjectList[0].Mass, 4);
			Assert.Equal(180.0636, buckets[0].ObjectList[1].Mass, 4);
			Assert.All(buckets.Skip(1), b => Assert.Equal(1, b.ObjectList.Count(o => o != null)));
		}

		[Fact]
		public void ParametersSavedWithADecimalCommaLoadElsewhere()
		{
			// The thread culture is saved and restored in finally, so later tests do not run under
			// de-DE.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				CnEngine.UserParameters saved = new CnEngine.UserParameters();
				saved.Standards = new[] { new Calibrant { Mass = 180.0634, Time = 5.25f, IdName = "glucose" } };
				XmlDocument doc = new XmlDocument();
				// Writing under de-DE would format decimals with a comma; loading under the
				// invariant culture must still recover the defaults and the standard's mass and
				// time.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				doc.AppendChild(saved.ToXml(doc));
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				CnEngine.UserParameters loaded = new CnEngine.UserParameters();
				loaded.FromXml(doc.ChildNodes);
				Assert.Equal(0.75f, loaded.MinSpectralCorrelationCoefficient);
				Assert.Equal(0.03f, loaded.SpectralCorrelationMzTolerance);
				Assert.Equal(180.0634, loaded.Standards[0].Mass);
				Assert.Equal(5.25f, loaded.Standards[0].Time);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
