// Stands in for the PBM library file access. A library is a folder (for example NAME.L); this
// stand-in keeps its entries in one tab-separated text file in it (STANDIN.TXT): header fields,
// then the condensed spectrum and the full spectrum as mass:abundance lists, then the entry header size (the
// size of the header layout the entry was written in; this stand-in writes the current layout, HeaderSize).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Agilent.MassSpectrometry.PBMSearch
{
	public class CPbmMsDb
	{
		internal const string EntriesFile = "STANDIN.TXT";
		internal const int HeaderSize = 292;
		private string libraryPath;
		private List<LibraryEntry> entries;
		private bool writable, modified;
		private int casReadPosition;

		internal class LibraryEntry
		{
			public LIBDF_HEADERRECORD header = new LIBDF_HEADERRECORD();
			public PBMDF_CONDENSEDSPECTRUM condensed = new PBMDF_CONDENSEDSPECTRUM();
			public double[] mass = new double[0];
			public double[] abundance = new double[0];
		}

		public void Create(string path)
		{
			Directory.CreateDirectory(path);
			File.WriteAllText(Path.Combine(path, EntriesFile), string.Empty);
		}

		public void Delete(string path)
		{
			CloseLibrary();
			string file = Path.Combine(path, EntriesFile);
			if (File.Exists(file))
			{
				File.Delete(file);
			}
			if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any())
			{
				Directory.Delete(path);
			}
		}

		/// <summary>Opens the library folder; mode 1 (read/write) lets entries be added or changed.</summary>
		public void OpenLibrary(string path, short mode)
		{
			string file = Path.Combine(path ?? string.Empty, EntriesFile);
			if (!File.Exists(file))
			{
				throw new IOException(string.Format("Cannot open library {0}", path));
			}
			libraryPath = path;
			writable = mode == (short)PBM_LIBMODE.PBM_OPEN_READWRITE;
			entries = Read(file);
			modified = false;
			casReadPosition = 0;
		}

		public void OpenPBMLibrary(string path, short mode, bool exclusive)
		{
			OpenLibrary(path, mode);
		}

		public void CloseLibrary()
		{
			if (entries != null && writable && modified)
			{
				Write(Path.Combine(libraryPath, EntriesFile), entries);
			}
			entries = null;
			modified = false;
		}

		private List<LibraryEntry> Entries
		{
			get
			{
				if (entries == null)
				{
					throw new IOException("The library is not open.");
				}
				return entries;
			}
		}

		public int GetLibEntryCount() { return Entries.Count; }

		/// <summary>Size of the 1-based entry's header record, as the library file holds it.</summary>
		public int GetEntryHeaderSize(int entry) { return EntryAt(entry).header.size; }

		public void GetModifyFlag(out bool modifyFlag) { modifyFlag = modified; }

		/// <summary>Copies the header of the 1-based entry.</summary>
		public void LibReadHeader(int entry, ref LIBDF_HEADERRECORD header)
		{
			LIBDF_HEADERRECORD h = EntryAt(entry).header;
			if (header == null)
			{
				header = new LIBDF_HEADERRECORD();
			}
			header.name = h.name; header.formula = h.formula; header.misc = h.misc; header.CIDnumber = h.CIDnumber;
			header.CASnumber = h.CASnumber; header.weight = h.weight; header.retIndex = h.retIndex; header.meltPt = h.meltPt;
			header.boilPt = h.boilPt; header.Deleted = h.Deleted; header.MSindexC = h.MSindexC; header.flags = h.flags; header.size = h.size;
		}

		private LibraryEntry EntryAt(int entry)
		{
			if (entry < 1 || entry > Entries.Count)
			{
				throw new IOException(string.Format("No library entry {0}", entry));
			}
			return Entries[entry - 1];
		}

		/// <summary>The condensed spectrum index holds the entry number; retention time is not kept.</summary>
		public void GetCondSpecInfo(int index, ref short retentionTimeSecondsx100, ref int maxSpectraIndex)
		{
			retentionTimeSecondsx100 = 0;
			maxSpectraIndex = Entries.Count;
		}

		public void GetSpectrumByEntry(int index, ref PBMDF_CONDENSEDSPECTRUM spectrum)
		{
			spectrum = EntryAt(index).condensed;
		}

		/// <summary>Reads the CAS numbers from the current position: returns the bytes filled (4 a number), 0 at the end.</summary>
		public int SequentialReadCAS(ref int[] casList, int bufferBytes)
		{
			int count = 0;
			while (casReadPosition < Entries.Count && count < Math.Min(casList.Length, bufferBytes / 4))
			{
				casList[count++] = Entries[casReadPosition++].header.CASnumber;
			}
			return count * 4;
		}

		public void AddEntry(PbmHeaderWriteRecord header, PBMDF_CONDENSEDSPECTRUM condensed, short numPeaks, double[] mass, double[] abundance, bool deferSort)
		{
			CheckWritable();
			LibraryEntry e = new LibraryEntry { condensed = condensed ?? new PBMDF_CONDENSEDSPECTRUM(), mass = mass ?? new double[0], abundance = abundance ?? new double[0] };
			Copy(header.header, e.header);
			if (e.header.size == 0) e.header.size = HeaderSize;
			Entries.Add(e);
			e.header.MSindexC = Entries.Count;
			modified = true;
		}

		/// <summary>Replaces the header of the 1-based entry, keeping its spectra.</summary>
		public void UpdateEntry(PbmHeaderWriteRecord header, int entry)
		{
			CheckWritable();
			LibraryEntry e = EntryAt(entry);
			int index = e.header.MSindexC, size = e.header.size;
			Copy(header.header, e.header);
			e.header.MSindexC = index; e.header.size = size;
			modified = true;
		}

		private void CheckWritable()
		{
			if (!writable)
			{
				throw new IOException("The library is open read-only.");
			}
		}

		private static void Copy(LIBDF_HEADERRECORD from, LIBDF_HEADERRECORD to)
		{
			to.name = from.name; to.formula = from.formula; to.misc = from.misc; to.CIDnumber = from.CIDnumber; to.CASnumber = from.CASnumber;
			to.weight = from.weight; to.retIndex = from.retIndex; to.meltPt = from.meltPt; to.boilPt = from.boilPt; to.Deleted = from.Deleted;
			to.flags = from.flags; to.size = from.size; to.MSindexC = from.MSindexC;
		}

		/// <summary>The entries of a library folder (for the searcher).</summary>
		internal static List<LibraryEntry> ReadLibrary(string path)
		{
			string file = Path.Combine(path ?? string.Empty, EntriesFile);
			if (!File.Exists(file))
			{
				throw new IOException(string.Format("Cannot open library {0}", path));
			}
			return Read(file);
		}

		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		private static List<LibraryEntry> Read(string file)
		{
			List<LibraryEntry> list = new List<LibraryEntry>();
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Length == 0)
				{
					continue;
				}
				string[] f = line.Split('\t');
				LibraryEntry e = new LibraryEntry();
				LIBDF_HEADERRECORD h = e.header;
				h.name = f[0]; h.formula = f[1]; h.misc = f[2]; h.CIDnumber = f[3];
				h.CASnumber = int.Parse(f[4], Inv); h.weight = double.Parse(f[5], Inv); h.retIndex = double.Parse(f[6], Inv);
				h.meltPt = double.Parse(f[7], Inv); h.boilPt = double.Parse(f[8], Inv); h.Deleted = int.Parse(f[9], Inv);
				h.MSindexC = int.Parse(f[10], Inv); h.flags = uint.Parse(f[11], Inv);
				e.condensed.lowMass = short.Parse(f[12], Inv); e.condensed.numOfIons = short.Parse(f[13], Inv);
				e.condensed.SK2_MIIndex = short.Parse(f[14], Inv); e.condensed.KVmax = short.Parse(f[15], Inv);
				ParsePairs(f[16], (i, a, b) => { e.condensed.spectrum[0, i] = (short)a; e.condensed.spectrum[1, i] = (short)b; });
				List<double> m = new List<double>(), y = new List<double>();
				ParsePairs(f[17], (i, a, b) => { m.Add(a); y.Add(b); });
				e.mass = m.ToArray(); e.abundance = y.ToArray();
				h.size = int.Parse(f[18], Inv);
				list.Add(e);
			}
			return list;
		}

		private static void ParsePairs(string text, Action<int, double, double> add)
		{
			int i = 0;
			foreach (string pair in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] p = pair.Split(':');
				add(i++, double.Parse(p[0], Inv), double.Parse(p[1], Inv));
			}
		}

		private static void Write(string file, List<LibraryEntry> list)
		{
			StringBuilder sb = new StringBuilder();
			foreach (LibraryEntry e in list)
			{
				LIBDF_HEADERRECORD h = e.header;
				Func<string, string> clean = s => (s ?? string.Empty).Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ');
				sb.Append(string.Join("\t", clean(h.name), clean(h.formula), clean(h.misc), clean(h.CIDnumber),
					h.CASnumber.ToString(Inv), h.weight.ToString("R", Inv), h.retIndex.ToString("R", Inv), h.meltPt.ToString("R", Inv),
					h.boilPt.ToString("R", Inv), h.Deleted.ToString(Inv), h.MSindexC.ToString(Inv), h.flags.ToString(Inv),
					e.condensed.lowMass.ToString(Inv), e.condensed.numOfIons.ToString(Inv), e.condensed.SK2_MIIndex.ToString(Inv), e.condensed.KVmax.ToString(Inv)));
				sb.Append('\t');
				for (int i = 0; i < Math.Min((int)e.condensed.numOfIons, PBMDF_CONDENSEDSPECTRUM.MaxIons); i++)
				{
					sb.Append(e.condensed.spectrum[0, i].ToString(Inv)).Append(':').Append(e.condensed.spectrum[1, i].ToString(Inv)).Append(' ');
				}
				sb.Append('\t');
				for (int i = 0; i < e.mass.Length; i++)
				{
					sb.Append(e.mass[i].ToString("R", Inv)).Append(':').Append(e.abundance[i].ToString("R", Inv)).Append(' ');
				}
				sb.Append('\t').Append(h.size.ToString(Inv)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}
	}
}
