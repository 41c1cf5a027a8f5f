// Stands in for the data-system periodic table of the shared base library: element symbols,
// isotope nucleon numbers, isotope masses and natural abundances (fractions). The data are the
// public NIST "Atomic Weights and Isotopic Compositions" values; only naturally occurring isotopes
// are listed, lightest first.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public static class PeriodicTable
	{
		public const byte HYDROGEN = 1;
		public const byte CARBON = 6;
		public const byte NITROGEN = 7;
		public const byte OXYGEN = 8;
		public const byte FLUORINE = 9;
		public const byte SODIUM = 11;
		public const byte SILICON = 14;
		public const byte PHOSPHORUS = 15;
		public const byte SULFUR = 16;
		public const byte CHLORINE = 17;
		public const byte POTASSIUM = 19;
		public const byte BROMIDE = 35;
		public const byte IODIDE = 53;

		private sealed class Element
		{
			public readonly string Symbol;
			public readonly byte AtomicNumber;
			public readonly ushort[] Nucleons;
			public readonly double[] Masses;
			public readonly double[] Abundances;

			/// <param name="isotopes">nucleon number, mass, abundance; repeated for each isotope</param>
			public Element(string symbol, byte atomicNumber, params double[] isotopes)
			{
				Symbol = symbol;
				AtomicNumber = atomicNumber;
				int n = isotopes.Length / 3;
				Nucleons = new ushort[n];
				Masses = new double[n];
				Abundances = new double[n];
				for (int i = 0; i < n; i++)
				{
					Nucleons[i] = (ushort)isotopes[3 * i];
					Masses[i] = isotopes[3 * i + 1];
					Abundances[i] = isotopes[3 * i + 2];
				}
			}
		}

		private static readonly Element[] s_elements = new Element[]
		{
			new Element("H", 1, 1, 1.0078250321, 0.999885, 2, 2.014101778, 0.000115),
			new Element("He", 2, 3, 3.0160293097, 1.37e-06, 4, 4.0026032497, 0.99999863),
			new Element("Li", 3, 6, 6.0151223, 0.0759, 7, 7.016004, 0.9241),
			new Element("Be", 4, 9, 9.0121821, 1),
			new Element("B", 5, 10, 10.012937, 0.199, 11, 11.0093055, 0.801),
			new Element("C", 6, 12, 12.0, 0.9893, 13, 13.0033548378, 0.0107),
			new Element("N", 7, 14, 14.0030740052, 0.99632, 15, 15.0001088984, 0.00368),
			new Element("O", 8, 16, 15.9949146221, 0.99757, 17, 16.9991315, 0.00038, 18, 17.9991604, 0.00205),
			new Element("F", 9, 19, 18.9984032, 1),
			new Element("Ne", 10, 20, 19.9924401759, 0.9048, 21, 20.99384674, 0.0027, 22, 21.99138551, 0.0925),
			new Element("Na", 11, 23, 22.98976967, 1),
			new Element("Mg", 12, 24, 23.9850419, 0.7899, 25, 24.98583702, 0.1, 26, 25.98259304, 0.1101),
			new Element("Al", 13, 27, 26.98153844, 1),
			new Element("Si", 14, 28, 27.9769265327, 0.922297, 29, 28.97649472, 0.046832, 30, 29.97377022, 0.030872),
			new Element("P", 15, 31, 30.97376151, 1),
			new Element("S", 16, 32, 31.97207069, 0.9493, 33, 32.9714585, 0.0076, 34, 33.96786683, 0.0429, 36, 35.96708088, 0.0002),
			new Element("Cl", 17, 35, 34.96885271, 0.7578, 37, 36.9659026, 0.2422),
			new Element("Ar", 18, 36, 35.96754628, 0.003365, 38, 37.9627322, 0.000632, 40, 39.962383123, 0.996003),
			new Element("K", 19, 39, 38.9637069, 0.932581, 40, 39.96399867, 0.000117, 41, 40.96182597, 0.067302),
			new Element("Ca", 20, 40, 39.9625912, 0.96941, 42, 41.9586183, 0.00647, 43, 42.9587668, 0.00135, 44, 43.9554811, 0.02086, 46, 45.9536928, 4e-05, 48, 47.952534, 0.00187),
			new Element("Sc", 21, 45, 44.9559102, 1),
			new Element("Ti", 22, 46, 45.9526295, 0.0825, 47, 46.9517638, 0.0744, 48, 47.9479471, 0.7372, 49, 48.9478708, 0.0541, 50, 49.9447921, 0.0518),
			new Element("V", 23, 50, 49.9471628, 0.0025, 51, 50.9439637, 0.9975),
			new Element("Cr", 24, 50, 49.9460496, 0.04345, 52, 51.9405119, 0.83789, 53, 52.9406538, 0.09501, 54, 53.9388849, 0.02365),
			new Element("Mn", 25, 55, 54.9380496, 1),
			new Element("Fe", 26, 54, 53.9396148, 0.05845, 56, 55.9349421, 0.91754, 57, 56.9353987, 0.02119, 58, 57.9332805, 0.00282),
			new Element("Co", 27, 59, 58.9332002, 1),
			new Element("Ni", 28, 58, 57.9353479, 0.680769, 60, 59.9307906, 0.262231, 61, 60.9310604, 0.011399, 62, 61.9283488, 0.036345, 64, 63.9279696, 0.009256),
			new Element("Cu", 29, 63, 62.9296011, 0.6917, 65, 64.9277937, 0.3083),
			new Element("Zn", 30, 64, 63.9291466, 0.4863, 66, 65.9260368, 0.279, 67, 66.9271309, 0.041, 68, 67.9248476, 0.1875, 70, 69.925325, 0.0062),
			new Element("Ga", 31, 69, 68.925581, 0.60108, 71, 70.924705, 0.39892),
			new Element("Ge", 32, 70, 69.9242504, 0.2084, 72, 71.9220762, 0.2754, 73, 72.9234594, 0.0773, 74, 73.9211782, 0.3628, 76, 75.9214027, 0.0761),
			new Element("As", 33, 75, 74.9215964, 1),
			new Element("Se", 34, 74, 73.9224766, 0.0089, 76, 75.9192141, 0.0937, 77, 76.9199146, 0.0763, 78, 77.9173095, 0.2377, 80, 79.9165218, 0.4961, 82, 81.9167, 0.0873),
			new Element("Br", 35, 79, 78.9183376, 0.5069, 81, 80.916291, 0.4931),
			new Element("Kr", 36, 78, 77.920386, 0.0035, 80, 79.916378, 0.0228, 82, 81.9134846, 0.1158, 83, 82.914136, 0.1149, 84, 83.911507, 0.57, 86, 85.9106103, 0.173),
			new Element("Rb", 37, 85, 84.9117893, 0.7217, 87, 86.9091835, 0.2783),
			new Element("Sr", 38, 84, 83.913425, 0.0056, 86, 85.9092624, 0.0986, 87, 86.9088793, 0.07, 88, 87.9056143, 0.8258),
			new Element("Y", 39, 89, 88.9058479, 1),
			new Element("Zr", 40, 90, 89.9047037, 0.5145, 91, 90.905645, 0.1122, 92, 91.9050401, 0.1715, 94, 93.9063158, 0.1738, 96, 95.908276, 0.028),
			new Element("Nb", 41, 93, 92.9063775, 1),
			new Element("Mo", 42, 92, 91.90681, 0.1484, 94, 93.9050876, 0.0925, 95, 94.9058415, 0.1592, 96, 95.9046789, 0.1668, 97, 96.906021, 0.0955, 98, 97.9054078, 0.2413, 100, 99.907477, 0.0963),
			new Element("Ru", 44, 96, 95.907598, 0.0554, 98, 97.905287, 0.0187, 99, 98.9059393, 0.1276, 100, 99.9042197, 0.126, 101, 100.9055822, 0.1706, 102, 101.9043495, 0.3155, 104, 103.90543, 0.1862),
			new Element("Rh", 45, 103, 102.905504, 1),
			new Element("Pd", 46, 102, 101.905608, 0.0102, 104, 103.904035, 0.1114, 105, 104.905084, 0.2233, 106, 105.903483, 0.2733, 108, 107.903894, 0.2646, 110, 109.905152, 0.1172),
			new Element("Ag", 47, 107, 106.905093, 0.51839, 109, 108.904756, 0.48161),
			new Element("Cd", 48, 106, 105.906458, 0.0125, 108, 107.904183, 0.0089, 110, 109.903006, 0.1249, 111, 110.904182, 0.128, 112, 111.9027572, 0.2413, 113, 112.9044009, 0.1222, 114, 113.9033581, 0.2873, 116, 115.904755, 0.0749),
			new Element("In", 49, 113, 112.904061, 0.0429, 115, 114.903878, 0.9571),
			new Element("Sn", 50, 112, 111.904821, 0.0097, 114, 113.902782, 0.0066, 115, 114.903346, 0.0034, 116, 115.901744, 0.1454, 117, 116.902954, 0.0768, 118, 117.901606, 0.2422, 119, 118.903309, 0.0859, 120, 119.9021966, 0.3258, 122, 121.9034401, 0.0463, 124, 123.9052746, 0.0579),
			new Element("Sb", 51, 121, 120.903818, 0.5721, 123, 122.9042157, 0.4279),
			new Element("Te", 52, 120, 119.90402, 0.0009, 122, 121.9030471, 0.0255, 123, 122.904273, 0.0089, 124, 123.9028195, 0.0474, 125, 124.9044247, 0.0707, 126, 125.9033055, 0.1884, 128, 127.9044614, 0.3174, 130, 129.9062228, 0.3408),
			new Element("I", 53, 127, 126.904468, 1),
			new Element("Xe", 54, 124, 123.9058958, 0.0009, 126, 125.904269, 0.0009, 128, 127.9035304, 0.0192, 129, 128.9047795, 0.2644, 130, 129.9035079, 0.0408, 131, 130.9050819, 0.2118, 132, 131.9041545, 0.2689, 134, 133.9053945, 0.1044, 136, 135.90722, 0.0887),
			new Element("Cs", 55, 133, 132.905447, 1),
			new Element("Ba", 56, 130, 129.90631, 0.00106, 132, 131.905056, 0.00101, 134, 133.904503, 0.02417, 135, 134.905683, 0.06592, 136, 135.90457, 0.07854, 137, 136.905821, 0.11232, 138, 137.905241, 0.71698),
			new Element("La", 57, 138, 137.907107, 0.0009, 139, 138.906348, 0.9991),
			new Element("Ce", 58, 136, 135.90714, 0.00185, 138, 137.905986, 0.00251, 140, 139.905434, 0.8845, 142, 141.90924, 0.11114),
			new Element("Pr", 59, 141, 140.907648, 1),
			new Element("Nd", 60, 142, 141.907719, 0.272, 143, 142.90981, 0.122, 144, 143.910083, 0.238, 145, 144.912569, 0.083, 146, 145.913112, 0.172, 148, 147.916889, 0.057, 150, 149.920887, 0.056),
			new Element("Sm", 62, 144, 143.911995, 0.0307, 147, 146.914893, 0.1499, 148, 147.914818, 0.1124, 149, 148.91718, 0.1382, 150, 149.917271, 0.0738, 152, 151.919728, 0.2675, 154, 153.922205, 0.2275),
			new Element("Eu", 63, 151, 150.919846, 0.4781, 153, 152.921226, 0.5219),
			new Element("Gd", 64, 152, 151.919788, 0.002, 154, 153.920862, 0.0218, 155, 154.922619, 0.148, 156, 155.92212, 0.2047, 157, 156.923957, 0.1565, 158, 157.924101, 0.2484, 160, 159.927051, 0.2186),
			new Element("Tb", 65, 159, 158.925343, 1),
			new Element("Dy", 66, 156, 155.924278, 0.0006, 158, 157.924405, 0.001, 160, 159.925194, 0.0234, 161, 160.92693, 0.1891, 162, 161.926795, 0.2551, 163, 162.928728, 0.249, 164, 163.929171, 0.2818),
			new Element("Ho", 67, 165, 164.930319, 1),
			new Element("Er", 68, 162, 161.928775, 0.0014, 164, 163.929197, 0.0161, 166, 165.93029, 0.3361, 167, 166.932045, 0.2293, 168, 167.932368, 0.2678, 170, 169.93546, 0.1493),
			new Element("Tm", 69, 169, 168.934211, 1),
			new Element("Yb", 70, 168, 167.933894, 0.0013, 170, 169.934759, 0.0304, 171, 170.936322, 0.1428, 172, 171.9363777, 0.2183, 173, 172.9382068, 0.1613, 174, 173.9388581, 0.3183, 176, 175.942568, 0.1276),
			new Element("Lu", 71, 175, 174.9407679, 0.9741, 176, 175.9426824, 0.0259),
			new Element("Hf", 72, 174, 173.94004, 0.0016, 176, 175.9414018, 0.0526, 177, 176.94322, 0.186, 178, 177.9436977, 0.2728, 179, 178.9458151, 0.1362, 180, 179.9465488, 0.3508),
			new Element("Ta", 73, 180, 179.947466, 0.00012, 181, 180.947996, 0.99988),
			new Element("W", 74, 180, 179.946706, 0.0012, 182, 181.948206, 0.265, 183, 182.9502245, 0.1431, 184, 183.9509326, 0.3064, 186, 185.954362, 0.2843),
			new Element("Re", 75, 185, 184.9529557, 0.374, 187, 186.9557508, 0.626),
			new Element("Os", 76, 184, 183.952491, 0.0002, 186, 185.953838, 0.0159, 187, 186.9557479, 0.0196, 188, 187.955836, 0.1324, 189, 188.9581449, 0.1615, 190, 189.958445, 0.2626, 192, 191.961479, 0.4078),
			new Element("Ir", 77, 191, 190.960591, 0.373, 193, 192.962924, 0.627),
			new Element("Pt", 78, 190, 189.95993, 0.00014, 192, 191.961035, 0.00782, 194, 193.962664, 0.32967, 195, 194.964774, 0.33832, 196, 195.964935, 0.25242, 198, 197.967876, 0.07163),
			new Element("Au", 79, 197, 196.966552, 1),
			new Element("Hg", 80, 196, 195.965815, 0.0015, 198, 197.966752, 0.0997, 199, 198.968262, 0.1687, 200, 199.968309, 0.231, 201, 200.970285, 0.1318, 202, 201.970626, 0.2986, 204, 203.973476, 0.0687),
			new Element("Tl", 81, 203, 202.972329, 0.29524, 205, 204.974412, 0.70476),
			new Element("Pb", 82, 204, 203.973029, 0.014, 206, 205.974449, 0.241, 207, 206.975881, 0.221, 208, 207.976636, 0.524),
			new Element("Bi", 83, 209, 208.980383, 1),
			new Element("Th", 90, 232, 232.0380504, 1),
			new Element("Pa", 91, 231, 231.0358789, 1),
			new Element("U", 92, 234, 234.0409456, 5.5e-05, 235, 235.0439231, 0.0072, 238, 238.0507826, 0.992745),
		};

		private static readonly Dictionary<string, Element> s_bySymbol = new Dictionary<string, Element>();
		private static readonly Element[] s_byNumber = new Element[256];

		static PeriodicTable()
		{
			foreach (Element e in s_elements)
			{
				s_bySymbol.Add(e.Symbol, e);
				s_byNumber[e.AtomicNumber] = e;
			}
		}

		private static Element Get(byte atomicNumber)
		{
			Element e = s_byNumber[atomicNumber];
			if (e == null)
			{
				throw new ArgumentException("No element with atomic number " + atomicNumber);
			}
			return e;
		}

		private static Element Get(string symbol)
		{
			Element e;
			if (symbol == null || !s_bySymbol.TryGetValue(symbol, out e))
			{
				throw new ArgumentException("Unknown element symbol: " + symbol);
			}
			return e;
		}

		/// <summary>True if the symbol (case-sensitive, e.g. "Cl") names an element of the table.</summary>
		public static bool Contains(string symbol)
		{
			return symbol != null && s_bySymbol.ContainsKey(symbol);
		}

		public static byte GetAtomicNumber(string symbol)
		{
			return Get(symbol).AtomicNumber;
		}

		public static string GetSymbol(byte atomicNumber)
		{
			return Get(atomicNumber).Symbol;
		}

		/// <summary>Number of naturally occurring isotopes.</summary>
		public static int GetIsotopeCount(byte atomicNumber)
		{
			return Get(atomicNumber).Masses.Length;
		}

		/// <summary>Index of the isotope with the given nucleon number (0 = lightest).</summary>
		public static byte GetIsotopeID(ushort nucleonNumber, byte atomicNumber)
		{
			int index = Array.IndexOf(Get(atomicNumber).Nucleons, nucleonNumber);
			if (index < 0)
			{
				throw new ArgumentException("No natural isotope " + nucleonNumber + GetSymbol(atomicNumber));
			}
			return (byte)index;
		}

		public static int GetNucleonNumber(byte atomicNumber, byte isotopeIndex)
		{
			return Get(atomicNumber).Nucleons[isotopeIndex];
		}

		public static int GetNucleonNumber(string symbol, int isotopeIndex)
		{
			return Get(symbol).Nucleons[isotopeIndex];
		}

		/// <summary>Mass of the lightest isotope.</summary>
		public static double GetMass(byte atomicNumber)
		{
			return Get(atomicNumber).Masses[0];
		}

		/// <summary>Mass of the lightest isotope.</summary>
		public static double GetMass(string symbol)
		{
			return Get(symbol).Masses[0];
		}

		public static double GetMass(byte atomicNumber, byte isotopeIndex)
		{
			return Get(atomicNumber).Masses[isotopeIndex];
		}

		public static double GetMass(string symbol, int isotopeIndex)
		{
			return Get(symbol).Masses[isotopeIndex];
		}

		public static double GetHeavestMass(byte atomicNumber)
		{
			double[] masses = Get(atomicNumber).Masses;
			return masses[masses.Length - 1];
		}

		/// <summary>Mass of the most abundant isotope.</summary>
		public static double GetMonoisotopicMass(byte atomicNumber)
		{
			Element e = Get(atomicNumber);
			int best = 0;
			for (int i = 1; i < e.Abundances.Length; i++)
			{
				if (e.Abundances[i] > e.Abundances[best])
				{
					best = i;
				}
			}
			return e.Masses[best];
		}

		/// <summary>Abundance-weighted mean isotope mass (average atomic mass).</summary>
		public static double GetCentroidMass(byte atomicNumber)
		{
			Element e = Get(atomicNumber);
			double sum = 0, weight = 0;
			for (int i = 0; i < e.Masses.Length; i++)
			{
				sum += e.Masses[i] * e.Abundances[i];
				weight += e.Abundances[i];
			}
			return sum / weight;
		}

		/// <summary>Standard deviation of the isotope mass distribution of one atom.</summary>
		public static double GetIsotopeMassDistributionSD(byte atomicNumber)
		{
			Element e = Get(atomicNumber);
			double mean = GetCentroidMass(atomicNumber);
			double variance = 0, weight = 0;
			for (int i = 0; i < e.Masses.Length; i++)
			{
				double d = e.Masses[i] - mean;
				variance += d * d * e.Abundances[i];
				weight += e.Abundances[i];
			}
			return Math.Sqrt(variance / weight);
		}

		/// <summary>Isotope masses and their natural abundances (fractions), lightest first; copies.</summary>
		public static void GetIsotopeDistribution(byte atomicNumber, out double[] masses, out double[] relativeAbundances)
		{
			Element e = Get(atomicNumber);
			masses = (double[])e.Masses.Clone();
			relativeAbundances = (double[])e.Abundances.Clone();
		}
	}
}
