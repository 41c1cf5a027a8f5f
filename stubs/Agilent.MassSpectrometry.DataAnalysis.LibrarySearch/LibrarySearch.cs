// Stands in for the data-system MS library search: the library manager, the search parameters, the
// dot-product search over an XML library (Library/Compound/Spectrum tables, m/z and abundances as
// Base64 doubles) and its hits. Members are those the sample analysis (013) calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum MSLibraryFormat { REGULAR_LIB_DIR, XML, Undefined, LibraryDynamicsCDB, NistOriginal, MSUI }

    public enum ScreeningType { ByMW, ByCas, Normal, Fast }

    public enum LibrarySearchMassAccuracy { None }

    public class LibrarySearchParams
    {
        public bool ScreeningEnabled { get; set; }
        public ScreeningType ScreeningType { get; set; }
        public double MinMatchScore { get; set; }
        public int MaxHitCount { get; set; }
    }

    /// <summary>Identifies a library spectrum by its compound and spectrum row.</summary>
    public class SpectrumRowId : ISpectrumId
    {
        public int CompoundID { get; set; }
        public int SpectrumID { get; set; }
    }

    /// <summary>Identifies a library entry by one number.</summary>
    public class LibEntryId
    {
        public int Value { get; set; }
    }

    public class CandidateHit
    {
        public object SpectrumId { get; set; }
        /// <summary>0..100.</summary>
        public double MatchFactor { get; set; }
    }

    /// <summary>The compound data of one library entry.</summary>
    public class CompoundInfo
    {
        public string CompoundName { get; set; }
        public string Formula { get; set; }
        /// <summary>The CAS number.</summary>
        public string ReferenceNumber { get; set; }
        /// <summary>The compound's description.</summary>
        public string UniqueKey { get; set; }
        public double MolecularWeight { get; set; }
        public double MeltPt { get; set; }
        public double BoilPt { get; set; }
        public double RetentionIndex { get; set; }
    }

    /// <summary>An open library, as the library manager hands it out.</summary>
    public interface ILibrary
    {
        string LibraryPath { get; }
    }

    /// <summary>The libraries open in the process.</summary>
    public interface ILibraryManager
    {
        /// <summary>The open library of the path, or null.</summary>
        ILibrary GetLibrary(string path);

        void CloseLibrary(ILibrary library);
    }

    /// <summary>An open MS library.</summary>
    public class MSLibrary : ILibrary
    {
        private DataSet _data;

        public string LibraryPath { get; private set; }
        public string LibraryName { get; private set; }

        public void OpenLibrary(string path, bool reload)
        {
            if (_data != null && !reload && path == LibraryPath) return;
            if (System.IO.Directory.Exists(path))
                throw new NotSupportedException("Library directories (.L) cannot be read here: " + path);
            var data = new DataSet();
            data.ReadXml(path);
            _data = data;
            LibraryPath = path;
            LibraryName = path; // the library's file, as the hits name it (013 AppendLibrary.Delete, 018 LibraryWithoutExtension)
        }

        public void CloseLibrary()
        {
            _data = null;
            LibraryManager.GetInstance().Remove(this);
        }

        internal IEnumerable<(SpectrumRowId Id, double[] Mzs, double[] Abundances)> Spectra()
        {
            var spectra = _data?.Tables["Spectrum"];
            if (spectra == null) yield break;
            foreach (DataRow row in spectra.Rows)
                yield return (new SpectrumRowId { CompoundID = Int(row, "CompoundID"), SpectrumID = Int(row, "SpectrumID") },
                    Doubles(row, "MzValues"), Doubles(row, "AbundanceValues"));
        }

        public CompoundInfo GetCompoundInfo(object spectrumId)
        {
            var id = (SpectrumRowId) spectrumId;
            var row = _data.Tables["Compound"].Rows.Cast<DataRow>().First(r => Int(r, "CompoundID") == id.CompoundID);
            return new CompoundInfo
            {
                CompoundName = Text(row, "CompoundName"), Formula = Text(row, "Formula"), ReferenceNumber = Text(row, "CASNumber"), UniqueKey = Text(row, "Description"),
                MolecularWeight = Num(row, "MolecularWeight"), MeltPt = Num(row, "MeltingPoint"),
                BoilPt = Num(row, "BoilingPoint"), RetentionIndex = Num(row, "RetentionIndex")
            };
        }

        public void GetSpectrum(object spectrumId, ref double[] mzs, ref double[] abundances)
        {
            var id = (SpectrumRowId) spectrumId;
            var s = Spectra().First(x => x.Id.SpectrumID == id.SpectrumID && x.Id.CompoundID == id.CompoundID);
            mzs = s.Mzs;
            abundances = s.Abundances;
        }

        /// <summary>The Spectrum table's row of an id, or null.</summary>
        internal DataRow FindSpectrumRow(SpectrumRowId id)
        {
            return _data?.Tables["Spectrum"]?.Rows.Cast<DataRow>().FirstOrDefault(r => Int(r, "SpectrumID") == id.SpectrumID && Int(r, "CompoundID") == id.CompoundID);
        }

        private static string Text(DataRow r, string c) => r.Table.Columns.Contains(c) ? r[c] as string : null;

        private static double Num(DataRow r, string c) =>
            r.Table.Columns.Contains(c) && double.TryParse(Convert.ToString(r[c], System.Globalization.CultureInfo.InvariantCulture),
                System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;

        private static int Int(DataRow r, string c) => (int) Num(r, c);

        private static double[] Doubles(DataRow r, string c)
        {
            var s = Text(r, c);
            if (string.IsNullOrWhiteSpace(s)) return new double[0];
            var b = Convert.FromBase64String(s);
            var d = new double[b.Length / sizeof(double)];
            Buffer.BlockCopy(b, 0, d, 0, d.Length * sizeof(double));
            return d;
        }
    }

    /// <summary>Keeps the libraries opened by searches, one per path.</summary>
    public class LibraryManager : ILibraryManager
    {
        private static readonly LibraryManager _instance = new LibraryManager();
        private readonly List<MSLibrary> _libraries = new List<MSLibrary>();

        public static LibraryManager GetInstance() => _instance;

        public MSLibrary[] GetLibraries()
        {
            lock (_libraries) return _libraries.ToArray();
        }

        public ILibrary GetLibrary(string path)
        {
            lock (_libraries) return _libraries.FirstOrDefault(l => string.Equals(l.LibraryPath, path, StringComparison.OrdinalIgnoreCase));
        }

        public void CloseLibrary(ILibrary library)
        {
            ((MSLibrary) library).CloseLibrary();
        }

        internal MSLibrary Open(string path)
        {
            lock (_libraries)
            {
                var lib = _libraries.FirstOrDefault(l => l.LibraryPath == path);
                if (lib != null) return lib;
                lib = new MSLibrary();
                lib.OpenLibrary(path, false);
                _libraries.Add(lib);
                return lib;
            }
        }

        internal void Remove(MSLibrary library)
        {
            lock (_libraries) _libraries.Remove(library);
        }
    }

    /// <summary>
    /// Compares a spectrum with every spectrum of a library by the cosine of their abundance vectors
    /// on unit masses, scaled to 0..100; hits at or above MinMatchScore, best first, at most MaxHitCount.
    /// </summary>
    public class DotProductSearch
    {
        private readonly LibrarySearchParams _param;

        public MSLibrary Library { get; }

        public DotProductSearch(string libraryPath, MSLibraryFormat format, LibrarySearchParams param)
        {
            if (format != MSLibraryFormat.XML)
                throw new NotSupportedException("Only XML libraries can be searched here: " + libraryPath);
            _param = param ?? new LibrarySearchParams();
            Library = LibraryManager.GetInstance().Open(libraryPath);
        }

        public List<CandidateHit> Search(ushort[] mzs, ushort[] abundances, LibrarySearchMassAccuracy accuracy)
        {
            var query = Unit(mzs.Select(m => (double) m).ToArray(), abundances.Select(a => (double) a).ToArray());
            var hits = Library.Spectra()
                .Select(s => new CandidateHit { SpectrumId = s.Id, MatchFactor = 100 * Cosine(query, Unit(s.Mzs, s.Abundances)) })
                .Where(h => h.MatchFactor >= _param.MinMatchScore)
                .OrderByDescending(h => h.MatchFactor);
            return (_param.MaxHitCount > 0 ? hits.Take(_param.MaxHitCount) : hits).ToList();
        }

        private static Dictionary<int, double> Unit(double[] mzs, double[] abundances)
        {
            var d = new Dictionary<int, double>();
            for (int i = 0; i < Math.Min(mzs?.Length ?? 0, abundances?.Length ?? 0); i++)
            {
                int m = (int) Math.Round(mzs[i]);
                d[m] = (d.TryGetValue(m, out var a) ? a : 0) + abundances[i];
            }
            return d;
        }

        private static double Cosine(Dictionary<int, double> a, Dictionary<int, double> b)
        {
            double ab = a.Sum(p => b.TryGetValue(p.Key, out var v) ? p.Value * v : 0);
            double aa = a.Values.Sum(v => v * v), bb = b.Values.Sum(v => v * v);
            return aa > 0 && bb > 0 ? ab / Math.Sqrt(aa * bb) : 0;
        }
    }

    /// <summary>Stands in for the chemical data dictionary: masses of a formula such as C7H8O from the periodic table.</summary>
    public class ChemDataDictionaryStore
    {
        public static ChemDataDictionaryStore Dictionary { get; } = new ChemDataDictionaryStore();

        public void GetFormulaMass(string formula, out double exactMass, out double monoWfMass, out double averWfMass)
        {
            exactMass = monoWfMass = averWfMass = 0;
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(formula ?? "", "([A-Z][a-z]?)(\\d*)"))
            {
                byte z = PeriodicTable.GetAtomicNumber(m.Groups[1].Value);
                int n = m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value) : 1;
                PeriodicTable.GetIsotopeDistribution(z, out var masses, out var abundances);
                monoWfMass += n * PeriodicTable.GetMonoisotopicMass(z);
                averWfMass += n * masses.Zip(abundances, (mass, a) => mass * a).Sum() / abundances.Sum();
            }
            exactMass = monoWfMass;
        }
    }
}
